/*
 * Validates an area history request with two checks: the id must pass MustBeValidId, and a child
 * rule then asks the areas repository whether the area exists. Unlike the column and database
 * validators, there is no data quality support check.
 */
using Brivitro.Persistence;
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Areas.Errors;
using FluentValidation;

namespace Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.GetDataQualityAreaSummaryHistory;

public sealed class GetDataQualityAreaSummaryHistoryQueryValidator : AbstractValidator<GetDataQualityAreaSummaryHistoryQuery>
{
    public GetDataQualityAreaSummaryHistoryQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(query => query.AreaId).MustBeValidId().ChildRules(areaId =>
        {
            areaId.RuleFor(id => id)
                .MustAsync((id, cancellationToken) => unitOfWork.AreasRepository.ExistsAsync(id, cancellationToken))
                .WithMessage(AreaErrors.notFound.Description)
                .WithErrorCode(AreaErrors.notFound.Code);
        });
    }
}
