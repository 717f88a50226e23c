/*
 * Turns a permission record's numeric levels into an array of granted RoleAction values. That
 * array is then used to filter users or permission objects down to those holding every requested
 * action. It also checks whether any object permission for a given object id grants one action,
 * through RoleActionPermissionChecker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Features.Permissions.Tools;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.Permissions.Extensions;

public static class PermissionFullExtensions
{
    public static RoleAction[] GetValidActions(this IPermissionsFull permissionsFull)
    {
        // A null record grants nothing, so callers get an empty array instead of an exception.
        if (permissionsFull is null)
        {
            return Array.Empty<RoleAction>();
        }

        var roleActions = new List<RoleAction>();

        // Level 1 or higher grants the action. A null level makes the lifted comparison false, so
        // null and 0 are both treated as not granted.
        void AddActionIfGranted(int? permissionLevel, RoleAction action)
        {
            if (permissionLevel >= 1)
            {
                roleActions.Add(action);
            }
        }

        AddActionIfGranted(permissionsFull.WebAccess, RoleAction.WebAccess);
        AddActionIfGranted(permissionsFull.DocumentationView, RoleAction.DocumentationView);
        AddActionIfGranted(permissionsFull.DocumentationEdit, RoleAction.DocumentationEdit);
        AddActionIfGranted(permissionsFull.CommunityView, RoleAction.CommunityView);
        AddActionIfGranted(permissionsFull.CommunityEdit, RoleAction.CommunityEdit);
        AddActionIfGranted(permissionsFull.SourceConnectionView, RoleAction.SourceConnectionView);
        AddActionIfGranted(permissionsFull.ProfilingViewDistribution, RoleAction.ProfilingViewDistribution);
        AddActionIfGranted(permissionsFull.ProfilingViewData, RoleAction.ProfilingViewData);
        AddActionIfGranted(permissionsFull.ScriptsView, RoleAction.ScriptsView);
        AddActionIfGranted(permissionsFull.SchemaChangesView, RoleAction.SchemaChangesView);
        AddActionIfGranted(permissionsFull.AiDescriptionGenerate, RoleAction.AIDescriptionGenerate);
        AddActionIfGranted(permissionsFull.Admin, RoleAction.Admin);
        AddActionIfGranted(permissionsFull.HistoryView, RoleAction.HistoryView);
        AddActionIfGranted(permissionsFull.Badge, RoleAction.Badge);
        AddActionIfGranted(permissionsFull.ManageExternalQueries, RoleAction.ManageExternalQueries);

        return roleActions.ToArray();
    }

    /// <summary>
    /// A user is kept only if they hold all requested actions. An empty roleActions array keeps
    /// every user, because All is true on an empty sequence. GetValidActions is rebuilt for each
    /// action checked.
    /// </summary>
    public static IEnumerable<int> GetValidUsers(this IEnumerable<IPermissionsFull> permissions, RoleAction[] roleActions)
    {
        return permissions.Where(d => roleActions.All(action => d.GetValidActions().Contains(action)))
            .Select(d => d.UserId);
    }

    /// <summary>
    /// True when at least one model has this ObjectId and the checker's first tuple item reports
    /// the single requested action as valid.
    /// </summary>
    public static bool HasRoleAction(this IEnumerable<PermissionsObjectFullModel> permissionsObjectFullModels, int objectId, RoleAction roleAction)
    {
        return permissionsObjectFullModels.Any(permissionsObjectFullModel =>
            permissionsObjectFullModel.ObjectId == objectId &&
            RoleActionPermissionChecker.ValidPermissionsActionRoles(permissionsObjectFullModel, new[] { roleAction }).Item1);
    }
}

public static class PermissionFullObjectExtensions
{
    /// <summary>
    /// Uses the same all-actions rule, with each object cast to IPermissionsFull. Calling it with
    /// no actions returns every permission.
    /// </summary>
    public static IEnumerable<IPermissionsFullObject> FilterByRoleActions(this IEnumerable<IPermissionsFullObject> permissions, params RoleAction[] roleActions)
    {
        return permissions.Where(d => roleActions.All(action => ((IPermissionsFull)d).GetValidActions().Contains(action)));
    }
}
