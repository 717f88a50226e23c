/*
 * Moves a batch of objects into one workflow status. It loads the status with its workflow and
 * category types, validates it against the command's object type and subtype, then fetches edit
 * permissions and status availability for all ids up front. Each id that passes both checks has
 * its WorkflowStatusId updated on a found or stub-attached entity, plus a history entry attached;
 * every other id is recorded as a failure. If anything succeeded, all changes are saved in one
 * SaveChangesAsync call, permissions are recalculated for the object type, and notifications are
 * sent for the successful ids.
 */
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.Application.Features.Workflows.Interfaces.Commands;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Application.Features.Workflows.Models.Commands;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.SharedExceptions;
using Brivitro.UserContext.Features.User;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Application.Features.Workflows.Services;
using Areas = Brivitro.Repository.EntityFrameworkModel.Models.Areas;
using Domains = Brivitro.Repository.EntityFrameworkModel.Models.Domains;
using Lookups = Brivitro.Repository.EntityFrameworkModel.Models.Lookups;
using WorkflowStatuses = Brivitro.Repository.EntityFrameworkModel.Models.WorkflowStatuses;

public class WorkflowStatusCommandAssigningService : IWorkflowStatusCommandAssigningService
{
    private readonly RepositoryDbContext repositoryDbContext;
    private readonly IWorkflowStatusHistoryCommandService workflowStatusHistoryCommandService;
    private readonly IWorkflowAssetsAvailableForStatusQueryService workflowAssetsAvailableForStatusQueryService;
    private readonly IObjectPermissionFactory objectPermissionFactory;
    private readonly IWorkflowStatusNotificationCommandService notificationService;
    private readonly IBaseCurrentUserService currentUserService;
    private readonly IPermissionRecalculationService permissionRecalculationService;

    public WorkflowStatusCommandAssigningService(
        RepositoryDbContext repositoryDbContext,
        IWorkflowStatusHistoryCommandService workflowStatusHistoryCommandService,
        IWorkflowAssetsAvailableForStatusQueryService workflowAssetsAvailableForStatusQueryService,
        IObjectPermissionFactory objectPermissionFactory,
        IWorkflowStatusNotificationCommandService notificationService,
        IBaseCurrentUserService currentUserService,
        IPermissionRecalculationService permissionRecalculationService
        )
    {
        this.repositoryDbContext = repositoryDbContext;
        this.workflowStatusHistoryCommandService = workflowStatusHistoryCommandService;
        this.workflowAssetsAvailableForStatusQueryService = workflowAssetsAvailableForStatusQueryService;
        this.objectPermissionFactory = objectPermissionFactory;
        this.notificationService = notificationService;
        this.currentUserService = currentUserService;
        this.permissionRecalculationService = permissionRecalculationService;
    }

    public async Task<SetStatusCommandResponse> SetStatuses(SetStatusCommand cmd)
    {
        // FirstOrDefaultAsync yields null for an unknown id, and that null is passed straight to
        // the validator.
        var workflowStatus = await GetWorkflowStatus(cmd.StatusId);
        WorkflowStatusValidator.Validate(workflowStatus, cmd.ObjectType, cmd.ObjectSubtype);

        var objectType = cmd.GetValidObjectType();
        var editPermissions = await GetEditAssetPermissions(cmd, objectType);
        // Availability is computed once for the whole id list before any object changes, using the
        // status rules as they stand in the database.
        var availableForAssetIds = await GetAvailableForAssetIds(cmd, objectType);

        var response = new SetStatusCommandResponse(workflowStatus);
        foreach (var objectId in cmd.ObjectIds)
        {
            // An id fails when it lacks DocumentationEdit permission or is missing from the
            // available ids. Because of short-circuiting, availability is only checked when the
            // permission check passes.
            if (!CheckEditPermission(editPermissions, objectId)
               || !CheckAvailableFor(availableForAssetIds, objectId))
            {
                response.AddFail(objectId);
                continue;
            }
            await ChangeObjectStatus(objectType, objectId, workflowStatus);
            response.AddSuccess(objectId);
        }

        // When every id failed, no entity was modified, so the method returns without saving,
        // recalculating, or notifying.
        if (!response.SuccessObjectIds.Any())
            return response;

        // All status changes from the loop are written in this single save.
        await repositoryDbContext.SaveChangesAsync();
        await permissionRecalculationService.Recalculate(cmd.ObjectType);
        SendNotifications(cmd, response.SuccessObjectIds);

        return response;
    }

    private Task<WorkflowStatuses> GetWorkflowStatus(int id)
    {
        return repositoryDbContext.WorkflowStatuses
            .Include(ws => ws.Workflow).ThenInclude(w => w.WorkflowsCategoryTypes)
            .FirstOrDefaultAsync(ws => ws.WorkflowStatusId == id);
    }

    /// <summary>
    /// Setting the property and flagging it as modified means a key-only stub attached as unchanged
    /// still writes this one column on save.
    /// </summary>
    private void ModifyWorkflowStatusProperty(IWorkflow entity, int statusId)
    {
        entity.WorkflowStatusId = statusId;
        repositoryDbContext.Entry(entity).Property(o => o.WorkflowStatusId).IsModified = true;
    }

    private Task<IEnumerable<int>> GetAvailableForAssetIds(SetStatusCommand cmd, SharedObjectTypeEnum.ObjectType objectType)
    {
        var getStatusModel = new GetWorkflowStatusQuery
        {
            StatusId = cmd.StatusId,
            ObjectType = objectType,
            ObjectSubtype = cmd.ObjectSubtype,
            ObjectIds = cmd.ObjectIds
        };

        // CancellationToken.None is passed, so this availability query cannot be cancelled.
        return workflowAssetsAvailableForStatusQueryService.GetAssetsAvailableForStatus(getStatusModel, CancellationToken.None);
    }

    private Task<IEnumerable<PermissionsObjectFullModel>> GetEditAssetPermissions(SetStatusCommand cmd, SharedObjectTypeEnum.ObjectType objectType)
    {
        var service = objectPermissionFactory.GetService(objectType);
        return service.GetObjectsFullPermissionsAsync(cmd.ObjectIds);
    }

    private bool CheckEditPermission(IEnumerable<PermissionsObjectFullModel> permissions, int objectId)
    {
        return PermissionTools.IsPermittedToAction(RoleActionType.RoleAction.DocumentationEdit, permissions, objectId);
    }

    /// <summary>
    /// A null list is treated as no available ids, which makes every object fail.
    /// </summary>
    private bool CheckAvailableFor(IEnumerable<int>? availableForAssetIds, int objectId)
    {
        if (availableForAssetIds == null)
            return false;
        return availableForAssetIds.Contains(objectId);
    }

    private async Task SendNotifications(SetStatusCommand setStatusCommand, IEnumerable<int> objectIds)
    {
        var command = new SendNotificationsCommand
        {
            StatusId = setStatusCommand.StatusId,
            ObjectType = setStatusCommand.GetValidObjectType(),
            ObjectSubtype = setStatusCommand.ObjectSubtype,
            ObjectIds = objectIds,
            UserId = currentUserService.Id
        };
        await notificationService.SendNotifications(command);
    }
    
    /// <summary>
    /// The status change stays pending in the context until SetStatuses calls SaveChangesAsync.
    /// </summary>
    private Task ChangeObjectStatus(SharedObjectTypeEnum.ObjectType objectType, int objectId, WorkflowStatuses workflowStatus)
    {
        var objToUpdate = GetObjectToUpdate(objectType, objectId);
        ModifyWorkflowStatusProperty(objToUpdate, workflowStatus.WorkflowStatusId);
        return workflowStatusHistoryCommandService.Attach(objectType, objectId, workflowStatus);
    }

    /// <summary>
    /// Only Lookup, Term, Area and Domain are supported; any other type throws. Find returns an
    /// already-tracked entity or loads one from the database, and a stub carrying only the key is
    /// used when nothing is found.
    /// </summary>
    private IWorkflow GetObjectToUpdate(SharedObjectTypeEnum.ObjectType objectType, int objectId)
    {
        return objectType switch
        {
            SharedObjectTypeEnum.ObjectType.Lookup => FindOrAttachObject(
                repositoryDbContext.Lookups.Find(objectId),
                new Lookups { LookupId = objectId }),
            SharedObjectTypeEnum.ObjectType.Term => FindOrAttachObject(
                repositoryDbContext.GlossaryTerms.Find(objectId),
                new GlossaryTerms { TermId = objectId }),
            SharedObjectTypeEnum.ObjectType.Area => FindOrAttachObject(
                repositoryDbContext.Areas.Find(objectId),
                new Areas { AreaId = objectId }),
            SharedObjectTypeEnum.ObjectType.Domain => FindOrAttachObject(
                repositoryDbContext.Domains.Find(objectId),
                new Domains { DomainId = objectId }),
            _ => throw new BrivitroInvalidValueException()
        };
    }
    
    /// <summary>
    /// A stub that holds only its key is attached in the unchanged state, so the update writes just
    /// the properties later marked as modified.
    /// </summary>
    private IWorkflow FindOrAttachObject(IWorkflow? foundObject, IWorkflow objectToAttached)
    {
        if (foundObject == null)
        {
            repositoryDbContext.Attach(objectToAttached);
            return objectToAttached;
        }

        return foundObject;
    }
}
