/*
 * Turns one permission row into a transfer object. Ids and type codes are copied as they are, and
 * the related role and group are reduced to display values.
 */
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Repository.Services.Features.Permissions.DTO
{
    /// <summary>
    /// One grant with its role, read from a permission row (the row's Role must be loaded for the
    /// role name).
    /// </summary>
    public class PermissionDTO
    {
        public int PermissionId { get; set; }
        public string ObjectType { get; set; }
        public int? DatabaseId { get; set; }
        public int? UserId { get; set; }
        public int? UserGroupId { get; set; }
        public string UserType { get; set; }
        public ValueNameDTO Role { get; set; }
        public string GroupName { get; set; }

        public PermissionDTO() { }

        public PermissionDTO(Brivitro.Repository.EntityFrameworkModel.Models.Permissions permission)
        {
            PermissionId = permission.PermissionId;
            ObjectType = permission.ObjectType;
            DatabaseId = permission.DatabaseId;
            UserId = permission.UserId;
            UserGroupId = permission.UserGroupId;
            UserType = permission.UserType;
            // Value is the role id as text, so it is filled even when the Role navigation is not
            // loaded. In that case DisplayName is null.
            Role = new ValueNameDTO { Value = permission.RoleId.ToString(), DisplayName = permission.Role?.Name };
            // Null when the row's UserGroup navigation is absent or not loaded.
            GroupName = permission.UserGroup?.Name;
        }
    }
}
