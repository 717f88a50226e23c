/*
 * A parameter declared on one dashboard, keyed by DashboardId, with a Type, Label, allowed Values
 * and DefaultValue held as strings. Its value reaches datasets through
 * DashboardsDashboardsDatasetsParameters rows, each pairing this DashboardParameterId with one
 * dataset parameter; that collection starts empty.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DashboardsParameters
    {
        public int DashboardParameterId { get; set; }
        public string DefaultValue { get; set; }
        public string Values { get; set; }
        public int DashboardId { get; set; }
        public string Type { get; set; }
        public Dashboards Dashboard { get; set; }
        public string Name { get; set; }
        public bool EnableForObject { get; set; }
        public string Label { get; set; }
        public Guid Guid { get; set; }
        public virtual ICollection<DashboardsDashboardsDatasetsParameters> DashboardsDashboardsDatasetsParameters { get; set; } = new List<DashboardsDashboardsDatasetsParameters>();
    }
}
