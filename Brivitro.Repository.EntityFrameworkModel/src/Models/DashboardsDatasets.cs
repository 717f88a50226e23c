/*
 * A named dataset that declares its own parameters and the visualizations built on it, with
 * RefreshedAt giving the last refresh time. Both collections start empty and are filled by
 * children whose DatasetId or DashboardDatasetId points here.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DashboardsDatasets
    {
        public int DashboardDatasetId { get; set; }
        public string Name { get; set; }
        public DateTime RefreshedAt { get; set; }
        public virtual ICollection<DashboardsDatasetsParameters> DashboardsDatasetsParameters { get; set; } = new List<DashboardsDatasetsParameters>();
        public virtual ICollection<DashboardsDatasetsVisualizations> DashboardsDatasetsVisualizations { get; set; } = new List<DashboardsDatasetsVisualizations>();
    }
}
