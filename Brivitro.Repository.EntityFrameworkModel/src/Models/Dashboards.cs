using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Dashboards
    {
        public string Title { get; set; }
        public Guid Guid { get; set; }
        public bool IsSystem { get; set; }
        public string DashboardsTabs { get; set; }
        public RoleActions RoleAction { get; set; }
        public int DashboardId { get; set; }
    }
}
