/*
 * Decides whether the caller may see one asset of a given object type. Some public overloads load
 * an IPermissionsFull through the per-type service from the permission factory; the overload that
 * takes PermissionsObjectFullModel entries uses those entries instead. Either way the view right
 * (plus any extra role actions) is checked first. For object types whose handler reports a
 * workflow, the asset is visible if its workflow status is a published one, and otherwise only
 * with edit rights. When no status id is passed, it is read through the unit of work.
 */
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.Permissions.Services;

public class AssetVisibilityCalculator : IAssetVisibilityCalculator
{
    /// <summary>
    /// Source of the asset's workflow status id and of the list of published status ids.
    /// </summary>
    private readonly IUnitOfWork unitOfWork;

    /// <summary>
    /// Returns the per-object-type service that loads permissions; it can return null for a type,
    /// which leads to denial.
    /// </summary>
    private readonly IObjectPermissionFactory objectPermissionFactory;

    public AssetVisibilityCalculator(
        IUnitOfWork unitOfWork,
        IObjectPermissionFactory objectPermissionFactory)
    {
        this.unitOfWork = unitOfWork;
        this.objectPermissionFactory = objectPermissionFactory;
    }

    /// <summary>
    /// An empty action array still requires DocumentationView, because GetRoleActions always adds
    /// it.
    /// </summary>
    public Task<bool> CheckVisibility(SharedObjectTypeEnum.ObjectType objectType, int objectId, CancellationToken cancellationToken = default)
    {
        return CheckVisibility(objectType, objectId, [], cancellationToken);
    }

    public Task<bool> CheckVisibility(SharedObjectTypeEnum.ObjectType objectType, int objectId, RoleActionType.RoleAction roleAction, CancellationToken cancellationToken = default)
    {
        return CheckVisibility(objectType, objectId, [roleAction], cancellationToken);
    }

    /// <summary>
    /// Passes a null status id so that, for workflow types, the status is read from the repository.
    /// </summary>
    public async Task<bool> CheckVisibility(SharedObjectTypeEnum.ObjectType objectType, int objectId, RoleActionType.RoleAction[] roleActions, CancellationToken cancellationToken = default)
    {
        var permissions = await GetPermissions(objectType, objectId);

        return await CheckVisibility(objectType, objectId, null, permissions, roleActions, cancellationToken);
    }

    /// <summary>
    /// A status id supplied here skips the repository lookup; there is no token parameter, so
    /// CancellationToken.None is used.
    /// </summary>
    public async Task<bool> CheckVisibility(SharedObjectTypeEnum.ObjectType objectType, int objectId, int workflowStatusId, params RoleActionType.RoleAction[] roleActions)
    {
        var permissions = await GetPermissions(objectType, objectId);

        return await CheckVisibility(objectType, objectId, workflowStatusId, permissions, roleActions, CancellationToken.None);
    }

    /// <summary>
    /// Uses entries the caller already loaded and fetches no permissions itself; each check
    /// combines the general entry with the entry for assetId, as PermissionTools does.
    /// </summary>
    public async Task<bool> CheckVisibility(SharedObjectTypeEnum.ObjectType objectType, int assetId, int workflowStatusId, IEnumerable<PermissionsObjectFullModel> permissions)
    {
        if (!HasViewPermissions(assetId, permissions))
        {
            return false;
        }

        if (!HasWorkflow(objectType))
        {
            return true;
        }

        return await HasDraftObjectPermissions(assetId, workflowStatusId, permissions);
    }

    /// <summary>
    /// The order is required rights first, then the workflow test, so a caller without view rights
    /// is denied even for published assets.
    /// </summary>
    private async Task<bool> CheckVisibility(SharedObjectTypeEnum.ObjectType objectType, int objectId,
        int? workflowStatusId, IPermissionsFull permissions, RoleActionType.RoleAction[] roleActions,
        CancellationToken cancellationToken = default)
    {
        if (!HasReqiredPermissions(permissions, roleActions))
        {
            return false;
        }

        if (!HasWorkflow(objectType))
        {
            return true;
        }


        // The ??= queries the repository only when the caller gave no status id.
        workflowStatusId ??= await unitOfWork.AssetWorkflowStatusesCompositeRepository.GetAssetWorkflowStatusId(objectType, objectId, cancellationToken);

        return await HasDraftObjectPermissions(workflowStatusId.Value, permissions, cancellationToken);
    }

    /// <summary>
    /// Always puts DocumentationView first; for example [HistoryView] gives [DocumentationView,
    /// HistoryView], and null gives [DocumentationView].
    /// </summary>
    private RoleActionType.RoleAction[] GetRoleActions(RoleActionType.RoleAction[] roleActions)
    {
        var viewActions = new List<RoleActionType.RoleAction> { RoleActionType.RoleAction.DocumentationView };
        if (roleActions != null)
        {
            viewActions.AddRange(roleActions);
        }

        return viewActions.ToArray();
    }

    /// <summary>
    /// Null permissions, for example when no service exists for the type, deny. Only the overall
    /// flag is used here.
    /// </summary>
    private bool HasReqiredPermissions(IPermissionsFull permissions, RoleActionType.RoleAction[] roleActions)
    {
        if (permissions == null)
        {
            return false;
        }

        var actions = GetRoleActions(roleActions);
        var (hasAllPermissions, missingActions) =
            Tools.RoleActionPermissionChecker.ValidPermissionsActionRoles(permissions, actions);
        return hasAllPermissions;
    }

    private bool HasViewPermissions(int assetId, IEnumerable<PermissionsObjectFullModel> permissions)
    {
        if (permissions == null)
        {
            return false;
        }

        return Tools.PermissionTools.IsPermittedToAction(RoleActionType.RoleAction.DocumentationView, permissions, assetId);
    }

    /// <summary>
    /// With no service for the type, this returns a completed task holding null instead of
    /// throwing.
    /// </summary>
    private Task<IPermissionsFull> GetPermissions(SharedObjectTypeEnum.ObjectType objectType, int objectId)
    {
        var service = objectPermissionFactory.GetService(objectType);
        if (service == null)
        {
            return Task.FromResult<IPermissionsFull>(null);
        }
        return service.GetObjectPermissionsAsync(objectId);
    }

    /// <summary>
    /// An unknown type gives a null handler, so `== true` yields false and the asset is treated as
    /// having no workflow.
    /// </summary>
    private bool HasWorkflow(SharedObjectTypeEnum.ObjectType objectType)
    {
        return ObjectTypeHandler.GetByStringObjectType(SharedObjectTypeEnum.TypeToString(objectType), false)?.HasWorkflow == true;
    }

    /// <summary>
    /// Reads the published status ids from the repository on every call; nothing is cached here.
    /// </summary>
    private async Task<bool> IsInPublishedStatus(int statusId, CancellationToken cancellationToken = default)
    {
        var workflowProperties = await unitOfWork.WorkflowStatusesRepository.GetPublishedStatusIds(cancellationToken);
        return workflowProperties.Contains(statusId);
    }

    /// <summary>
    /// For a status that is not published, the DocumentationEdit value must be exactly 1.
    /// </summary>
    private async Task<bool> HasDraftObjectPermissions(int workflowStatusId, IPermissionsFull permissions, CancellationToken cancellationToken = default)
    {
        if (await IsInPublishedStatus(workflowStatusId, cancellationToken))
        {
            return true;
        }

        return permissions.DocumentationEdit == 1;
    }

    /// <summary>
    /// Variant for permission entries: a status that is not published needs DocumentationEdit
    /// granted for objectId or by the general entry.
    /// </summary>
    private async Task<bool> HasDraftObjectPermissions(int objectId, int workflowStatusId, IEnumerable<PermissionsObjectFullModel> permissions)
    {
        if (await IsInPublishedStatus(workflowStatusId))
        {
            return true;
        }

        return Tools.PermissionTools.IsPermittedToAction(RoleActionType.RoleAction.DocumentationEdit, permissions, objectId);
    }
}
