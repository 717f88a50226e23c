/*
 * Per-table size and row count with the table's group. Space is in megabytes as a decimal, and
 * rows are a long.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Statistics
{
    public class KeywordStatistics
    {
        public decimal TotalSpaceMb { get; set; }
        public string TableName { get; set; }
        public string TableGroup { get; set; }
        public long Rows { get; set; }
    }
}
