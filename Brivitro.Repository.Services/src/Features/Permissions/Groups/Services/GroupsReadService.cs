using Brivitro.Application.Common.Exceptions;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Models;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Permissions.Cache;
using Brivitro.Persistence.Sieve;
using Brivitro.Repository.Services.Features.Permissions.Groups.Interfaces.Queries;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;

namespace Brivitro.Repository.Services.Features.Permissions.Groups.Services;

/// <summary>
/// Reads user groups for the API: all groups or one user's groups, one group, and the groups grid.
/// </summary>
public class GroupsReadService : IGroupsReadService
{
    private readonly IGroupsQueryService groupsQueryService;
    private readonly IUsersInGroupMemoryCache usersInGroupMemoryCache;
    private readonly ISieveProcessor sieveProcessor;

    public GroupsReadService(IGroupsQueryService groupsQueryService, IUsersInGroupMemoryCache usersInGroupMemoryCache, ISieveProcessor sieveProcessor)
    {
        this.groupsQueryService = groupsQueryService;
        this.usersInGroupMemoryCache = usersInGroupMemoryCache;
        this.sieveProcessor = sieveProcessor;
    }

    /// <summary>
    /// With a user id, the groups that user belongs to; without one, every group. Both sorted by name.
    /// </summary>
    public async Task<IEnumerable<GroupDTO>> GetCollection(int? filterProperty = null)
    {
        var query = filterProperty.HasValue
            ? groupsQueryService.GetUserGroups(filterProperty.Value)
            : groupsQueryService.GetGroups();
        var result = await query.ToListAsync();
        return result.Select(x => new GroupDTO(x));
    }

    public async Task<GroupDTO> GetGroup(int id)
    {
        var group = await groupsQueryService.GetGroup(id).FirstOrDefaultAsync();
        if (group == null)
        {
            throw new ObjectNotFoundException($"Invalid group ID ({id})");
        }

        return new GroupDTO(group);
    }

    public async Task<CollectionDTO<GroupDTO>> GetGroupsDataGridAsync(SieveModel sieveModel, CancellationToken ct = default)
    {
        var result = await sieveProcessor
            .Apply(sieveModel, groupsQueryService.GetGroups())
            .ToListAsync(ct);
        return new CollectionDTO<GroupDTO>(result.Select(x => new GroupDTO(x)));
    }

    /// <summary>
    /// Filtering only, no sorting or paging, so the count covers every page of the grid.
    /// </summary>
    public Task<int> GetGroupsDataGridCountAsync(SieveModel sieveModel, CancellationToken ct = default)
    {
        return sieveProcessor
            .ApplyFiltering(sieveModel, groupsQueryService.GetGroups())
            .CountAsync(ct);
    }

    /// <summary>
    /// Keyed by group id; the query runs only when the key is missing.
    /// </summary>
    public Task<IList<int>> GetUserIdsInGroupFromCache(int groupId, CancellationToken ct = default)
    {
        return usersInGroupMemoryCache.GetOrCreateAsync(groupId, async () => (IList<int>)await groupsQueryService.GetUserIdsInGroup(groupId).ToListAsync(ct), ct);
    }
}
