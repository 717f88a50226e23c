/*
 * Reads roles as a page for a data grid plus its total count, both from the same Sieve model. It
 * also counts users and groups per role as a string-keyed dictionary and returns user ids in a
 * global role from a cache.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Features.Permissions.Models;
using Brivitro.Persistence.Common.Models;
using Sieve.Models;

namespace Brivitro.Application.Features.Permissions.Interfaces;
public interface IRolesReadService : IBaseReadService<RoleDTO>
{
    Task<CollectionDTO<RoleDTO>> GetRolesDataGridAsync(SieveModel sieveModel, CancellationToken ct = default);
    Task<int> GetRolesDataGridCountAsync(SieveModel sieveModel, CancellationToken ct = default);
    Task<IDictionary<string, int>> GetUsersAndGroupsCount(int roleId, CancellationToken ct = default);
    Task<IList<int>> GetUserIdsInGlobalRoleFromCache(int roleId, CancellationToken ct = default);
}
