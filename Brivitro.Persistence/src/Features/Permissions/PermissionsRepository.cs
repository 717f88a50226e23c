/*
 * Answers whether the current user holds a given role action and bulk-deletes permission rows for
 * container objects. The role action can come through a user group or through a permission held
 * directly. Both checks are single `AnyAsync` queries run by the database, and they read
 * `currentUserService.Id` when the query is built. The delete runs only for the types listed in
 * `permissionSupportedContainers`. It uses `ExecuteDeleteAsync`, so rows are removed without being
 * loaded or tracked by the context.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Permissions
{
    internal class PermissionsRepository(CustomRepositoryContext customRepositoryContext, IBaseCurrentUserService currentUserService) : IPermissionsRepository
    {
        private readonly CustomRepositoryContext customRepositoryContext = customRepositoryContext;
        private readonly IBaseCurrentUserService currentUserService = currentUserService;

        /// <summary>
        /// The only object types `DeletePermissions` acts on; any other type is ignored.
        /// </summary>
        private static readonly SharedObjectTypeEnum.ObjectType[] permissionSupportedContainers =
        [
            SharedObjectTypeEnum.ObjectType.Database,
            SharedObjectTypeEnum.ObjectType.Schema
        ];

        public Task<bool> HasPermissionInUserGroups(RoleActionType.RoleAction roleAction, CancellationToken cancellationToken)
        {
            // True if any group the current user belongs to has a permission whose role has an
            // action code equal to `roleAction` as a string. For example, with two groups where
            // only one role has the action, the result is still true.
            return customRepositoryContext.UsersUserGroups
                .AnyAsync(userGroups =>
                    userGroups.UserId.Equals(currentUserService.Id) &&
                    userGroups.UserGroup.Permissions
                        .Any(permission => permission.Role.RoleActions
                            .Any(permissionRoleAction => permissionRoleAction.ActionCode.Equals(RoleActionType.TypeToString(roleAction)))),
                    cancellationToken);
        }
        
        public Task<bool> HasPermissionInUserPermissions(RoleActionType.RoleAction roleAction, CancellationToken cancellationToken)
        {
            // Checks only permissions held directly by the user and never looks at groups, so a
            // caller needing both sources must call both methods.
            return customRepositoryContext.Permissions
                .AnyAsync(permission =>
                        permission.UserId.Equals(currentUserService.Id) &&
                        permission.Role.RoleActions
                        .Any(permissionRoleAction => permissionRoleAction.ActionCode.Equals(RoleActionType.TypeToString(roleAction))),
                    cancellationToken);
        }

        public async Task DeletePermissions(IEnumerable<int> objectIds, SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken)
        {
            // Unsupported types return without touching the database.
            if (!permissionSupportedContainers.Contains(objectType))
            {
                return;
            }

            var objectTypeString = SharedObjectTypeEnum.TypeToString(objectType);
            // For both supported types the ids are matched against `DatabaseId`, and rows with a
            // null `DatabaseId` are skipped. For example, `Schema` with ids [5] deletes rows whose
            // `ObjectType` is the schema string and whose `DatabaseId` is 5. An empty id list
            // deletes nothing.
            await customRepositoryContext.Permissions
                .Where(permission => permission.ObjectType.Equals(objectTypeString) && permission.DatabaseId != null && objectIds.Contains(permission.DatabaseId.Value))
                .ExecuteDeleteAsync(cancellationToken);
        }
    }
}
