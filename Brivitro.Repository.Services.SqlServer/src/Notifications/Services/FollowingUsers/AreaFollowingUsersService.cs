/*
 * Collects the users to notify about areas. It loads the requested areas plus any areas whose
 * parent or grandparent is requested. The plain following lookup is then asked twice: once for
 * followers of those areas, and once for followers of the domains the areas belong to. Both lists
 * are merged with duplicates removed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.Following.Services;
using Brivitro.Repository.Services.SqlServer.Services;
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Notifications.Services.FollowingUsers;

public class AreaFollowingUsersService : BaseService, IAreaFollowingUsersService
{
    private readonly IFollowingUsersService followingUsersService;

    public AreaFollowingUsersService(
        RepositoryDbContext repositoryDbContext,
        IFollowingUsersService followingUsersService
    ) : base(repositoryDbContext)
    {
        this.followingUsersService = followingUsersService;
    }

    public async Task<IEnumerable<int>> GetUserIds(FollowingObjectType followingObjectType, params int[] objectIds)
    {
        // An area matches if its own id, its parent's id or its grandparent's id is requested. For
        // example, asking for a top area with child 5 and grandchild 9 returns all three; a
        // great-grandchild is not reached.
        var query = await RepositoryContext.Areas
            .Where(x => objectIds.Contains(x.AreaId)
                        || objectIds.Contains(x.ParentArea.AreaId)
                        || objectIds.Contains(x.ParentArea.ParentArea.AreaId))
            .Select(x => new
            {
                x.AreaId,
                x.DomainId
            })
            .ToListAsync();
        // Several areas can share a domain, so both id lists are deduplicated before being passed
        // on as lookup arguments.
        var areaIds = query.Select(x => x.AreaId).Distinct().ToArray();
        var domainsIds = query.Select(x => x.DomainId).Distinct().ToArray();

        // The caller's following type is kept for areas, while domain followers are always looked
        // up as Domain.
        var areaFollowers = await followingUsersService.GetUserIds(followingObjectType, areaIds);
        var domainFollowers = await followingUsersService.GetUserIds(FollowingObjectType.Domain, domainsIds);

        // Distinct drops users who follow both an area and its domain.
        return areaFollowers.Concat(domainFollowers).Distinct();
    }
}
