/*
 * Builds new Permissions entities from a create request, one method for a single user and one for
 * a user group; both copy role, object type and database, and stamp both dates with local time.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.DTO;

namespace Brivitro.Repository.Services.Features.Permissions.Tools
{
    public static class PermissionMapper
    {
        public static Brivitro.Repository.EntityFrameworkModel.Models.Permissions MapUserPermission(PermissionCreateDTO input)
        {
            // EntityId goes into UserId with UserType "USER" and UserGroupId stays unset, which is
            // how user rows are told apart from group rows.
            return new Brivitro.Repository.EntityFrameworkModel.Models.Permissions
            {
                UserId = input.EntityId,
                UserType = "USER",
                RoleId = input.RoleId,
                DatabaseId = input.DatabaseId,
                ObjectType = input.ObjectType,
                LastModificationDate = DateTime.Now,
                CreationDate = DateTime.Now
            };
        }

        public static Brivitro.Repository.EntityFrameworkModel.Models.Permissions MapGroupPermission(PermissionCreateDTO input)
        {
            // Mirrors the user mapping: EntityId fills UserGroupId and UserType is "GROUP".
            return new Brivitro.Repository.EntityFrameworkModel.Models.Permissions
            {
                UserGroupId = input.EntityId,
                UserType = "GROUP",
                RoleId = input.RoleId,
                DatabaseId = input.DatabaseId,
                ObjectType = input.ObjectType,
                LastModificationDate = DateTime.Now,
                CreationDate = DateTime.Now
            };
        }
    }
}
