/*
 * Entity linking a role, by RoleId and navigation, to one action code string.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class RoleActions
    {
        public Roles Role { get; set; }
        public int RoleId { get; set; }
        public string ActionCode { get; set; }
    }
}
