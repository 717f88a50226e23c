/*
 * Rejects a simple-domains query whose Id fails MustBeValidId, without checking that the data
 * source exists.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.DataSources.Queries.GetDataSourceSimpleDomains;

public class GetDataSourceSimpleDomainsQueryValidator : AbstractValidator<GetDataSourceSimpleDomainsQuery>
{
    public GetDataSourceSimpleDomainsQueryValidator()
    {
        RuleFor(getDataSourceSimpleDomainsQuery => getDataSourceSimpleDomainsQuery.Id)
            .MustBeValidId();
    }
}
