/*
 * Entity granting a role, through RoleId and its navigation, to a user or a user group, with an
 * optional database and an object type. UserId, UserGroupId and DatabaseId are nullable; UserType
 * and creation and modification dates sit beside them.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Permissions
    {
        public int? DatabaseId { get; set; }
        public string ObjectType { get; set; }
        public int? UserId { get; set; }
        public Roles Role { get; set; }
        public int RoleId { get; set; }
        public int? UserGroupId { get; set; }
        public string UserType { get; set; }
        public UserGroups UserGroup { get; set; }
        public DateTime LastModificationDate { get; set; }
        public DateTime CreationDate { get; set; }
        public int PermissionId { get; set; }
        public Licenses User { get; set; }
    }
}
