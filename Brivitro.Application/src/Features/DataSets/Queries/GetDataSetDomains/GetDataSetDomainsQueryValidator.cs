/*
 * Rejects domain queries whose data set id fails MustBeValidId; whether the data set exists is not
 * checked here.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.DataSets.Queries.GetDataSetDomains;

public class GetDataSetDomainsQueryValidator : AbstractValidator<GetDataSetDomainsQuery>
{
    public GetDataSetDomainsQueryValidator()
    {
        RuleFor(getDataSetDomainsQuery => getDataSetDomainsQuery.Id)
            .MustBeValidId();
    }
}
