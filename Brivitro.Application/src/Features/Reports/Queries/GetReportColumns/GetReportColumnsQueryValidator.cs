/*
 * Validates the columns query by checking only that its report Id passes the shared MustBeValidId
 * rule. The column parameters are not checked.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Reports.Queries.GetReportColumns
{
    public class GetReportColumnsQueryValidator : AbstractValidator<GetReportColumnsQuery>
    {
        public GetReportColumnsQueryValidator()
        {
            RuleFor(getReportColumnsQuery => getReportColumnsQuery.Id).MustBeValidId();
        }
    }
}
