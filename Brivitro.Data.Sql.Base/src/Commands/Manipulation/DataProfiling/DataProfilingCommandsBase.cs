/*
 * Saves column and table profiling results by binding fields of profiling data objects as named
 * parameters on commands and running them as non-query statements. Every method except
 * InsertColumnValuesCmd follows one pattern: GetCommand receives the current method's reflection
 * info and the optional transaction, the chained AddParameter calls attach values, and
 * ExecuteNonQueryManaged runs the command. Each method that writes audit columns takes the user
 * from LoginStrategy.GetUserName() at call time, not from the caller. InsertColumnValuesCmd
 * instead runs a SqlCommand built by the caller, on a new SqlConnection created from
 * ConnectionString.
 */
using System;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Manipulation.DataProfiling;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.DataProfiling;
using Microsoft.Data.SqlClient;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.DataProfiling
{
    /// <summary>
    /// ConnectionType must be a DbConnection with a public parameterless constructor, and it is
    /// passed straight through to CommandsBase; nothing in this class uses it directly.
    /// </summary>
    public class DataProfilingCommandsBase<ConnectionType> : Commands.Common.CommandsBase<ConnectionType>,
        IDataProfilingCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// The fixed section name Manipulation.DataProfiling goes to the base together with the
        /// configuration, while connectionString is kept for InsertColumnValuesCmd, the only method
        /// here that builds its own connection.
        /// </summary>
        public DataProfilingCommandsBase(ConfigurationDataBase configurationData, string connectionString) :
            base(configurationData, "Manipulation.DataProfiling")
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// Settable after construction, so a new value affects only InsertColumnValuesCmd calls
        /// made after the change.
        /// </summary>
        public string ConnectionString { get; set; }
        
        public void DeleteValuesList(int columnId, DbTransaction transaction = null)
        {
            // GetCommand is handed this method's own MethodBase, so renaming the method changes
            // the identity the base receives; the same holds for every method below that calls
            // GetCommand.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("columnId", columnId)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Writes every profiling statistic of the column in one command, keyed by ColumnId,
        /// including the refresh_at_import flag; the narrower update and clear methods below each
        /// bind a subset of these same fields.
        /// </summary>
        public void UpdateProfilingData(ColumnProfiledDataObject column, DbTransaction transaction = null)
        {
            // ValuesListMode and ValuesListRowsCount are also written by
            // UpdateOnlyValuesListDataInProfilingData, so whichever of the two methods runs later
            // decides the stored values.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("profiling_date", column.ProfilingDate)
                .AddParameter("profiling_data_type", column.ProfilingDataType)
                .AddParameter("row_count", column.RowCount)
                .AddParameter("values_null_row_count", column.ValuesNullRowCount)
                .AddParameter("values_empty_row_count", column.ValuesEmptyRowCount)
                .AddParameter("values_distinct_row_count", column.ValuesDistinctRowCount)
                .AddParameter("values_nondistinct_row_count", column.ValuesNondistinctRowCount)
                .AddParameter("values_default_row_count", column.ValuesDefaultRowCount)
                .AddParameter("values_unique_values", column.ValuesUniqueValues)
                .AddParameter("values_list_mode", column.ValuesListMode)
                .AddParameter("values_list_rows_count", column.ValuesListRowsCount)
                .AddParameter("value_min", column.ValueMin)
                .AddParameter("value_max", column.ValueMax)
                .AddParameter("value_avg", column.ValueAvg)
                .AddParameter("value_stddev", column.ValueStddev)
                .AddParameter("value_var", column.ValueVar)
                .AddParameter("value_min_string", column.ValueMinString)
                .AddParameter("value_max_string", column.ValueMaxString)
                .AddParameter("value_min_date", column.ValueMinDate)
                .AddParameter("value_max_date", column.ValueMaxDate)
                .AddParameter("string_length_min", column.StringLengthMin)
                .AddParameter("string_length_max", column.StringLengthMax)
                .AddParameter("string_length_avg", column.StringLengthAvg)
                .AddParameter("string_length_stddev", column.StringLengthStddev)
                .AddParameter("string_length_var", column.StringLengthVar)
                .AddParameter("refresh_at_import", column.RefreshAtImport)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("columnId", column.ColumnId)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Binds only the values-list mode and row count plus the audit user, leaving all other
        /// statistics of the column as they are.
        /// </summary>
        public void UpdateOnlyValuesListDataInProfilingData(ColumnProfiledDataObject column,
            DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("values_list_mode", column.ValuesListMode)
                .AddParameter("values_list_rows_count", column.ValuesListRowsCount)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("columnId", column.ColumnId)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Binds the profiling date, data type and row-level counts. Parameter naming styles differ
        /// between methods, so each name here must match this method's own command and cannot be
        /// copied blindly from UpdateProfilingData.
        /// </summary>
        public void UpdateOnlyRowDataInProfilingData(ColumnProfiledDataObject column, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("profiling_date", column.ProfilingDate)
                .AddParameter("profilingDataType", column.ProfilingDataType)
                .AddParameter("row_count", column.RowCount)
                .AddParameter("values_null_row_count", column.ValuesNullRowCount)
                .AddParameter("values_empty_row_count", column.ValuesEmptyRowCount)
                .AddParameter("values_distinct_row_count", column.ValuesDistinctRowCount)
                .AddParameter("values_nondistinct_row_count", column.ValuesNondistinctRowCount)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("columnId", column.ColumnId)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Binds the value statistics (minimum, maximum, average, deviation and variance for
        /// numbers, plus string, date and string-length figures) together with the date, type, row
        /// count and values-list fields, all under camelCase parameter names.
        /// </summary>
        public void UpdateOnlyValueSectionDataInProfilingData(ColumnProfiledDataObject column,
            DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("profilingDate", column.ProfilingDate)
                .AddParameter("profilingDataType", column.ProfilingDataType)
                .AddParameter("rowCount", column.RowCount)
                .AddParameter("valuesListMode", column.ValuesListMode)
                .AddParameter("valuesListRowsCount", column.ValuesListRowsCount)
                .AddParameter("valuesUniqueValues", column.ValuesUniqueValues)
                .AddParameter("valueMin", column.ValueMin)
                .AddParameter("valueMax", column.ValueMax)
                .AddParameter("valueAvg", column.ValueAvg)
                .AddParameter("valueStddev", column.ValueStddev)
                .AddParameter("valueVar", column.ValueVar)
                .AddParameter("valueMinString", column.ValueMinString)
                .AddParameter("valueMaxString", column.ValueMaxString)
                .AddParameter("valueMinDate", column.ValueMinDate)
                .AddParameter("valueMaxDate", column.ValueMaxDate)
                .AddParameter("stringLengthMin", column.StringLengthMin)
                .AddParameter("stringLengthMax", column.StringLengthMax)
                .AddParameter("stringLengthAvg", column.StringLengthAvg)
                .AddParameter("stringLengthStddev", column.StringLengthStddev)
                .AddParameter("stringLengthVar", column.StringLengthVar)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("columnId", column.ColumnId)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Clearing uses the values the column already carries: nothing here resets them, so a
        /// caller wanting an empty value section must set those properties on column before
        /// calling.
        /// </summary>
        public void ClearOnlyValueSectionInProfilingData(ColumnProfiledDataObject column,
            DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("valuesListMode", column.ValuesListMode)
                .AddParameter("valuesListRowsCount", column.ValuesListRowsCount)
                .AddParameter("valuesUniqueValues", column.ValuesUniqueValues)
                .AddParameter("valueMin", column.ValueMin)
                .AddParameter("valueMax", column.ValueMax)
                .AddParameter("valueAvg", column.ValueAvg)
                .AddParameter("valueStddev", column.ValueStddev)
                .AddParameter("valueVar", column.ValueVar)
                .AddParameter("valueMinString", column.ValueMinString)
                .AddParameter("valueMaxString", column.ValueMaxString)
                .AddParameter("valueMinDate", column.ValueMinDate)
                .AddParameter("valueMaxDate", column.ValueMaxDate)
                .AddParameter("stringLengthMin", column.StringLengthMin)
                .AddParameter("stringLengthMax", column.StringLengthMax)
                .AddParameter("stringLengthAvg", column.StringLengthAvg)
                .AddParameter("stringLengthStddev", column.StringLengthStddev)
                .AddParameter("stringLengthVar", column.StringLengthVar)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("columnId", column.ColumnId)
                .ExecuteNonQueryManaged();
        }
        
        /// <summary>
        /// Needs only the table id and binds no audit user, unlike ClearTableRowsStats, which
        /// passes modified_by as well.
        /// </summary>
        public void DeleteRowCountsTableStats(int tableId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("tableId", tableId)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Inserts one row-count stats row with both created_by and modified_by set to the current
        /// user name, while the creation and modification dates come from the data object.
        /// </summary>
        public void InsertTablesStatsRow(TableStatsRowCountDataObject tableStatsRowCountDataObject,
            DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("tableId", tableStatsRowCountDataObject.TableId)
                .AddParameter("statsSource", tableStatsRowCountDataObject.StatsSource)
                .AddParameter("rowCount", tableStatsRowCountDataObject.RowCount)
                .AddParameter("creationDate", tableStatsRowCountDataObject.CreationDate)
                .AddParameter("lastModificationDate", tableStatsRowCountDataObject.LastModificationDate)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Keyed by TableId; only the row count and stats source are taken from the object, and its
        /// creation and modification dates are not used.
        /// </summary>
        public void UpdateTableRowsStats(TableStatsRowCountDataObject tableStatsRowCountDataObject,
            DbTransaction transaction = null)
        {
            // The stats timestamp is the local clock time at the moment of the call, not a date
            // carried by the data object as in InsertTablesStatsRow.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("tableId", tableStatsRowCountDataObject.TableId)
                .AddParameter("statsDatetime", DateTime.Now)
                .AddParameter("statsRowCount", tableStatsRowCountDataObject.RowCount)
                .AddParameter("statsSource", tableStatsRowCountDataObject.StatsSource)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }
        
        /// <summary>
        /// Passes only the table id and the user, so what the stats are reset to is decided by the
        /// command and not by values supplied here.
        /// </summary>
        public void ClearTableRowsStats(int tableId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("tableId", tableId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Runs a command the caller has fully built, parameters included; only its Connection
        /// property is replaced before execution.
        /// </summary>
        public void InsertColumnValuesCmd(SqlCommand sqlCommand, DbTransaction transaction = null)
        {
            // The connection is disposed when the using block ends while sqlCommand still
            // references it, so running the same command again needs a fresh connection assigned
            // first.
            using (var connection = new SqlConnection(ConnectionString))
            {
                sqlCommand.Connection = connection;
                sqlCommand.ExecuteNonQueryManaged();
            }
        }

        /// <summary>
        /// Binds the row counts as the column holds them, without date or data type, so the caller
        /// supplies the cleared values itself.
        /// </summary>
        public void ClearOnlyRowDataInProfilingData(ColumnProfiledDataObject column, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("row_count", column.RowCount)
                .AddParameter("values_null_row_count", column.ValuesNullRowCount)
                .AddParameter("values_empty_row_count", column.ValuesEmptyRowCount)
                .AddParameter("values_distinct_row_count", column.ValuesDistinctRowCount)
                .AddParameter("values_nondistinct_row_count", column.ValuesNondistinctRowCount)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("columnId", column.ColumnId)
                .ExecuteNonQueryManaged();
        }
        
        /// <summary>
        /// Stores one value entry for a column through a command from GetCommand, rather than a
        /// caller-built SqlCommand as in InsertColumnValuesCmd; dates come from the object and both
        /// audit users are the current login.
        /// </summary>
        public void InsertColumnValuesCmdToFileRepo(ColumnValuesDataObject columnValue, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("columnIdVar", columnValue.ColumnId)
                .AddParameter("valueVar", columnValue.Value)
                .AddParameter("typeVar", columnValue.Type)
                .AddParameter("rowCountVar", columnValue.RowCount)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("creationDate", columnValue.CreationDate)
                .AddParameter("lastModificationDate", columnValue.LastModificationDate)
                .ExecuteNonQueryManaged();
        }
    }
}
