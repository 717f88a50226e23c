/*
 * Serves role data to the application layer: plain role lists, Sieve-driven grid pages and counts,
 * per-role user and group tallies, and cached user ID lists for a role. Each method starts from an
 * IRolesQueryService query, so roles arrive ordered by name before Sieve applies its own sorting
 * and paging. A grid takes two calls, one for the page and one for the total. The count applies
 * filtering only, so it covers every matching row, not just one page.
 */
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Models;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Permissions.Cache;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.Roles.Interfaces.Queries;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;
using Brivitro.Persistence.Sieve;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Roles.Services
{
    public class RolesReadService : IRolesReadService
    {
        private readonly IRolesQueryService rolesQueryService;
        private readonly Brivitro.Repository.Services.Features.Permissions.Interfaces.Queries.IPermissionsQueryService permissionsQueryService;
        private readonly IUsersInGlobalRoleMemoryCache usersInGlobalRoleMemoryCache;
        private readonly ISieveProcessor sieveProcessor;

        public RolesReadService(IRolesQueryService rolesQueryService, Brivitro.Repository.Services.Features.Permissions.Interfaces.Queries.IPermissionsQueryService permissionsQueryService, IUsersInGlobalRoleMemoryCache usersInGlobalRoleMemoryCache, ISieveProcessor sieveProcessor)
        {
            this.rolesQueryService = rolesQueryService;
            this.permissionsQueryService = permissionsQueryService;
            this.usersInGlobalRoleMemoryCache = usersInGlobalRoleMemoryCache;
            this.sieveProcessor = sieveProcessor;
        }

        public async Task<IEnumerable<RoleDTO>?> GetCollection(int? roleId = null)
        {
            var result = await rolesQueryService.GetRoles().ToListAsync();
            return result?.Select(x => new RoleDTO(x));
        }

        public async Task<CollectionDTO<RoleDTO>?> GetRolesDataGridAsync(SieveModel sieveModel, CancellationToken ct = default)
        {
            var rolesQuery = rolesQueryService.GetRoles();
            var result = await sieveProcessor
                .Apply(sieveModel, rolesQuery)
                .ToListAsync(ct);
            var resultDTO = result?.Select(x => new RoleDTO(x));
            return new CollectionDTO<RoleDTO>(resultDTO);
        }

        public async Task<int> GetRolesDataGridCountAsync(SieveModel sieveModel, CancellationToken ct = default)
        {
            var rolesQuery = rolesQueryService.GetRoles();
            return await sieveProcessor
                .ApplyFiltering(sieveModel, rolesQuery)
                .CountAsync(ct);
        }

        public async Task<IDictionary<string, int>> GetUsersAndGroupsCount(int roleId, CancellationToken ct = default)
        {
            var dict = new Dictionary<string, int>();
            // An unknown role raises ObjectNotFoundException rather than returning zero counts.
            if (!await rolesQueryService.Exists(roleId).AnyAsync(ct))
                throw new Brivitro.Application.Common.Exceptions.ObjectNotFoundException($"Invalid role ID ({roleId})");
            var query = permissionsQueryService.GetAssignedPermissionsByRoleId(roleId);
            var permissions = await query.ToListAsync(ct);
            // Permissions with a UserId count as direct user grants and the rest as group grants.
            // Distinct stops a user or group holding several permissions on the role from being
            // counted twice; for example, rows (user 3), (user 3), (group 9) give users_count 1
            // and groups_count 1.
            dict.Add("users_count", permissions.Where(x => x.UserId.HasValue).Select(x => x.UserId).Distinct().Count());
            dict.Add("groups_count", permissions.Where(x => !x.UserId.HasValue).Select(x => x.UserGroupId).Distinct().Count());
            return dict;
        }

        public Task<IList<int>> GetUserIdsInGlobalRoleFromCache(int roleId, CancellationToken ct = default)
        {
            // The factory handed to the cache runs the GetUsersInGlobalRole query. It captures ct,
            // so the token cancels only that database call, not the cache method itself.
            return usersInGlobalRoleMemoryCache.GetOrCreateAsync(roleId, async () => await rolesQueryService.GetUsersInGlobalRole(roleId).ToListAsync(ct));
        }
    }
}
