/*
 * Rejects lookup values queries whose id is malformed or names no stored lookup.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Lookups;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Tooltips.Queries.GetLookupValuesForLookupTooltip;

public class GetLookupValuesForLookupTooltipQueryValidator : AbstractValidator<GetLookupValuesForLookupTooltipQuery>
{
    public GetLookupValuesForLookupTooltipQueryValidator(IUnitOfWork unitOfWork)
    {
        // The existence check is a dependent rule, so it runs only after MustBeValidId succeeds; a
        // missing lookup reports the shared lookup not-found code and message.
        RuleFor(x => x.LookupId)
            .MustBeValidId()
            .DependentRules(() => RuleFor(x => x.LookupId)
                .MustAsync(async (lookupId, cancellation) => await unitOfWork.LookupsRepository.GetByIdAsync(lookupId, cancellation) != null)
                .WithErrorCode(LookupErrors.notFound.Code)
                .WithMessage(LookupErrors.notFound.Description)
            );
    }
}
