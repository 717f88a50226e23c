/*
 * Entity holding only a report id, with no metric fields.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class ReportsUsageMetrics
    {
        public int ReportId { get; set; }
    }
}
