/*
 * Gatekeeping helpers for profiling. Three HasAccessToAction overloads combine profiling feature
 * switches with a role-action check handed to PermissionTools, each working on a different shape
 * of permission data. HasSupportedObjectType limits profiling to tables and views.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Features.Permissions.Tools;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.Profiling.Tools
{
    public static class ProfilingTools
    {
        public static bool HasAccessToAction(RoleAction roleAction, IEnumerable<RoleAction> actions,
            bool isProfilingEnabled)
        {
            // The enable flag is evaluated first, so PermissionTools is not called when profiling
            // is off.
            return isProfilingEnabled && PermissionTools.IsPermittedToAction(roleAction, actions);
        }
        
        public static bool HasAccessToAction(int objectId, RoleAction roleAction, IEnumerable<PermissionsObjectFullModel> permissionObjects, bool isProfilingEnabled)
        {
            // Null or empty permission objects deny access before any flag or permission is
            // checked.
            if (permissionObjects == null || !Enumerable.Any(permissionObjects))
            {
                return false;
            }
            return isProfilingEnabled && PermissionTools.IsPermittedToAction(roleAction, permissionObjects, objectId);
        }
        
        public static bool HasAccessToAction(int objectId, RoleAction roleAction, (IEnumerable<RoleAction> generalActions, IEnumerable<(int objectId, List<RoleAction> actions)> objectActions) actions,
            bool isProfilingEnabled, bool hasProfilingLicenseModule)
        {
            // Access requires the licence module and the enable flag as well as the permission;
            // the tuple carries general actions alongside per-object action lists.
            return hasProfilingLicenseModule && isProfilingEnabled && PermissionTools.IsPermittedToAction(roleAction, objectId, actions);
        }
        
        public static bool HasSupportedObjectType(string objectType)
        {
            // Compares against the string forms of the Table and View types, so any other string,
            // including null, returns false.
            return new List<string>() {SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table),
                SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.View)}.Contains(objectType);
        }
    }
}
