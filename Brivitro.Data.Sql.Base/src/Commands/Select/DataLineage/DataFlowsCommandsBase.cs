/*
 * Reads data lineage flows, flow counts, existence flags and column lists from the database for
 * the IDataFlowsCommands contract. Every method follows the same path. It hands its own reflection
 * info and the optional transaction to GetCommand from the base class, chains named parameters
 * onto the returned command, and runs it with one of the shared execute helpers. Flow and column
 * lists are materialized as model objects, counts come back as scalars, and yes/no checks are read
 * from a single named boolean column.
 */
using Brivitro.Data.Base.Interfaces.Select.DataLineage;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Data.Sql.Base.Commands.Select.DataLineage
{
    public class DataFlowsCommandsBase<ConnectionType> : Common.CommandsBase<ConnectionType>,
        IDataFlowsCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Hands the base the group name "Select.DataLineage", the same group
        /// DataProcessesCommandsBase uses.
        /// </summary>
        public DataFlowsCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Select.DataLineage")
        {
        }

        public List<DataFlowObject> GetFlowsByProcessId(int processId, int? currentObjectDatabaseId, DbTransaction transaction = null)
        {
            // The nullable database id is bound as given, so a null currentObjectDatabaseId is
            // still added as a parameter rather than skipped.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("process_id", processId)
                .AddParameter("curent_object_database_id", currentObjectDatabaseId)
                .ExecuteForObjects<DataFlowObject>();
        }

        public List<DataFlowObject> GetFlowsRelatedToObject(int objectId, string objectType, string direction, int? currentObjectDatabaseId, DbTransaction transaction = null)
        {
            // objectType and direction are plain strings passed through unchanged, unlike
            // CheckIfFlowExists, which takes an ObjectType enum and converts it with TypeToString.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .AddParameter("object_type", objectType)
                .AddParameter("direction", direction)
                .AddParameter("curent_object_database_id", currentObjectDatabaseId)
                .ExecuteForObjects<DataFlowObject>();
        }

        public List<DataFlowObject> GetFlowsByProcessor(int processorId, string processorObjectType, int? currentObjectDatabaseId, 
            DbTransaction transaction = null)
        {
            // Same shape as GetFlowsRelatedToObject, but filtered by processor id and type and
            // with no direction.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("processor_id", processorId)
                .AddParameter("processor_type", processorObjectType)
                .AddParameter("curent_object_database_id", currentObjectDatabaseId)
                .ExecuteForObjects<DataFlowObject>();
        }

        public int? GetProcessFlowsNumber(int processId, string direction, DbTransaction transaction = null)
        {
            // Returns one scalar for a process and direction instead of a list of flows.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("process_id", processId)
                .AddParameter("direction", direction)
                .ExecuteScalarManaged<int?>().Value;
        }

        public int? CountFlowsForObject(int processorId, string processorObjectType, DbTransaction transaction = null)
        {
            // Unlike GetProcessFlowsNumber, the scalar is read as int and widened to the int?
            // return type.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("processor_id", processorId)
                .AddParameter("processor_type", processorObjectType)
                .ExecuteScalarManaged<int>();
        }

        public bool CheckIfFlowExists(int processId, string direction, ObjectType objectType, int objectId, DbTransaction transaction = null)
        {
            // TypeToString, imported statically from SharedObjectTypeEnum, turns the enum into its
            // string form before binding, and the answer is taken from the flow_exists column of
            // the result.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("process_id", processId)
                .AddParameter("direction", direction)
                .AddParameter("object_type",TypeToString(objectType))
                .AddParameter("object_id", objectId)
                .ExecuteForBoolean("flow_exists");
        }

        public List<DataLineageDropdownColumnObject> GetColumnsFromColumnsTableByObjectId(int objectId, DbTransaction transaction = null)
        {
            // Binds only object_id. The parameters-table variant below returns the same
            // DataLineageDropdownColumnObject shape.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .ExecuteForObjects<DataLineageDropdownColumnObject>();
        }

        public List<DataLineageDropdownColumnObject> GetColumnsFromParametersTableByObjectId(int objectId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .ExecuteForObjects<DataLineageDropdownColumnObject>();
        }

        public List<DataColumnsFlowObject> GetDataColumnsFlows(List<int> processesIDs, DbTransaction transaction = null)
        {
			// The ids go in as one comma-separated value under IDS, not one parameter per id. For
			// example, [3, 7, 9] becomes "3,7,9", and an empty list becomes an empty string. A
			// null list makes string.Join throw ArgumentNullException before the command is
			// executed.
			return GetCommand(MethodBase.GetCurrentMethod(), transaction)
				.AddCustomParameter("IDS", string.Join(",", processesIDs))
				.ExecuteForObjects<DataColumnsFlowObject>();
		}

        public bool CheckIfFlowsAreAssignedInColumns(List<int> dataFlowsIDs, DbTransaction transaction = null)
        {
            // Joins the flow ids the same way as GetDataColumnsFlows and reads the answer from the
            // are_in_columns column.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("IDS", string.Join(",", dataFlowsIDs))
                .ExecuteForBoolean("are_in_columns");
        }
	}
}
