/*
 * Writes a new sort position onto every stored badge, saves once, and then clears the badge memory
 * cache so later reads pick up the new order.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Cache;

namespace Brivitro.Application.Features.Badges.Commands.ChangeBadgeOrder;

public class ChangeBadgeOrderCommandHandler : ICommandRequestHandler<ChangeBadgeOrderCommand>
{
    private IUnitOfWork unitOfWork;
    private IBadgesMemoryCache badgesMemoryCache;

    public ChangeBadgeOrderCommandHandler(IUnitOfWork unitOfWork, IBadgesMemoryCache badgesMemoryCache)
    {
        this.unitOfWork = unitOfWork;
        this.badgesMemoryCache = badgesMemoryCache;
    }

    public async Task<Result> Handle(ChangeBadgeOrderCommand request, CancellationToken cancellationToken)
    {
        var badges = await unitOfWork.BadgesRepository.GetAllAsync(cancellationToken);
        foreach (var badge in badges)
        {
            // The indexer throws if a badge id is missing from the map. The validator blocks this
            // by requiring the map keys to match the stored badge ids exactly.
            badge.Sort = request.BadgeOrderMap[badge.BadgeId];
        }

        await unitOfWork.SaveChangesAsync(cancellationToken);
        // The cache is cleared only after the save returns, so a failing save leaves the cache
        // untouched.
        badgesMemoryCache.Remove();

        return Result.Success();
    }
}
