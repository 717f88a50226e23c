/*
 * Validates the parameters query by applying only the shared MustBeValidId rule to its Id. The
 * filter parameters are left unchecked.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Reports.Queries.GetReportParameters
{
    public class GetReportParametersQueryValidator : AbstractValidator<GetReportParametersQuery>
    {
        public GetReportParametersQueryValidator()
        {
            RuleFor(getReportParametersQuery => getReportParametersQuery.Id).MustBeValidId();
        }
    }
}
