/*
 * Validates a table tooltip query in two stages. ObjectId must first pass MustBeValidId, and only
 * then does the dependent rule check existence in the data sets repository, so an id that fails
 * the first check triggers no repository call. A missing table yields the DataSetErrors notFound
 * code and description.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.DataSets.Errors;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Tooltips.Queries.GetTablesEntityTooltip;

public class GetTablesEntityTooltipQueryValidator : AbstractValidator<GetTablesEntityTooltipQuery>
{
    public GetTablesEntityTooltipQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(x => x.ObjectId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                RuleFor(x => x.ObjectId)
                    .MustAsync(async (objectId, cancellation) =>
                    {
                        return await unitOfWork.DataSetsRepository.ExistsAsync(objectId, cancellation);
                    })
                    .WithErrorCode(DataSetErrors.notFound.Code)
                    .WithMessage(DataSetErrors.notFound.Description);
            });
    }
}
