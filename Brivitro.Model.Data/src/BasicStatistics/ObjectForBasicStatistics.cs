/*
 * Statistics record for one table, filled from a database reader row. It holds the row count, the
 * optional filtered count with its where-filter text, when and from which source the statistics
 * came, and the creation and modification audit fields. The parameterless constructor leaves
 * everything at default values for callers that assign properties directly.
 */
using System;
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.BasicStatistics
{
    public class ObjectForBasicStatistics : IInitializable
    {
        public int TableId { get; set; }

        public string StatSource { get; set; }

        public long RowCount { get; set; }

        public long? StatsRowCountFiltered { get; set; }

        public DateTime? StatsDatetime { get; set; }

        public int? SourceId { get; set; }

        public DateTime CreationDate { get; set; }

        public string CreatedBy { get; set; }

        public DateTime LastModificationDate { get; set; }

        public string ModifiedBy { get; set; }

        public string StatsWhereFilter { get; set; }

        /// <summary>
        /// Initialize does not read these usage fields or the ones below, so they stay null unless
        /// they are assigned from outside.
        /// </summary>
        public DateTime? LastQueryDateTime { get; set; }
        public int? NumberOfUserQueries { get; set; }

        public DateTime? LastUserUpdate { get; set; }

        public int? NumberOfUserUpdates { get; set; }

        public DateTime? LastLoadTime { get; set; }

        public ObjectForBasicStatistics()
        {

        }

        /// <summary>
        /// Fills the instance straight from the current reader row, so the reader must already be
        /// positioned on a row.
        /// </summary>
        public ObjectForBasicStatistics(DbDataReader dataRow)
        {
            Initialize(dataRow);
        }

        public void Initialize(DbDataReader dataRow)
        {
            TableId = dataRow.Field<int>("table_id");
            StatSource = dataRow.Field<string>("stats_source");
            RowCount = dataRow.Field<long>("row_count");
            StatsRowCountFiltered = dataRow.Field<long?>("stats_row_count_filtered");
            StatsDatetime = dataRow.Field<DateTime?>("stats_datetime");
            SourceId = dataRow.Field<int?>("source_id");
            CreationDate = dataRow.Field<DateTime>("creation_date");
            CreatedBy = dataRow.Field<string>("created_by");
            LastModificationDate = dataRow.Field<DateTime>("last_modification_date");
            ModifiedBy = dataRow.Field<string>("modified_by");
            StatsWhereFilter = dataRow.Field<string>("stats_where_filter");
        }
    }
}
