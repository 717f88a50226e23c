/*
 * A join row that binds one dashboard parameter to one dataset parameter, so a dashboard parameter
 * can feed several datasets and a dataset parameter can be fed from several dashboards.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DashboardsDashboardsDatasetsParameters
    {
        public int DashboardDashboardDatasetParameterId { get; set; }
        public int DashboardParameterId { get; set; }
        public DashboardsParameters DashboardParameter { get; set; }
        public int DatasetParameterId { get; set; }
        public DashboardsDatasetsParameters DatasetParameter { get; set; }
        public Guid Guid { get; set; }
    }
}
