using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.Permissions.Groups.Interfaces.Queries;
using UserGroups = Brivitro.Repository.EntityFrameworkModel.Models.UserGroups;

/// <summary>
/// Deferred group queries that callers compose further.
/// </summary>
public interface IGroupsQueryService
{
    /// <summary>
    /// Return IQueryable with all user groups.
    /// </summary>
    IQueryable<UserGroups> GetGroups();

    /// <summary>
    /// Return IQueryable with ids of groups that are default to users (level 1).
    /// </summary>
    IQueryable<int> GetDefaultGroupIds();

    /// <summary>
    /// Return IQueryable with groups of given user ids.
    /// </summary>
    IQueryable<UserGroups> GetUserGroups(int userId);

    /// <summary>
    /// Return IQueryable with given group.
    /// </summary>
    IQueryable<UserGroups> GetGroup(int groupId);

    /// <summary>
    /// Return IQueryable with groups of given ids.
    /// </summary>
    IQueryable<UserGroups> GetGroups(IEnumerable<int> groupIds);

    /// <summary>
    /// Return IQueryable with ids of all users in given group.
    /// </summary>
    IQueryable<int> GetUserIdsInGroup(int groupId);
}
