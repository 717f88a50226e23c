/*
 * Reads groups: one by id, a page for a data grid, and the grid's total count, both paging calls
 * driven by the same Sieve model. It also returns the user ids in a group from a cache.
 */
using System.Threading.Tasks;
using Brivitro.Application.Features.Permissions.Models;
using Brivitro.Persistence.Common.Models;
using Sieve.Models;
using System.Collections.Generic;
using System.Threading;

namespace Brivitro.Application.Features.Permissions.Interfaces;
public interface IGroupsReadService : IBaseReadService<GroupDTO>
{
    Task<GroupDTO> GetGroup(int id);
    Task<CollectionDTO<GroupDTO>> GetGroupsDataGridAsync(SieveModel sieveModel, CancellationToken ct = default);
    Task<int> GetGroupsDataGridCountAsync(SieveModel sieveModel, CancellationToken ct = default);
    Task<IList<int>> GetUserIdsInGroupFromCache(int groupId, CancellationToken ct = default);
}
