/*
 * Row-count and usage statistics for one table, with a total count, a count under an optional
 * where filter, and query and update activity. The constructor builds a fresh record from a source
 * enum, converting it to its stored string. Initialize loads a full record from a reader row by
 * column name, including the usage fields that the constructor leaves null.
 */
using System;
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.DataProfiling
{
    public class TableStatsRowCountDataObject : IInitializable
    {
        public TableStatsRowCountDataObject()
        {
        }

        /// <summary>
        /// Converting the enum here means StatsSource always holds the string form, the same form
        /// Initialize reads. TablesStatId stays 0.
        /// </summary>
        public TableStatsRowCountDataObject(int tableId, ObjectStatsSourceEnum.ObjectStatsSource statsSource, long? rowCountTotal, long? rowCountFiltered, string statsWhereFilter)
        {
            this.TableId = tableId;
            this.StatsSource = ObjectStatsSourceEnum.ValueToString(statsSource);
            this.RowCount = rowCountTotal;
            this.RowCountFiltered = rowCountFiltered;
            // These are two separate local-time reads, so the two stamps can differ by a few
            // ticks.
            this.CreationDate = DateTime.Now;
            this.LastModificationDate = DateTime.Now;
            this.StatsWhereFilter = statsWhereFilter;
        }

        public int TablesStatId { get; set; }
        public int TableId { get; set; }
        public string StatsSource { get; set; }
        public long? RowCount { get; set; }
        public long? RowCountFiltered { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string StatsWhereFilter { get; set; }
        public DateTime? LastQueryDatetime { get; set; }
        public int? NumberOfUserQueries { get; set; }
        public DateTime? LastUserUpdate { get; set; }
        public int? NumberOfUserUpdates { get; set; }
        public DateTime? LastLoadTime { get; set; }
        public DateTime? StatsDatetime { get; set; }

        public void Initialize(DbDataReader data)
        {
            // The column is "table_stat_id", singular, while the property is TablesStatId.
            TablesStatId = data.Field<int>("table_stat_id");
            TableId = data.Field<int>("table_id");
            StatsSource = data.Field<string>("stats_source");
            RowCount = data.Field<long?>("row_count");
            // The filtered count comes from "stats_row_count_filtered", not from a column named
            // after the property.
            RowCountFiltered = data.Field<long?>("stats_row_count_filtered");
            // Both dates are read as non-nullable DateTime, unlike the optional usage timestamps
            // below.
            CreationDate = data.Field<DateTime>("creation_date");
            LastModificationDate = data.Field<DateTime>("last_modification_date");
            StatsWhereFilter = data.Field<string>("stats_where_filter");
            LastQueryDatetime = data.Field<DateTime?>("last_query_datetime");
            NumberOfUserQueries = data.Field<int?>("number_of_user_queries");
            LastUserUpdate = data.Field<DateTime?>("last_user_update");
            NumberOfUserUpdates = data.Field<int?>("number_of_user_updates");
            LastLoadTime = data.Field<DateTime?>("last_load_time");
            StatsDatetime = data.Field<DateTime?>("stats_datetime");
        }
    }
}
