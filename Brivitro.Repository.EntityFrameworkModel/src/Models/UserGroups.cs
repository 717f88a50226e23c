/*
 * Entity for a group of users, linked to its members through UsersUserGroups rows and to
 * Permissions. It has a Default flag, a source, and creation and modification fields.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class UserGroups : IMetadataWithSource
    {
        /// <summary>
        /// Both collections start as empty lists, so a new group can take permissions and members
        /// without a null check.
        /// </summary>
        public virtual ICollection<Permissions> Permissions { get; set; } = new List<Permissions>();
        public virtual ICollection<UsersUserGroups> UsersUserGroups { get; set; } = new List<UsersUserGroups>();
        public int UserGroupId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Default is a plain bool, so it is false unless set.
        /// </summary>
        public bool Default { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string Source { get; set; }
    }
}
