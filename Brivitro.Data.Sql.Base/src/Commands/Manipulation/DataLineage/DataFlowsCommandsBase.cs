/*
 * Writes data-lineage flow records through parameterized commands. There are two kinds: single
 * flows that link a process to an object, and column-level flows that pair an inflow column with
 * an outflow column. Each method gets a command from GetCommand, passing its own reflected method
 * and the caller's optional transaction, then binds named parameters and executes the command. The
 * two inserts run inside RunTransactionally, so the insert and the GetIdentity read share one
 * transaction and the new id can be returned. Batch deletion wraps the ids as ObjectId values and
 * hands them, with the ObjectId overload of DeleteFlow, to RunTransactionally.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.DataLineage;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper.Objects;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.DataLineage
{
    public class DataFlowsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IDataFlowsCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Hands the base the configuration and the fixed group string "Manipulation.DataLineage",
        /// the same string the processes commands pass.
        /// </summary>
        public DataFlowsCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Manipulation.DataLineage")
        {

        }

        public int? InsertFlow(int processId, string direction, SharedObjectTypeEnum.ObjectType objectType, int objectId, UserTypeEnum.UserType source, bool isProjectFile, DbTransaction transaction = null)
        {
            // Captured here, outside the lambda, because GetCurrentMethod called inside it would
            // report the lambda's own method rather than InsertFlow, and GetCommand would receive
            // the wrong method.
            var method = MethodInfo.GetCurrentMethod();
            return RunTransactionally<int?>((internalTransaction) =>
            {
                // Enum arguments are turned into text with TypeToString before binding. created_by
                // and modified_by both take the current user name, so a new row starts with the
                // same creator and modifier.
                GetCommand(method, internalTransaction)
                .AddParameter("process_id", processId)
                .AddParameter("direction", direction)
                .AddParameter("object_type", SharedObjectTypeEnum.TypeToString(objectType))
                .AddParameter("object_id", objectId)
                .AddParameter("source", UserTypeEnum.TypeToString(source))
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();

                // Runs on internalTransaction like the insert above, so the identity read for the
                // DataFlows object shares the insert's transaction. isProjectFile is passed
                // through unchanged, and the int? result may be null.
                return GetIdentity(internalTransaction, DataFlows.ObjectName, isProjectFile);
            }, transaction);
        }

        public void UpdateFlowDirection(int flowId, string direction, DbTransaction transaction = null)
        {
            // Besides the id, only direction and modified_by are bound, so the process, object and
            // creation fields are left as they were.
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("flow_id", flowId)
                .AddParameter("direction", direction)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
        }

        public void DeleteFlow(int flowId, DbTransaction transaction = null)
        {
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("flow_id", flowId)
            .ExecuteNonQueryManaged();
        }

        public void DeleteFlows(int[] ids, DbTransaction transaction = null)
        {
            // Each id becomes an ObjectId with only BaseId set; for example, [4, 9] gives two
            // ObjectId values with BaseId 4 and 9.
            var objectIds = ids.Select(o => new ObjectId()
            {
                BaseId = o
            }).ToArray();
            // Because the element type is ObjectId, the method group DeleteFlow resolves to the
            // ObjectId overload below rather than the int one. RunTransactionally receives every
            // wrapped id together with the caller's transaction.
            RunTransactionally<ObjectId>(DeleteFlow, objectIds, transaction);
        }

        public void DeleteProcessFlows(DataProcessObject processObject, DbTransaction transaction = null)
        {
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("process_id", processObject.ProcessId)
            .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Binds BaseId as flow_id. GetCommand is given this overload's method, not the int
        /// overload's, even though both bind the same parameter.
        /// </summary>
        public void DeleteFlow(ObjectId flowIdObject, DbTransaction transaction = null)
        {
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("flow_id", flowIdObject.BaseId)
            .ExecuteNonQueryManaged();
        }

        public void DeleteObjectRelatedFlows(int objectId, string objectType, DbTransaction transaction = null)
        {
            // object_type arrives as a raw string, whereas InsertFlow stores TypeToString of an
            // enum, so callers pass that same text form to reach rows InsertFlow wrote.
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .AddParameter("object_type", objectType)
                .ExecuteNonQueryManaged();
        }

        public int? InsertDataColumnFlow(int inflowId, int inflowColumnId, int outflowId, int outflowColumnId, bool isProjectFile, string source, DbTransaction transaction = null)
        {
            var method = MethodInfo.GetCurrentMethod();
            return RunTransactionally<int?>((internalTransaction) =>
            {
                // Same pattern as InsertFlow, with the insert and the GetIdentity read on
                // DataColumnsFlows sharing internalTransaction. source is bound as the given
                // string here, not converted from an enum.
                GetCommand(method, internalTransaction)
                .AddParameter("inflow_id", inflowId)
                .AddParameter("inflow_column_id", inflowColumnId)
                .AddParameter("outflow_id", outflowId)
                .AddParameter("outflow_column_id", outflowColumnId)
                .AddParameter("source", source)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();

                return GetIdentity(internalTransaction, DataColumnsFlows.ObjectName, isProjectFile);
            }, transaction);
        }

        public void UpdateDataColumnFlow(int dataColumnsFlowId, int inflowId, int inflowColumnId, int outflowId, int outflowColumnId, DbTransaction transaction = null)
        {
            // Rewrites all four inflow and outflow ids at once, so callers must supply current
            // values even for the ones that do not change.
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("data_columns_flow_id", dataColumnsFlowId)
                .AddParameter("inflow_id", inflowId)
                .AddParameter("inflow_column_id", inflowColumnId)
                .AddParameter("outflow_id", outflowId)
                .AddParameter("outflow_column_id", outflowColumnId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
        }

        public void DeleteEmptyDataColumnsFlowsRecords(DbTransaction transaction = null)
        {
            // No parameters are bound, so the command takes no filter from the caller.
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
            .ExecuteNonQueryManaged();
        }

        public void DeleteDataColumnsFlows(List<int> columnIDs, DbTransaction transaction = null)
        {
            // The ids are joined into one comma-separated value under the custom parameter IDS;
            // for example, [3, 7, 9] becomes "3,7,9".
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddCustomParameter("IDS", string.Join(",", columnIDs))
            .ExecuteNonQueryManaged();
        }

    }
}
