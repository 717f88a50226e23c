/*
 * Reads procedure permissions from the `PermissionsProceduresFullV` view in three shapes. These
 * are the current user's permissions on one procedure, the current user's permissions on many
 * procedures, and every user's permissions on one procedure. Each method builds a filtered query,
 * projects it with a projection from `BasePermissionsRepository`, and hands it to a base method
 * that runs it. The context and global permissions repository go to the base class; this class
 * keeps only the current user.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using System.Threading.Tasks;
using Brivitro.Persistence.Features.Permissions.Interfaces;

namespace Brivitro.Persistence.Features.Permissions
{
    internal class ProcedurePermissionsRepository : BasePermissionsRepository, IProcedurePermissionsRepository
    {
        /// <summary>
        /// Its `Id` filters the two per-user queries; the collection method does not use it.
        /// </summary>
        private readonly IBaseCurrentUserService currentUserService;

        public ProcedurePermissionsRepository(
            CustomRepositoryContext customRepositoryContext,
            IBaseCurrentUserService currentUserService,
            IGlobalPermissionsRepository globalPermissionsRepository) : base(customRepositoryContext, globalPermissionsRepository)
        {
            this.currentUserService = currentUserService;
        }

        public async Task<PermissionObject> GetProcedurePermissionsByCurrentUserIdAsync(int procedureId)
        {
            var permissionsForUserQuery = customRepositoryContext.PermissionsProceduresFullV
                .Where(c => c.ObjectId == procedureId &&
                       c.UserId == currentUserService.Id)
                .Select(GetPermissionObjectProjection());

            return await GetFullObjectPermissionsByUserId(permissionsForUserQuery);
        }
        
        public async Task<IEnumerable<PermissionsObjectFullModel>> GetProceduresPermissionsByCurrentUserIdAsync(IEnumerable<int> procedureIds)
        {
            // `procedureIds` is turned into a set test on `ObjectId`, so an empty list matches no
            // rows. Ids with no permission for the user simply yield nothing.
            var permissionsForUserQuery = customRepositoryContext.PermissionsProceduresFullV
                .Where(c => procedureIds.Contains(c.ObjectId) &&
                       c.UserId == currentUserService.Id)
                .Select(GetPermissionListItemProjection<PermissionsProceduresFullV>());

            return await GetFullPermissionsByUserId(permissionsForUserQuery);
        }

        public async Task<IEnumerable<PermissionObject>> GetProcedurePermissionsCollectionAsync(int procedureId)
        {
            // Has no user filter, so it returns rows for every user holding a permission on the
            // procedure, not just the caller.
            var permissionsQuery = customRepositoryContext.PermissionsProceduresFullV
                .Where(p => p.ObjectId == procedureId)
                .Select(GetPermissionObjectProjection());

            return await GetFullPermissions(permissionsQuery);
        }
    }
}
