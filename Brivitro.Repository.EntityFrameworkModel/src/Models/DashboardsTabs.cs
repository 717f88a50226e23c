/*
 * One tab of a dashboard, ordered among its sibling tabs by OrdinalPosition and laid out in
 * ColumnCount columns. Its widgets point back by DashboardTabId, and each widget's own ColumnCount
 * and RowCount give its size.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DashboardsTabs
    {
        public int DashboardTabId { get; set; }
        public int DashboardId { get; set; }
        public Dashboards Dashboard { get; set; }
        public string Title { get; set; }
        public int ColumnCount { get; set; }
        public int OrdinalPosition { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastModificationDate { get; set; }
        public virtual ICollection<DashboardsWidgets> DashboardsWidgets { get; set; } = new List<DashboardsWidgets>();
    }
}
