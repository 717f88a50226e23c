using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DashboardsDatasets
    {
        public int DashboardDatasetId { get; set; }
        public string Name { get; set; }
        public string RefreshedAt { get; set; }
        public string DashboardsDatasetsParameters { get; set; }
    }
}
