/*
 * Join row that ties a user to a user group. The user is held as a Licenses row, and the join has
 * its own Id and timestamps.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class UsersUserGroups
    {
        public int UserId { get; set; }
        public int UserGroupId { get; set; }
        public UserGroups UserGroup { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastModificationDate { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// User navigates to Licenses, so UserId refers to a licence row.
        /// </summary>
        public Licenses User { get; set; }
    }
}
