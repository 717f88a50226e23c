/*
 * Places one visualization on one tab: DashboardDatasetVisualizationId and DashboardTabId are its
 * two foreign keys, OrdinalPosition orders it among the tab's widgets, and ColumnCount with
 * RowCount give its span.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DashboardsWidgets
    {
        public int DashboardWidgetId { get; set; }
        public int DashboardDatasetVisualizationId { get; set; }
        public DashboardsDatasetsVisualizations DashboardDatasetVisualization { get; set; }
        public int DashboardTabId { get; set; }
        public DashboardsTabs DashboardTab { get; set; }
        public int OrdinalPosition { get; set; }
        public int ColumnCount { get; set; }
        public int RowCount { get; set; }
    }
}
