/*
 * Removes a badge and every link pointing to it, then clears the badge memory cache. The validator
 * has already confirmed that the id refers to a stored badge.
 */
using System.Linq.Expressions;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Cache;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.Badges.Commands.DeleteBadge;

public class DeleteBadgeCommandHandler : ICommandRequestHandler<DeleteBadgeCommand>
{
    private IUnitOfWork unitOfWork;
    private IBadgesMemoryCache badgesMemoryCache;

    public DeleteBadgeCommandHandler(IUnitOfWork unitOfWork, IBadgesMemoryCache badgesMemoryCache)
    {
        this.unitOfWork = unitOfWork;
        this.badgesMemoryCache = badgesMemoryCache;
    }

    /// <summary>
    /// Nothing here is awaited, so the method returns an already completed task.
    /// </summary>
    public Task<Result> Handle(DeleteBadgeCommand request, CancellationToken cancellationToken)
    {
        // Links referring to the badge are removed first, before the badge row they point at.
        unitOfWork.BadgeLinksRepository.DeleteWhere((Expression<Func<BadgeLinks, bool>>)(link => link.BadgeId == request.Id));
        unitOfWork.BadgesRepository.DeleteWhere((Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Badges, bool>>)(badge => badge.BadgeId == request.Id));

        // Clearing the cache makes the next read reload the badge list, now without the deleted
        // badge.
        badgesMemoryCache.Remove();

        return Task.FromResult(Result.Success());
    }
}
