/*
 * Entity for a role with name, description and a Default flag; its permissions and action codes
 * are collections that start as empty lists.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Roles
    {
        public virtual ICollection<Permissions> Permissions { get; set; } = new List<Permissions>();
        public int RoleId { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public bool Default { get; set; }
        public virtual ICollection<RoleActions> RoleActions { get; set; } = new List<RoleActions>();
    }
}
