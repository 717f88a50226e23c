/*
 * Reads table permissions from the `PermissionsTablesFullV` view in three shapes. These are the
 * current user's permissions on one table, the current user's permissions on many tables, and
 * every user's permissions on one table. Each query is filtered, projected with a projection from
 * `BasePermissionsRepository`, and passed to a base method that runs it. The context and global
 * permissions repository are owned by the base class; this class keeps only the current user
 * service.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Brivitro.Persistence.Features.Permissions.Interfaces;

namespace Brivitro.Persistence.Features.Permissions
{
    internal class TablePermissionsRepository : BasePermissionsRepository, ITablePermissionsRepository
    {
        /// <summary>
        /// Supplies the `Id` used by the per-user queries only.
        /// </summary>
        private readonly IBaseCurrentUserService currentUserService;

        public TablePermissionsRepository(
            CustomRepositoryContext customRepositoryContext,
            IBaseCurrentUserService currentUserService,
            IGlobalPermissionsRepository globalPermissionsRepository) : base(customRepositoryContext, globalPermissionsRepository)
        {
            this.currentUserService = currentUserService;
        }

        public async Task<PermissionObject> GetTablePermissionsByCurrentUserIdAsync(int tableId)
        {
            var permissionsForUserQuery = customRepositoryContext.PermissionsTablesFullV
                .Where(c => c.ObjectId == tableId &&
                       c.UserId == currentUserService.Id)
                .Select(GetPermissionObjectProjection());
            return await GetFullObjectPermissionsByUserId(permissionsForUserQuery);
        }

        public async Task<IEnumerable<PermissionsObjectFullModel>> GetTablesPermissionsByCurrentUserIdAsync(IEnumerable<int> tableIds)
        {
            // `tableIds` becomes a set test on `ObjectId`, so an empty list matches no rows.
            var permissionsForUserQuery = customRepositoryContext.PermissionsTablesFullV
                .Where(c => tableIds.Contains(c.ObjectId) &&
                       c.UserId == currentUserService.Id)
                .Select(GetPermissionListItemProjection<PermissionsTablesFullV>());
            return await GetFullPermissionsByUserId(permissionsForUserQuery);
        }

        public async Task<IEnumerable<PermissionObject>> GetTablePermissionsCollectionAsync(int tableId)
        {
            // Has no user filter, so it returns permissions held by any user on the table.
            var permissionsQuery = customRepositoryContext.PermissionsTablesFullV
                .Where(p => p.ObjectId == tableId)
                .Select(GetPermissionObjectProjection());

            return await GetFullPermissions(permissionsQuery);
        }
    }
}
