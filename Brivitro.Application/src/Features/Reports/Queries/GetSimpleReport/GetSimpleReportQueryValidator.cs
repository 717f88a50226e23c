/*
 * Checks a simple report query with FluentValidation, requiring its Id to pass the shared
 * MustBeValidId rule.
 */
using Brivitro.Application.Common.Validations;
using FluentValidation;

namespace Brivitro.Application.Features.Reports.Queries.GetSimpleReport;

public class GetSimpleReportQueryValidator : AbstractValidator<GetSimpleReportQuery>
{
    public GetSimpleReportQueryValidator()
    {
        RuleFor(getSimpleReportQuery => getSimpleReportQuery.Id).MustBeValidId();
    }
}
