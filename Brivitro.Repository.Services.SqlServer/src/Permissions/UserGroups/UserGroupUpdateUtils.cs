/*
 * Compares a user's requested group ids with their current group links. GetUserGroupsToAdd builds
 * new link rows, stamped with local time, for ids that are not yet linked. GetUserGroupsToRemove
 * returns the link rows' own Id values, not group ids, for links that are absent from the request.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.UserGroups;

public static class UserGroupUpdateUtils
{
    public static IEnumerable<UsersUserGroups> GetUserGroupsToAdd(IEnumerable<int>? updatedIds,
        IEnumerable<UsersUserGroups> current, int userId)
    {
        var toAdd = new List<UsersUserGroups>();

        var toAddIds = updatedIds?.Where(x => !current.Select(a => a.UserGroupId).Contains(x));
        if (toAddIds is null || toAddIds.Count() == 0)
        {
            return toAdd;
        }

        foreach (var userGroupId in toAddIds)
        {
            toAdd.Add(new UsersUserGroups
            {
                UserId = userId, UserGroupId = userGroupId, LastModificationDate = DateTime.Now,
                CreationDate = DateTime.Now
            });
        }

        return toAdd;
    }

    public static IEnumerable<int> GetUserGroupsToRemove(IEnumerable<int>? updatedIds,
        IEnumerable<UsersUserGroups> current)
    {
        // A null updatedIds makes Contains yield null, which is not equal to false, so nothing is
        // removed; an empty list removes every current link.
        return current.Where(x => updatedIds?.Contains(x.UserGroupId) == false).Select(x => x.Id);
    }
}
