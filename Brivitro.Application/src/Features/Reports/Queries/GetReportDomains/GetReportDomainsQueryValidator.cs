/*
 * Validates the domains query by applying only the shared MustBeValidId rule to its Id. It does
 * not check whether the report exists.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Reports.Queries.GetReportDomains
{
    public class GetReportDomainsQueryValidator : AbstractValidator<GetReportDomainsQuery>
    {
        public GetReportDomainsQueryValidator()
        {
            RuleFor(getReportDomainsQuery => getReportDomainsQuery.Id).MustBeValidId();
        }
    }
}
