/*
 * Declares write operations for profiling data. These update or clear parts of a column's
 * profiling record (values list, row data and value section), store column values, and maintain
 * table row-count statistics. Every member takes an optional DbTransaction.
 */
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Shared.Enums;
using Microsoft.Data.SqlClient;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.DataProfiling
{
    public interface IDataProfilingCommands
    {
        void UpdateProfilingData(ColumnProfiledDataObject column, DbTransaction transaction = null);

        void UpdateOnlyValuesListDataInProfilingData(ColumnProfiledDataObject column, DbTransaction transaction = null);

        void UpdateOnlyRowDataInProfilingData(ColumnProfiledDataObject column, DbTransaction transaction = null);

        void ClearOnlyRowDataInProfilingData(ColumnProfiledDataObject column, DbTransaction transaction = null);

        /// <summary>
        /// The column is given as an int id, not as the profiled data object that the update
        /// methods take.
        /// </summary>
        void DeleteValuesList(int column, DbTransaction transaction = null);

        /// <summary>
        /// Unlike the other members, this one takes a ready-built SqlCommand from
        /// Microsoft.Data.SqlClient, which ties callers to that provider.
        /// InsertColumnValuesCmdToFileRepo takes a data object instead.
        /// </summary>
        void InsertColumnValuesCmd(SqlCommand sqlCommand, DbTransaction transaction = null);

        void DeleteRowCountsTableStats(int tableId, DbTransaction transaction = null);

        void InsertTablesStatsRow(TableStatsRowCountDataObject tsr, DbTransaction transaction = null);

        void UpdateTableRowsStats(TableStatsRowCountDataObject tableStatsRowCountDataObject, DbTransaction transaction = null);

        void ClearTableRowsStats(int tableId, DbTransaction transaction = null);

        void UpdateOnlyValueSectionDataInProfilingData(ColumnProfiledDataObject column, DbTransaction transaction = null);
        void ClearOnlyValueSectionInProfilingData(ColumnProfiledDataObject column, DbTransaction transaction = null);

        void InsertColumnValuesCmdToFileRepo(ColumnValuesDataObject columnValue, DbTransaction transaction = null);
    }
}
