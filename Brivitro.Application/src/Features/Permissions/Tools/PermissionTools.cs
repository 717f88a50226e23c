/*
 * Turns permission data into yes/no answers for role actions. RoleActionPermissionChecker reads
 * one numeric field per action from an IPermissionsFull, counts values above zero as granted, and
 * reports which requested actions fail. PermissionTools works with lists of actions. It merges the
 * general entry, whose ObjectId is DictionaryValues.REPOSITORY_PERMISSION_OBJECT_ID, with the
 * object's own entry and then tests whether the action is in the result. It also decides whether a
 * user may modify feedback.
 */
using System;
using Brivitro.Application.Common.Tools;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.Permissions.Tools;

public class RoleActionPermissionChecker
{
    // Dictionary for mapping RoleAction to corresponding permission
    private static readonly Dictionary<RoleActionType.RoleAction, Func<IPermissionsFull, int?>> permissionMap =
        new Dictionary<RoleActionType.RoleAction, Func<IPermissionsFull, int?>>
        {
            { RoleActionType.RoleAction.WebAccess, p => p.WebAccess },
            { RoleActionType.RoleAction.DocumentationView, p => p.DocumentationView },
            { RoleActionType.RoleAction.DocumentationEdit, p => p.DocumentationEdit },
            { RoleActionType.RoleAction.CommunityView, p => p.CommunityView },
            { RoleActionType.RoleAction.CommunityEdit, p => p.CommunityEdit },
            { RoleActionType.RoleAction.SourceConnectionView, p => p.SourceConnectionView },
            { RoleActionType.RoleAction.ProfilingViewDistribution, p => p.ProfilingViewDistribution },
            { RoleActionType.RoleAction.ProfilingViewData, p => p.ProfilingViewData },
            { RoleActionType.RoleAction.ScriptsView, p => p.ScriptsView },
            { RoleActionType.RoleAction.SchemaChangesView, p => p.SchemaChangesView },
            { RoleActionType.RoleAction.AIDescriptionGenerate, p => p.AiDescriptionGenerate },
            { RoleActionType.RoleAction.Admin, p => p.Admin },
            { RoleActionType.RoleAction.HistoryView, p => p.HistoryView },
            { RoleActionType.RoleAction.Badge, p => p.Badge },
            { RoleActionType.RoleAction.ManageExternalQueries, p => p.ManageExternalQueries }
        };

    /// <summary>
    /// Every action is evaluated, with no early exit, so the missing list is complete. Null
    /// permissions return false with all requested actions as missing, and an empty request returns
    /// (true, []). Example: DocumentationView=1 and HistoryView=0, requesting both, gives (false,
    /// [HistoryView]).
    /// </summary>
    public static (bool HasAllPermissions, RoleActionType.RoleAction[] MissingActions) ValidPermissionsActionRoles(IPermissionsFull permissions, params RoleActionType.RoleAction[] roleActions)
    {
        if (permissions == null)
        {
            return (false, roleActions);
        }

        var hasAllPermissions = true;
        var missingActions = new List<RoleActionType.RoleAction>();
        foreach (var action in roleActions)
        {
            var isPermitted = ValidPermissionsActionRole(permissions, action);
            if (!isPermitted)
            {
                missingActions.Add(action);
                hasAllPermissions = false;
            }
        }

        return (hasAllPermissions, missingActions.ToArray());
    }

    /// <summary>
    /// Maps the action to its field through permissionMap, then applies the above-zero rule.
    /// </summary>
    private static bool ValidPermissionsActionRole(IPermissionsFull permissions, RoleActionType.RoleAction roleAction)
    {
        if (permissions == null)
        {
            return false;
        }

        var permissionValue = GetPermissionValue(permissions, roleAction);
        return Valid(permissionValue);
    }

    /// <summary>
    /// An action not in permissionMap throws ArgumentException, which propagates out of
    /// ValidPermissionsActionRoles, so each new RoleAction that gets checked needs an entry in the
    /// map.
    /// </summary>
    private static int? GetPermissionValue(IPermissionsFull permissions, RoleActionType.RoleAction roleAction)
    {
        if (permissionMap.TryGetValue(roleAction, out var getPermission))
        {
            return getPermission(permissions);
        }
        throw new ArgumentException($"Unsupported RoleAction: {roleAction}", nameof(roleAction));
    }

    /// <summary>
    /// Null, zero and negative values deny; for example 2 grants and 0 denies.
    /// </summary>
    private static bool Valid(int? permissionValue)
    {
        return permissionValue is > 0;
    }
}

public static class PermissionTools
{
    /// <summary>
    /// A null list gives null from `?.`, and `== true` turns that into false.
    /// </summary>
    public static bool IsPermittedToAction(RoleActionType.RoleAction roleAction, IEnumerable<RoleActionType.RoleAction> roleActions)
    {
        return roleActions?.Any(a => a == roleAction) == true;
    }

    public static bool IsPermittedToAction(RoleActionType.RoleAction roleAction, IEnumerable<PermissionsObjectFullModel> permissionObjects, int objectId)
    {
        // An empty permission list denies every action. The entry with ObjectId -1 holds general
        // permissions that apply to every object, even when no entry exists for this object.
        return IsPermittedToAction(roleAction, GetPermittedActions(objectId, permissionObjects));
    }

    /// <summary>
    /// Granted if the action is in the general list, or in the list of a tuple whose objectId
    /// matches; a null general or object part counts as granting nothing.
    /// </summary>
    public static bool IsPermittedToAction(RoleActionType.RoleAction roleAction, int objectId, (IEnumerable<RoleActionType.RoleAction> generalPermissions, IEnumerable<(int objectId, List<RoleActionType.RoleAction> permissions)> objectPermissions) actions)
    {
        return actions.generalPermissions?.Any(x => x == roleAction) == true || actions.objectPermissions?.Any(x => x.objectId == objectId && x.permissions.Contains(roleAction)) == true;
    }

    /// <summary>
    /// The owner needs CommunityEdit of at least 1, while Admin of at least 1 allows anyone. Null
    /// permissionsFull makes both lifted comparisons false, so the result is false. A null
    /// feedbackOwnerId never equals currentUserId, so only Admin can modify that feedback.
    /// </summary>
    public static bool CanModifyFeedback(IPermissionsFull permissionsFull, int currentUserId, int? feedbackOwnerId)
    {
        if ((currentUserId == feedbackOwnerId && permissionsFull?.CommunityEdit >= 1) || permissionsFull?.Admin >= 1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only the first entry for each id is used. Distinct drops actions granted by both entries;
    /// for example general [DocumentationView] and object [DocumentationView, DocumentationEdit]
    /// give [DocumentationView, DocumentationEdit].
    /// </summary>
    public static RoleActionType.RoleAction[] GetPermittedActions(int objectId, IEnumerable<PermissionsObjectFullModel> permissionObjects)
    {
        if (permissionObjects == null || permissionObjects.Any() == false)
        {
            return [];
        }

        var generalPermissions = permissionObjects.FirstOrDefault(x => x.ObjectId == DictionaryValues.REPOSITORY_PERMISSION_OBJECT_ID)?.GetValidActions();
        var currentPermissions = permissionObjects.FirstOrDefault(x => x.ObjectId == objectId)?.GetValidActions();
        // A missing general or object-specific entry counts as an empty list.
        return (generalPermissions ?? Enumerable.Empty<RoleActionType.RoleAction>()).Concat(currentPermissions ?? Enumerable.Empty<RoleActionType.RoleAction>()).Distinct().ToArray();
    }
}
