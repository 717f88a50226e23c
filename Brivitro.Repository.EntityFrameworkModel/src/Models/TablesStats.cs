/*
 * A row-count snapshot for one table, with the source of the figures and when they were taken.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class TablesStats
    {
        public int TableId { get; set; }
        /// <summary>
        /// RowCount is an int and StatsRowCountFiltered is a long; both are nullable for a missing
        /// figure.
        /// </summary>
        public int? RowCount { get; set; }
        public long? StatsRowCountFiltered { get; set; }
        public string StatsSource { get; set; }
        public DateTime StatsDatetime { get; set; }
    }
}
