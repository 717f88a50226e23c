/*
 * Builds deferred queries over user-to-group membership rows. Nothing runs against the database
 * until a caller enumerates the returned IQueryable, so callers choose sync or async execution and
 * can add further operators.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.UserGroups.Interfaces.Queries;
using Brivitro.Repository.Services.SqlServer.Services;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.UserGroups.Services.Queries;

public class UserGroupsQueryService(RepositoryDbContext repositoryContext) : BaseService(repositoryContext), IUserGroupsQueryService
{
    public IQueryable<int> Exists(int userId, int groupId)
    {
        // Yields the membership row id, or an empty sequence when the user is not in the group.
        // Take(1) caps the result at one row.
        return RepositoryContext.UsersUserGroups.Where(x => x.UserId == userId && x.UserGroupId == groupId).Take(1).Select(x => x.Id);
    }

    public IQueryable<UsersUserGroups> GetUserGroups(int userId)
    {
        return RepositoryContext.UsersUserGroups.Where(x => x.UserId == userId);
    }

    public IQueryable<UsersUserGroups> GetUserGroups(IEnumerable<int> userGroupIds)
    {
        // The ids here are membership row ids, not group ids, so they are matched against
        // UsersUserGroups.Id.
        return RepositoryContext.UsersUserGroups.Where(x => userGroupIds.Contains(x.Id));
    }
}
