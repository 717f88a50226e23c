/*
 * Reads area permission rows from a permissions view and passes the filtered, projected queries to
 * base-class helpers that build the results. Three methods differ only in their filter: one area
 * for the current user, one area for all users, or several areas for the current user. A fourth
 * asks the area query provider whether an area, or one up to three levels below it, has a match.
 */
using Brivitro.Persistence.Features.Areas.Interfaces;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Persistence.Features.Permissions
{
    internal class AreaPermissionsRepository : BasePermissionsRepository, IAreaPermissionsRepository, IAssetViewPermissionsRepository
    {
        private readonly IBaseCurrentUserService currentUserService;
        private readonly IAreaQueryProvider areaQueryProvider;

        public AreaPermissionsRepository(CustomRepositoryContext customRepositoryContext,
            IBaseCurrentUserService currentUserService,
            IGlobalPermissionsRepository globalPermissionsRepository,
            IAreaQueryProvider areaQueryProvider) : base(customRepositoryContext, globalPermissionsRepository)
        {
            this.currentUserService = currentUserService;
            this.areaQueryProvider = areaQueryProvider;
        }

        public async Task<PermissionObject> GetAreaPermissionsByCurrentUserIdAsync(int areaId)
        {
            // The current user's Id is captured in the expression, so it is read when the query
            // runs.
            var query = this.customRepositoryContext.PermissionsAreasFullV
                .Where(c => c.ObjectId == areaId && c.UserId == this.currentUserService.Id)
                .Select(GetPermissionObjectProjection());

            return await GetFullObjectPermissionsByUserId(query);
        }

        public async Task<IEnumerable<PermissionObject>> GetAreaPermissionsCollectionAsync(int areaId)
        {
            // There is no user filter here, so rows for every user on the area are passed on.
            var query = this.customRepositoryContext.PermissionsAreasFullV
                .Where(c => c.ObjectId == areaId)
                .Select(GetPermissionObjectProjection());

            return await GetFullPermissions(query);
        }

        public async Task<IEnumerable<PermissionsObjectFullModel>> GetAreasPermissionsByCurrentUserIdAsync(IEnumerable<int> areaIds)
        {
            // Contains becomes an SQL IN list, so an empty areaIds yields no rows.
            var query = this.customRepositoryContext.PermissionsAreasFullV
                .Where(c => areaIds.Contains(c.ObjectId) && c.UserId == this.currentUserService.Id)
                .Select(GetPermissionListItemProjection<PermissionsAreasFullV>());

            return await GetFullPermissionsByUserId(query);
        }

        public async Task<bool> HasItselfOrAnyChildrenDocumentationViewAsync(int areaId, CancellationToken cancellationToken = default)
        {
            // Matches the area itself or any area whose parent, grandparent or great-grandparent
            // is areaId. For areaId 5, an area whose parent's parent is 5 matches, but an area
            // four levels below does not.
            var userAccessQuery = await areaQueryProvider.GetBaseQueryAsync(area =>
                area.AreaId == areaId
                || (area.ParentArea.AreaId == areaId)
                || (area.ParentArea.ParentArea.AreaId == areaId)
                || (area.ParentArea.ParentArea.ParentArea.AreaId == areaId), cancellationToken);

            // AnyAsync stops at the first matching row and does not load the rows.
            return await userAccessQuery.AnyAsync(cancellationToken);
        }
    }
}
