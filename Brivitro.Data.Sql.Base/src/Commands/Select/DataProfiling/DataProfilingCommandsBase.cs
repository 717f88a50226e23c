/*
 * Reads column profiling results, value lists, table row-count statistics and configuration state
 * for the IDataProfilingCommands contract, under the base group name "Select.DataProfiling". Each
 * method hands its reflection info and optional transaction to GetCommand and adds camel-case
 * parameters such as tableId, columnId or databaseId. It returns a list, one object, or a value
 * taken from one object. Two methods bind no parameters at all and read configuration state only.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Select.DataProfiling;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.DataProfiling;

namespace Brivitro.Data.Sql.Base.Commands.Select.DataProfiling
{
    public class DataProfilingCommandsBase<ConnectionType> : Common.CommandsBase<ConnectionType>, IDataProfilingCommands
        where ConnectionType : DbConnection, new()
    {
        public DataProfilingCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Select.DataProfiling")
        {
        }

        public List<ColumnProfiledDataObject> GetColumnsProfilingData(int tableId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("tableId", tableId)
                .ExecuteForObjects<ColumnProfiledDataObject>();
        }

        public ConfigurationKillerSwitchModel GetConfigurationKillerSwitchMode(DbTransaction transaction = null)
        {
            // Runs with no parameters and maps the single result to
            // ConfigurationKillerSwitchModel.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).ExecuteForObject<ConfigurationKillerSwitchModel>();
        }

        public List<ColumnValuesDataObject> GetListOfValues(int tableId, int columnId, DbTransaction transaction = null)
        {
            // Narrows the value list to one column of the table, while GetListOfValuesForTable
            // below binds only tableId.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("tableId", tableId)
                .AddParameter("columnId", columnId)
                .ExecuteForObjects<ColumnValuesDataObject>();
        }

        public List<ColumnValuesDataObject> GetListOfValuesForTable(int tableId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("tableId", tableId)
                .ExecuteForObjects<ColumnValuesDataObject>();
        }

        public ColumnProfiledDataObject GetOneColumnProfilingData(int tableId, int columnId, DbTransaction transaction = null)
        {
            // Single-column counterpart of GetColumnsProfilingData: it binds columnId as well and
            // returns one object instead of a list.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("tableId", tableId)
                .AddParameter("columnId", columnId)
                .ExecuteForObject<ColumnProfiledDataObject>();
        }

        public List<TableStatsRowCountDataObject> GetTableStatsData(int tableId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("tableId", tableId)
                .ExecuteForObjects<TableStatsRowCountDataObject>();
        }

        public List<TableStatsRowCountDataObject> GetTableStatsDataForDatabase(int databaseId, DbTransaction transaction = null)
        {
            // Same result type as GetTableStatsData, but keyed by databaseId instead of a single
            // table.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("databaseId", databaseId)
                .ExecuteForObjects<TableStatsRowCountDataObject>();
        }

        public bool? CheckIsConfigurationTableExist(DbTransaction transaction = null)
        {
            // The null-conditional operator gives three outcomes. It returns null whenever
            // ExecuteForObject yields no object; otherwise it returns the object's IsExist value,
            // which may be true or false.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).ExecuteForObject<ConfigurationExistDataObject>()?.IsExist;
        }
    }
}
