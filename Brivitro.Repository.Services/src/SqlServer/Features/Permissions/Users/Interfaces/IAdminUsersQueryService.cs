/*
 * Declares asynchronous yes-or-no checks, keyed by the id of a user, group, role or permission
 * being removed. The user-group variant accepts any number of group ids through params, including
 * none.
 */
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Interfaces
{
    public interface IAdminUsersQueryService
    {
        Task<bool> AnyAdminUsersOnUserRemove(int userId);
        Task<bool> AnyAdminUsersOnGroupRemove(int groupId);
        Task<bool> AnyAdminUsersOnUserGroupRemove(int userId, params int[] groupIds);
        Task<bool> AnyAdminUsersOnRoleRemove(int roleId);
        Task<bool> AnyAdminUsersOnPermissionRemove(int permissionId);
    }
}
