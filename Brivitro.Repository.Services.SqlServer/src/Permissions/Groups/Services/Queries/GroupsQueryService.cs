/*
 * Builds deferred EF queries over user groups and their membership links, which callers compose
 * further and then execute. Nothing is loaded here. Filtering, ordering and projection are
 * translated to SQL only when the caller enumerates or awaits the returned query.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.Groups.Interfaces.Queries;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Groups.Services.Queries;
using UserGroups = Brivitro.Repository.EntityFrameworkModel.Models.UserGroups;

public class GroupsQueryService : BaseService, IGroupsQueryService
{
    public GroupsQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    public IQueryable<int> GetDefaultGroupIds()
    {
        // Projects just the ids of groups flagged as default, ready for use in further queries.
        return RepositoryContext.UserGroups.Where(x => x.Default == true).Select(x => x.UserGroupId);
    }

    public IQueryable<UserGroups> GetGroup(int groupId)
    {
        return RepositoryContext.UserGroups.Where(x => x.UserGroupId == groupId);
    }

    public IQueryable<UserGroups> GetGroups()
    {
        // Returns every group, sorted by name.
        return RepositoryContext.UserGroups.OrderBy(x => x.Name);
    }

    public IQueryable<UserGroups> GetUserGroups(int userId)
    {
        // Starts from the user-group link rows, so only groups that this user belongs to are
        // returned, ordered by name.
        return RepositoryContext.UsersUserGroups
            .Include(x => x.UserGroup)
            .Where(x => x.UserId == userId)
            .Select(x => x.UserGroup)
            .OrderBy(x => x.Name);
    }

    public IQueryable<UserGroups> GetGroups(IEnumerable<int> groupIds)
    {
        // The id sequence is translated into an IN list, so an empty sequence matches no groups.
        return RepositoryContext.UserGroups.Where(x => groupIds.Contains(x.UserGroupId));
    }

    public IQueryable<int> GetUserIdsInGroup(int groupId) 
    {
        // Narrows to the single group and flattens its membership links, yielding one user id per
        // link; an unknown group id yields an empty result.
        return RepositoryContext.UserGroups
            .Where(group => group.UserGroupId == groupId)
            .SelectMany(group => group.UsersUserGroups)
            .Select(uug => uug.UserId);
    }
}
