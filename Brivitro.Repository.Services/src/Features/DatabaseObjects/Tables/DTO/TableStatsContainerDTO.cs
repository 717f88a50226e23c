/*
 * Holds a table's current statistics and a separately filtered set of statistics, together with a
 * filter string and a creation date marked as UTC.
 */
using Brivitro.CommonModels.Attributes;
using Brivitro.CommonModels.Models.Features.Tables;
using System;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO
{
    public class TableStatsContainerDTO
    {
        public TableStatsDTO CurrentTableStats { get; set; }
        public TableStatsDTO CurrentFilteredTableStats { get; set; }

        [DateTimeUtc]
        public DateTime? CreationDate { get; set; }
        public string TableStatsFilter { get; set; }
    }
}
