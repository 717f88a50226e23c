/*
 * Declares the reads for data profiling: column profiles for a table or one column, value lists,
 * row count stats for a table or whole database, and configuration checks.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.DataProfiling;

namespace Brivitro.Data.Base.Interfaces.Select.DataProfiling
{
    public interface IDataProfilingCommands
    {
        List<ColumnProfiledDataObject> GetColumnsProfilingData(int tableId, DbTransaction transaction = null);

        ColumnProfiledDataObject GetOneColumnProfilingData(int tableId, int columnId, DbTransaction transaction = null);

        List<ColumnValuesDataObject> GetListOfValues(int tableId, int columnId, DbTransaction transaction = null);

        List<TableStatsRowCountDataObject> GetTableStatsData(int tableId, DbTransaction transaction = null);

        List<ColumnValuesDataObject> GetListOfValuesForTable(int tableId, DbTransaction transaction = null);

        List<TableStatsRowCountDataObject> GetTableStatsDataForDatabase(int databaseId, DbTransaction transaction = null);

        /// <summary>
        /// The only method here with no table or database id.
        /// </summary>
        ConfigurationKillerSwitchModel GetConfigurationKillerSwitchMode(DbTransaction transaction = null);

        /// <summary>
        /// Returns a nullable bool, so callers get three outcomes: true, false, or no value.
        /// </summary>
        bool? CheckIsConfigurationTableExist(DbTransaction transaction = null);
    }
}
