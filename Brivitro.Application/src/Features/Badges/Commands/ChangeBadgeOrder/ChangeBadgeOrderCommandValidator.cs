/*
 * Checks a reorder map before the handler runs. The map must be non-empty, its keys positive and
 * its values non-negative. Only when those pass do the dependent rules run.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Badges.Errors;
using Brivitro.Helpers.Extensions;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Badges.Commands.ChangeBadgeOrder;

public class ChangeBadgeOrderCommandValidator : AbstractValidator<ChangeBadgeOrderCommand>
{
    public ChangeBadgeOrderCommandValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(command => command.BadgeOrderMap).NotEmpty()
            .Must(badgeOrderMap =>
            {
                return badgeOrderMap.Select(map => map.Key).All(key => key > 0) &&
                       badgeOrderMap.Select(map => map.Value).All(value => value >= 0);
            }).WithErrorCode(BadgeErrors.containsNegativeValues.Code)
            .WithMessage(BadgeErrors.containsNegativeValues.Description)
            .DependentRules(() =>
            {
                // Stops at the first failure. Values must be unique and sort to exactly 0..n-1, so
                // for three entries {2,0,1} passes but {0,1,3} fails. Last, the keys must equal
                // the full set of stored badge ids.
                RuleFor(command => command.BadgeOrderMap).Cascade(CascadeMode.Stop)
                    .Unique(map => map.Value)
                    .Must(map => map.Select(a => a.Value).Order().SequenceEqual(Enumerable.Range(0, map.Count())))
                    .MustAsync(async (badgeOrderMap, cancellationToken) =>
                    {
                        // Compares both id lists after sorting. A badge missing from the map, or
                        // an id not in storage, fails here.
                        return (await unitOfWork.BadgesRepository.GetAllAsync()).Select(badge => badge.BadgeId)
                            .Order().SequenceEqual(badgeOrderMap.Select(map => map.Key).Order());

                    }).WithErrorCode(BadgeErrors.notAllSorted.Code)
                    .WithMessage(BadgeErrors.notAllSorted.Description);
            });
    }
}
