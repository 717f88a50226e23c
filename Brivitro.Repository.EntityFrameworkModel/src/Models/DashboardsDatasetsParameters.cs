/*
 * One input parameter of a dataset, tied to its DashboardsDatasets parent by DatasetId. Values and
 * DefaultValue are plain strings, so allowed values and defaults are held as text whatever Type
 * says. Links to dashboard parameters go through DashboardsDashboardsDatasetsParameters rows,
 * which start as an empty collection.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DashboardsDatasetsParameters
    {
        public int DashboardDatasetParameterId { get; set; }
        public Guid Guid { get; set; }
        public int DatasetId { get; set; }
        public DashboardsDatasets Dataset { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
        public string Type { get; set; }
        public string Values { get; set; }
        public string DefaultValue { get; set; }
        public virtual ICollection<DashboardsDashboardsDatasetsParameters> DashboardsDashboardsDatasetsParameters { get; set; } = new List<DashboardsDashboardsDatasetsParameters>();
    }
}
