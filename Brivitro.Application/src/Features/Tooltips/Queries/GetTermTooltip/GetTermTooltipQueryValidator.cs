/*
 * Validates a term tooltip query in two stages. The ObjectId must first pass MustBeValidId, and
 * only then is the glossary entries repository asked whether the entry exists. A missing entry
 * reports the glossary entry not-found code and description.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.GlossaryEntries.Errors;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Tooltips.Queries.GetTermTooltip;

public class GetTermTooltipQueryValidator: AbstractValidator<GetTermTooltipQuery>
{
    public GetTermTooltipQueryValidator(IUnitOfWork unitOfWork)
    {
        // DependentRules keeps the database lookup from running when the id is already invalid.
        RuleFor(x => x.ObjectId)
			.MustBeValidId()
			.DependentRules(() =>
			{
				RuleFor(x => x.ObjectId)
					.MustAsync(
						async (objectId, cancellation) =>
						{
							return await unitOfWork.GlossaryEntriesRepository.ExistsAsync(objectId, cancellation);
						})
					.WithErrorCode(GlossaryEntryErrors.notFound.Code)
					.WithMessage(GlossaryEntryErrors.notFound.Description);
			});
       
    }
}
