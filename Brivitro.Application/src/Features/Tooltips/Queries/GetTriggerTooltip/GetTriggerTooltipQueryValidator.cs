/*
 * Validates a trigger tooltip query by checking MustBeValidId first and, only if that passes,
 * asking the triggers repository whether the trigger exists. A missing trigger reports the trigger
 * not-found code and description.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Triggers;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Tooltips.Queries.GetTriggerTooltip;

public class GetTriggerTooltipQueryValidator : AbstractValidator<GetTriggerTooltipQuery>
{
    public GetTriggerTooltipQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(x => x.ObjectId)
			.MustBeValidId()
			.DependentRules(() =>
			{
				RuleFor(x => x.ObjectId)
					.MustAsync(
						async (objectId, cancellation) =>
						{
							return await unitOfWork.TriggersRepository.ExistsAsync(objectId, cancellation);
						})
					.WithErrorCode(TriggerErrors.notFound.Code)
					.WithMessage(TriggerErrors.notFound.Description);
			});
    }
}
