/*
 * Rejects a simple-data-sets query whose Id fails MustBeValidId; its QueryParameters have no rule
 * and pass as they are.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.DataSources.Queries.GetDataSourceSimpleDataSets;

public class GetDataSourceSimpleDataSetsQueryValidator : AbstractValidator<GetDataSourceSimpleDataSetsQuery>
{
    public GetDataSourceSimpleDataSetsQueryValidator()
    {
        RuleFor(getDataSourceSimpleDataSetsQuery => getDataSourceSimpleDataSetsQuery.Id)
            .MustBeValidId();
    }
}
