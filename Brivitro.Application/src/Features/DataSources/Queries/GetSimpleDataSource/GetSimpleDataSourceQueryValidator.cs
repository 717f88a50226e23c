/*
 * Rejects a GetSimpleDataSourceQuery whose Id fails the shared valid-id rule, before the handler
 * queries the repository.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.DataSources.Queries.GetSimpleDataSource;

public class GetSimpleDataSourceQueryValidator : AbstractValidator<GetSimpleDataSourceQuery>
{
    public GetSimpleDataSourceQueryValidator()
    {
        RuleFor(getSimpleDataSourceQuery => getSimpleDataSourceQuery.Id)
            .MustBeValidId();
    }
}
