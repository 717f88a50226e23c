/*
 * A visualization built from one dataset, referenced by DashboardDatasetId, and placed on tabs
 * through DashboardsWidgets. Each widget points back by DashboardDatasetVisualizationId, so one
 * visualization can appear in several widgets.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DashboardsDatasetsVisualizations
    {
        public string Type { get; set; }
        public int DashboardDatasetVisualizationId { get; set; }
        public string Name { get; set; }
        public int DashboardDatasetVisualizationTypeId { get; set; }
        public int DashboardDatasetId { get; set; }
        public DashboardsDatasets DashboardDataset { get; set; }
        public virtual ICollection<DashboardsWidgets> DashboardsWidgets { get; set; } = new List<DashboardsWidgets>();
    }
}
