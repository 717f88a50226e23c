/*
 * Deletes an area, together with the ids its repository returns as child areas, inside one
 * database transaction. Handle collects the ids, and each private helper then removes one kind of
 * record linked to them through the unit of work. The area rows themselves are removed last. After
 * the commit it runs a full permission recalculation and empties the in-memory cache of users in
 * global roles. An exception in any step is reported as AreaErrors.deleteError instead of being
 * rethrown.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Areas.Errors;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Permissions.Cache;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Areas.Commands.DeleteArea;

public class DeleteAreaCommandHandler : ICommandRequestHandler<DeleteAreaCommand>
{
    private IUnitOfWork unitOfWork;
    private IPermissionRecalculationService permissionRecalculationService;
    private IUsersInGlobalRoleMemoryCache usersInGlobalRoleMemoryCache;
    /// <summary>
    /// This shared object type goes to the repositories that take one; feedback and following use
    /// their own enum values instead.
    /// </summary>
    private readonly SharedObjectTypeEnum.ObjectType areaType;

    public DeleteAreaCommandHandler(IUnitOfWork unitOfWork, IPermissionRecalculationService permissionRecalculationService, IUsersInGlobalRoleMemoryCache usersInGlobalRoleMemoryCache)
    {
        this.unitOfWork = unitOfWork;
        this.permissionRecalculationService = permissionRecalculationService;
        this.usersInGlobalRoleMemoryCache = usersInGlobalRoleMemoryCache;
        areaType = SharedObjectTypeEnum.ObjectType.Area;
    }

    public async Task<Result> Handle(DeleteAreaCommand request, CancellationToken cancellationToken)
    {
        // The using declaration disposes the transaction when Handle returns, on both the success
        // path and the failure path.
        using var transaction = await unitOfWork.BeginTransactionAsync(cancellationToken);

        try
        {
            var areaIds = await unitOfWork.AreasRepository.GetChildAreaIdsByAreaId(request.AreaId);
            // The requested area is appended so it is deleted along with its children; for
            // example, area 5 with children 7 and 9 gives the list [7, 9, 5].
            areaIds.Add(request.AreaId);

            // Every helper receives the same id list and runs in the same transaction. The linked
            // records are removed first, and the area rows go in the final step.
            await DeletePermissions(areaIds, cancellationToken);
            await DeleteFeedback(areaIds, cancellationToken);
            await DeleteFollowing(areaIds, cancellationToken);
            await DeleteCustomFieldValues(areaIds, cancellationToken);
            await DeleteBadges(areaIds, cancellationToken);
            await DeleteBookmarks(areaIds, cancellationToken);
            await DeleteWorkflowStatusHistory(areaIds, cancellationToken);
            await DeleteAreas(areaIds, cancellationToken);

            // The commit comes before the recalculation and the cache clear, so those two run only
            // after the deletions have been committed.
            await transaction.CommitAsync(cancellationToken);
            
            await permissionRecalculationService.RecalculateAll();
            // The whole cache is emptied rather than updated just for the deleted ids.
            usersInGlobalRoleMemoryCache.Clear();
            return Result.Success();
        }
        catch
        {
            // Rollback undoes the deletions made in this transaction. The exception itself is
            // discarded, so callers only ever see the generic delete error.
            await transaction.RollbackAsync();
            return Result.Failure(AreaErrors.deleteError);
        }
    }

    private Task DeletePermissions(List<int> areaIds, CancellationToken cancellationToken)
        => unitOfWork.PermissionsRepository.DeletePermissions(areaIds, areaType, cancellationToken);

    private Task DeleteFeedback(List<int> areaIds, CancellationToken cancellationToken)
        => unitOfWork.FeedbackRepository.DeleteFeedback(areaIds, FeedbackObjectType.Area, cancellationToken);

    private Task DeleteFollowing(List<int> areaIds, CancellationToken cancellationToken)
        => unitOfWork.FollowingRepository.DeleteFollowing(areaIds, FollowingObjectTypeEnum.FollowingObjectType.Area, cancellationToken);

    private Task DeleteCustomFieldValues(List<int> areaIds, CancellationToken cancellationToken)
        => unitOfWork.CustomFieldsValuesRepository.BulkDeleteCustomFieldObjectValues(areaIds, areaType, cancellationToken);

    private Task DeleteBadges(List<int> areaIds, CancellationToken cancellationToken)
        => unitOfWork.BadgeLinksRepository.DeleteBadges(areaIds, areaType, cancellationToken);

    private Task DeleteBookmarks(List<int> areaIds, CancellationToken cancellationToken)
        => unitOfWork.BookmarksRepository.BulkDeleteBookmarks(areaIds, areaType, cancellationToken);

    private Task DeleteWorkflowStatusHistory(List<int> areaIds, CancellationToken cancellationToken)
        => unitOfWork.WorkflowHistoryStatusesRepository.DeleteWorkflowStatusHistory(areaIds, areaType, cancellationToken);

    private Task DeleteAreas(List<int> areaIds, CancellationToken cancellationToken)
        => unitOfWork.AreasRepository.BulkDeleteAreas(areaIds, cancellationToken);
}
