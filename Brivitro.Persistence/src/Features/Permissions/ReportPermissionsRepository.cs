/*
 * Reads report permissions from the `PermissionsReportsFullV` view, following the same pattern as
 * the other object-type repositories. Each query is filtered by report id, and for the per-user
 * queries also by `currentUserService.Id`. It is projected with a base-class projection and run by
 * a `BasePermissionsRepository` method. The single-report and collection methods return the base
 * task directly instead of awaiting it.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.UserContext.Features.User;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Permissions
{
    internal class ReportPermissionsRepository : BasePermissionsRepository, IReportPermissionsRepository
    {
        private readonly IBaseCurrentUserService currentUserService;

        public ReportPermissionsRepository(
            CustomRepositoryContext customRepositoryContext,
            IBaseCurrentUserService currentUserService,
            IGlobalPermissionsRepository globalPermissionsRepository) : base(customRepositoryContext, globalPermissionsRepository)
        {
            this.currentUserService = currentUserService;
        }

        /// <summary>
        /// Not `async`: the base task is returned as is, so no extra state machine is created.
        /// </summary>
        public Task<PermissionObject> GetReportPermissionsByCurrentUserIdAsync(int reportId)
        {
            var permissionsForUserQuery = customRepositoryContext.PermissionsReportsFullV
                .Where(c => c.ObjectId == reportId &&
                       c.UserId == currentUserService.Id)
                .Select(GetPermissionObjectProjection());

            return GetFullObjectPermissionsByUserId(permissionsForUserQuery);
        }

        public Task<IEnumerable<PermissionObject>> GetReportPermissionsCollectionAsync(int reportId)
        {
            // Has no user filter, so it includes permissions of all users on the report.
            var permissionsQuery = customRepositoryContext.PermissionsReportsFullV
                .Where(d => d.ObjectId == reportId)
                .Select(GetPermissionObjectProjection());

            return GetFullPermissions(permissionsQuery);

        }

        public async Task<IEnumerable<PermissionsObjectFullModel>> GetReportsPermissionsByCurrentUserIdAsync(IEnumerable<int> reportIds)
        {
            // An empty `reportIds` list matches no rows. Reports with no permission for the
            // current user yield nothing rather than an error.
            var permissionsForUserQuery = customRepositoryContext.PermissionsReportsFullV
                .Where(c => reportIds.Contains(c.ObjectId) &&
                       c.UserId == currentUserService.Id)
                .Select(GetPermissionListItemProjection<PermissionsReportsFullV>());
            return await GetFullPermissionsByUserId(permissionsForUserQuery);
        }
    }
}
