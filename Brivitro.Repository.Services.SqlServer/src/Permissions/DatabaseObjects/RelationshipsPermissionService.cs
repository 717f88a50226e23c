/*
 * Checks permissions over several objects in one call: full permissions for all ids are fetched at
 * once through the injected IObjectPermissionService. Each id must then allow at least one of the
 * given actions.
 */
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Services;
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.Persistence;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.DatabaseObjects
{
    public abstract class RelationshipsPermissionService : IRelationshipPermissionService
    {
        private readonly IObjectPermissionService permittedObjectService;

        protected RelationshipsPermissionService(IObjectPermissionService permittedObjectService)
        {
            this.permittedObjectService = permittedObjectService;
        }

        public async Task<bool> IsUserPermitted(int[] ids, params RoleAction[] roleActions)
        {
            // A null action list is refused before any permission query runs.
            if (roleActions == null)
            {
                return false;
            }
            var permissions = await permittedObjectService.GetObjectsFullPermissionsAsync(ids);
            // For ids [4, 7] and actions [A, B], the result is true only if id 4 allows A or B and
            // id 7 allows A or B. Empty ids give true, while empty actions with any id give false.
            return ids.All(id => roleActions.Any(action => PermissionTools.IsPermittedToAction(action, permissions, id)));
        }
    }
}
