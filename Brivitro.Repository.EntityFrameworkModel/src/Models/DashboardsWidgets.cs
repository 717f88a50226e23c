using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DashboardsWidgets
    {
        public int DashboardWidgetId { get; set; }
        public int DashboardDatasetVisualizationId { get; set; }
        public DashboardsDatasetsVisualizations DashboardDatasetVisualization { get; set; }
    }
}
