/*
 * Holds one per-column counter row, mapping column_id to ColumnId and counter to
 * ValuesStatsCounter. Both are read as non-nullable integers, filled either by the reader
 * constructor or by a later Initialize call.
 */
using System.Data.Common;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Lookups;

public class LinkedColumnSyncStats: IInitializable
{
    public int ColumnId { get; set; }
    public int ValuesStatsCounter { get; set; }
    public LinkedColumnSyncStats()
    {
        
    }
    public LinkedColumnSyncStats(DbDataReader data)
    {
        Initialize(data);
    }

    public void Initialize(DbDataReader data)
    {
        ColumnId = data.Field<int>("column_id");
        ValuesStatsCounter = data.Field<int>("counter");
    }
}
