/*
 * Validates a report tooltip query in two stages. ObjectId must first pass MustBeValidId, and only
 * after that does the dependent rule ask the reports repository whether the report exists, so an
 * id that fails the first check never reaches the repository. A report that is not found produces
 * the report notFound error code and description.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Reports.Errors;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Tooltips.Queries.GetReportEntityTooltip;

public class GetReportEntityTooltipQueryValidator : AbstractValidator<GetReportEntityTooltipQuery>
{
    public GetReportEntityTooltipQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(x => x.ObjectId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                RuleFor(x => x.ObjectId)
                    .MustAsync(async (objectId, cancellation) =>
                    {
                        return await unitOfWork.ReportsRepository.ExistsAsync(objectId, cancellation);
                    })
                    .WithErrorCode(ReportErrors.notFound.Code)
                    .WithMessage(ReportErrors.notFound.Description);
            });
    }
}
