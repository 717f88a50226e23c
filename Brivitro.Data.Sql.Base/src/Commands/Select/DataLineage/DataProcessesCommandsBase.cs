/*
 * Reads data processes and per-column lineage results for the IDataProcessesCommands contract,
 * under the same base group name "Select.DataLineage" as the flow commands. Each method passes its
 * own reflection info and the optional transaction to GetCommand, binds its ids and runs the
 * command. It returns either a list or a single DataProcessObject.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Select.DataLineage;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.DataLineage;

namespace Brivitro.Data.Sql.Base.Commands.Select.DataLineage
{
    public class DataProcessesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IDataProcessesCommands
        where ConnectionType : DbConnection, new()
    {
        public DataProcessesCommandsBase(ConfigurationDataBase configurationData, string connectionString) 
            : base(configurationData, "Select.DataLineage")
        {
        }

        public List<DataProcessObject> GetProcessesByProcessorId(int processorId, string processorType, DbTransaction transaction = null)
        {
            // Lists the processes for one processor, identified by an id plus a type string bound
            // unchanged.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("processor_id", processorId)
                .AddParameter("processor_type", processorType)
                .ExecuteForObjects<DataProcessObject>();
        }

        public DataProcessObject GetProcessById(int processId, DbTransaction transaction = null)
        {
            // Uses ExecuteForObject, so a single DataProcessObject comes back rather than a list.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("process_id", processId)
                .ExecuteForObject<DataProcessObject>();
        }

        /// <summary>
        /// Gets column data lineage results for table
        /// </summary>
        /// <param name="tableId">Table object ID</param>
        /// <returns>List with all results</returns>
        public List<ColumnDataLineageResult> GetColumnDataLineageResultsForTable(int tableId, DbTransaction transaction = null)
        {
            // The table id is bound under the generic object_id name, not a table-specific one.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", tableId)
                .ExecuteForObjects<ColumnDataLineageResult>();
        }
    }
}
