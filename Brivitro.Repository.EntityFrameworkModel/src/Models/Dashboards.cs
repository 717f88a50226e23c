/*
 * A dashboard owns its tabs through DashboardsTabs, each tab pointing back by DashboardId; Guid
 * gives it an identifier apart from the integer DashboardId.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Dashboards
    {
        public string Title { get; set; }
        public Guid Guid { get; set; }
        public bool IsSystem { get; set; }
        public virtual ICollection<DashboardsTabs> DashboardsTabs { get; set; } = new List<DashboardsTabs>();
        public string RoleAction { get; set; }
        public int DashboardId { get; set; }
    }
}
