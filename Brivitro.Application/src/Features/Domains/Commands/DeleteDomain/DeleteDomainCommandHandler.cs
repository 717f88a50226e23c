/*
 * Removes one domain and the records tied to it and to its areas, then refreshes permission data.
 * Handle opens a transaction, reads the domain's area ids once, and passes that list with the
 * domain id through a fixed chain of Remove* helpers, each calling one repository through the
 * shared unit of work. The domain row is removed last, then the transaction commits, and only
 * after that are permissions recalculated and the global-role user cache cleared. An exception
 * inside the try block rolls the transaction back and returns the deleteError failure instead of
 * throwing.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Domains.Errors;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Permissions.Cache;
using Brivitro.Shared.Enums;
using MediatR;
using Microsoft.EntityFrameworkCore.Storage;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Domains.Commands.DeleteDomain;

/// <summary>
/// Deletes a domain together with everything attached to the domain itself and to each of its
/// areas, all inside one transaction.
/// </summary>
public class DeleteDomainCommandHandler : ICommandRequestHandler<DeleteDomainCommand>
{
    private readonly IUnitOfWork _unitOfWork;
    private readonly IPermissionRecalculationService _permissionRecalculationService;
    private readonly IUsersInGlobalRoleMemoryCache _usersInGlobalRoleMemoryCache;

    /// <summary>
    /// Object-type tags reused by the helpers whose repositories take a SharedObjectTypeEnum value.
    /// </summary>
    private readonly SharedObjectTypeEnum.ObjectType domainType = SharedObjectTypeEnum.ObjectType.Domain;
    private readonly SharedObjectTypeEnum.ObjectType areaType = SharedObjectTypeEnum.ObjectType.Area;

    public DeleteDomainCommandHandler(IUnitOfWork unitOfWork, IPermissionRecalculationService permissionRecalculationService, IUsersInGlobalRoleMemoryCache usersInGlobalRoleMemoryCache)
    {
        _unitOfWork = unitOfWork;
        _permissionRecalculationService = permissionRecalculationService;
        _usersInGlobalRoleMemoryCache = usersInGlobalRoleMemoryCache;
    }

    public async Task<Result> Handle(DeleteDomainCommand request, CancellationToken cancellationToken)
    {
        // The transaction is opened before the area ids are read, so the read and every delete go
        // through the same unit of work while it is open.
        IDbContextTransaction transaction = await _unitOfWork.BeginTransactionAsync(cancellationToken);

        try
        {
            // The area ids are read once, before anything is removed, so every later step receives
            // the same list. An empty list makes each step skip its area pass.
            var areaIds = await _unitOfWork.AreasRepository.GetAreaIdsByDomainId(request.DomainId);

            // The attached records are removed before the domain row itself. RemoveDomain runs
            // last.
            await RemovePermissions(request.DomainId, areaIds, cancellationToken);
            // Each helper is awaited before the next starts and none run in parallel, so these
            // statements are issued in exactly this order.
            await RemoveFeedback(request.DomainId, areaIds, cancellationToken);
            await RemoveFollowing(request.DomainId, areaIds, cancellationToken);
            await RemoveCustomFieldValues(request.DomainId, areaIds, cancellationToken);
            await RemoveBadges(request.DomainId, areaIds, cancellationToken);
            await RemoveBookmarks(request.DomainId, areaIds, cancellationToken);
            await RemoveWorkflowStatusHistory(request.DomainId, areaIds, cancellationToken);
            await RemoveDomain(request.DomainId, cancellationToken);

            // The commit comes before the permission recalculation and the cache clear. A
            // rolled-back delete therefore never triggers either of them.
            await transaction.CommitAsync(cancellationToken);

            await _permissionRecalculationService.RecalculateAll();
            _usersInGlobalRoleMemoryCache.Clear();
            return Result.Success();
        }
        catch
        {
            // No cancellation token is passed, so a cancelled request does not stop the rollback.
            // The caught exception is not rethrown and the caller sees only deleteError.
            await transaction.RollbackAsync();
            return Result.Failure(DomainErrors.deleteError);
        }
        finally
        {
            // Runs on both the success and the failure path, after the commit or rollback has
            // finished.
            transaction?.Dispose();
        }
    }

    /// <summary>
    /// Each Remove* helper below follows the same pattern. It runs one pass for the domain id, then
    /// one pass for the area ids, but only when that list is non-empty.
    /// </summary>
    private async Task RemovePermissions(int domainId, List<int> areaIds, CancellationToken cancellationToken)
    {
        // The collection expression wraps the single domain id in a list, so one repository method
        // serves both passes. For domain 7 with areaIds [4, 9], this makes two calls: [7] as
        // Domain, then [4, 9] as Area.
        await _unitOfWork.PermissionsRepository.DeletePermissions([domainId], domainType, cancellationToken);

        // Skipped when the domain has no areas, so an empty list never reaches the repository.
        if (areaIds.Count > 0)
        { await _unitOfWork.PermissionsRepository.DeletePermissions(areaIds, areaType, cancellationToken); }
    }

    private async Task RemoveFeedback(int domainId, List<int> areaIds, CancellationToken cancellationToken)
    {
        // Feedback is keyed by FeedbackObjectType rather than by the shared domainType and
        // areaType fields.
        await _unitOfWork.FeedbackRepository.DeleteFeedback([domainId], FeedbackObjectType.Domain, cancellationToken);
        if (areaIds.Count > 0)
        {
            await _unitOfWork.FeedbackRepository.DeleteFeedback(areaIds, FeedbackObjectType.Area, cancellationToken);
        }
    }

    private async Task RemoveFollowing(int domainId, List<int> areaIds, CancellationToken cancellationToken)
    {
        // Following uses its own FollowingObjectType enum in the same domain-then-areas split.
        await _unitOfWork.FollowingRepository.DeleteFollowing([domainId], FollowingObjectTypeEnum.FollowingObjectType.Domain, cancellationToken);

        if (areaIds.Count > 0)
        { await _unitOfWork.FollowingRepository.DeleteFollowing(areaIds, FollowingObjectTypeEnum.FollowingObjectType.Area, cancellationToken); }
    }

    private async Task RemoveCustomFieldValues(int domainId, List<int> areaIds, CancellationToken cancellationToken)
    {
        await _unitOfWork.CustomFieldsValuesRepository.BulkDeleteCustomFieldObjectValues([domainId], domainType, cancellationToken);

        if (areaIds.Count > 0)
        { await _unitOfWork.CustomFieldsValuesRepository.BulkDeleteCustomFieldObjectValues(areaIds, areaType, cancellationToken); }
    }

    private async Task RemoveBadges(int domainId, List<int> areaIds, CancellationToken cancellationToken)
    {
        await _unitOfWork.BadgeLinksRepository.DeleteBadges([domainId], domainType, cancellationToken);

        if (areaIds.Count > 0)
        { await _unitOfWork.BadgeLinksRepository.DeleteBadges(areaIds, areaType, cancellationToken); }
    }

    private async Task RemoveBookmarks(int domainId, List<int> areaIds, CancellationToken cancellationToken)
    {
        await _unitOfWork.BookmarksRepository.BulkDeleteBookmarks([domainId], domainType, cancellationToken);

        if (areaIds.Count > 0)
        { await _unitOfWork.BookmarksRepository.BulkDeleteBookmarks(areaIds, areaType, cancellationToken); }
    }

    private async Task RemoveWorkflowStatusHistory(int domainId, List<int> areaIds, CancellationToken cancellationToken)
    {
        await _unitOfWork.WorkflowHistoryStatusesRepository.DeleteWorkflowStatusHistory([domainId], domainType, cancellationToken);

        if (areaIds.Count > 0)
        { await _unitOfWork.WorkflowHistoryStatusesRepository.DeleteWorkflowStatusHistory(areaIds, areaType, cancellationToken); }
    }

    private Task RemoveDomain(int domainId, CancellationToken cancellationToken)
    {
        // Only the domain id is passed here. The task is returned without await, but Handle awaits
        // it, so a failure still reaches the rollback.
        return _unitOfWork.DomainsRepository.BulkDeleteDomains([domainId], cancellationToken);
    }
}
