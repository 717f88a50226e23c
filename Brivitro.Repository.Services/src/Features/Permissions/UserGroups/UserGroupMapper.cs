/*
 * Creates new UsersUserGroups link entities and sets their creation and last-modification dates to
 * the local time when each one is built. One overload sets both the user and the group; the other
 * sets only the group.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.Permissions.UserGroups;

public static class UserGroupMapper
{
    public static UsersUserGroups GetUserGroup(int userId, int groupId)
    {
        return new UsersUserGroups
        {
            UserId = userId,
            UserGroupId = groupId,
            CreationDate = DateTime.Now,
            LastModificationDate = DateTime.Now
        };
    }
    
    /// <summary>
    /// UserId is not assigned here, so it keeps whatever default the entity gives it.
    /// </summary>
    public static UsersUserGroups GetUserGroup(int groupId)
    {
        return new UsersUserGroups
        {
            UserGroupId = groupId,
            CreationDate = DateTime.Now,
            LastModificationDate = DateTime.Now
        };
    }
}
