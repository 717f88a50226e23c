/*
 * Rejects a detailed report query whose id fails the shared valid-id rule; no existence check is
 * made at this stage.
 */
namespace Brivitro.Application.Features.Reports.Queries.GetDetailedReport;

using Brivitro.Application.Common.Validations;
using FluentValidation;

public class GetDetailedReportQueryValidator : AbstractValidator<GetDetailedReportQuery>
{
    public GetDetailedReportQueryValidator()
    {
        this.RuleFor(getDetailedReportQuery => getDetailedReportQuery.Id).MustBeValidId();
    }
}
