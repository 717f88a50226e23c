/*
 * Rejects lookup tooltip queries whose id is malformed or names no stored lookup.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Lookups;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Tooltips.Queries.GetLookupTooltip;

public class GetLookupTooltipQueryValidator : AbstractValidator<GetLookupTooltipQuery>
{
    public GetLookupTooltipQueryValidator(IUnitOfWork unitOfWork)
    {
        // DependentRules runs the database lookup only after the id passes MustBeValidId, so a
        // malformed id never costs a query and yields a single error.
        RuleFor(x => x.ObjectId)
            .MustBeValidId()
            .DependentRules(() => RuleFor(x => x.ObjectId)
                .MustAsync(async (objectId, cancellationToken) => await unitOfWork.LookupsRepository.GetByIdAsync(objectId, cancellationToken) != null)
                .WithErrorCode(LookupErrors.notFound.Code)
                .WithMessage(LookupErrors.notFound.Description));
    }
}
