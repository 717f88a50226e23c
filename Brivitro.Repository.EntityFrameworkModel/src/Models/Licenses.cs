/*
 * User account entity: login, email, name, avatar, external id and source, a Guid, key and offline
 * flag, a deleted flag, and the IMetadata audit fields. Its collections of group memberships,
 * permissions and user details start as empty lists, so items can be added to a new instance
 * before it is saved.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Licenses : Customization.Interfaces.IMetadata
    {
        public int LicenseId { get; set; }
        public string Login { get; set; }
        public virtual ICollection<UsersUserGroups> UsersUserGroups { get; set; } = new List<UsersUserGroups>();
        public virtual ICollection<Permissions> Permissions { get; set; } = new List<Permissions>();
        public bool Deleted { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }
        public string Source { get; set; }
        public string ExternalId { get; set; }
        public virtual ICollection<UserDetails> UserDetails { get; set; } = new List<UserDetails>();
        public string Avatar { get; set; }
        public Guid Guid { get; set; }
        public bool IsOffline { get; set; }
        public string Key { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string CreatedBy { get; set; }
        public string ModifiedBy { get; set; }
    }
}
