/*
 * Writes data-lineage process records: inserting them, renaming them or rewriting their script,
 * and deleting them by id, by processor or through their flows. A further command is keyed only by
 * a database id. Each method gets a command from GetCommand, passing its own reflected method and
 * the optional caller transaction, then binds named parameters and executes the command.
 * InsertProcess runs inside RunTransactionally, so the insert and the GetIdentity read for
 * DataProcesses share a transaction and the new id comes back. DeleteProcesses wraps the ids as
 * ObjectId values and passes them, with the private ObjectId overload of DeleteProcess, to
 * RunTransactionally.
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
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.DataLineage
{
    public class DataProcessesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IDataProcessesCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Passes the base the same group string as the flows commands.
        /// </summary>
        public DataProcessesCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Manipulation.DataLineage")
        {

        }

        public void UpdateProcess(int processId, string name, string script, DbTransaction transaction = null)
        {
            // Rewrites both name and script; UpdateProcessName below binds only the name and
            // leaves the script as it was.
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("process_id", processId)
                .AddParameter("name", name)
                .AddParameter("script", script)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
        }

        public void UpdateProcessName(int processId, string name, DbTransaction transaction = null)
        {
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("process_id", processId)
                .AddParameter("name", name)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
        }

        public int? InsertProcess(string processName, SharedObjectTypeEnum.ObjectType processorType, int processorId, UserTypeEnum.UserType source, bool isProjectFile, string script = null, DbTransaction transaction = null)
        {
            // Taken before the lambda, because GetCurrentMethod called inside it would name the
            // lambda rather than InsertProcess.
            var method = MethodInfo.GetCurrentMethod();

            return RunTransactionally<int?>((internalTransaction) =>
            {
                // script defaults to null and is bound as given. Enum values go through
                // TypeToString, and both user fields get the current user name.
                GetCommand(method, internalTransaction)
                .AddParameter("name", processName)
                .AddParameter("processor_type", SharedObjectTypeEnum.TypeToString(processorType))
                .AddParameter("processor_id", processorId)
                .AddParameter("source", UserTypeEnum.TypeToString(source))
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("script", script)
                .ExecuteNonQueryManaged();

                // Read on the same internalTransaction as the insert, and the int? result is
                // returned to the caller unchanged.
                return GetIdentity(internalTransaction, DataProcesses.ObjectName, isProjectFile);
            }, transaction);
        }

        public void DeleteProcesses(int[] ids, DbTransaction transaction = null)
        {
            // For example, [2, 5] becomes two ObjectId values with BaseId 2 and 5.
            var objectIds = ids.Select(o => new ObjectId()
            { 
                BaseId = o
            }).ToArray();
            // With ObjectId as the element type, the method group resolves to the private
            // DeleteProcess overload, so outside callers reach that overload only through this
            // batch path.
            RunTransactionally<ObjectId>(DeleteProcess, objectIds, transaction);
        }

        public void DeleteProcess(int processInt, DbTransaction transaction = null)
        {
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("process_id", processInt)
            .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Binds BaseId as process_id. GetCommand is given this overload's method, not the public
        /// int overload's.
        /// </summary>
        private void DeleteProcess(ObjectId processInt, DbTransaction transaction = null)
        {
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("process_id", processInt.BaseId)
            .ExecuteNonQueryManaged();
        }

        public void DeleteProcessFlows(DataProcessObject processObject, DbTransaction transaction = null)
        {
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("process_id", processObject.ProcessId)
            .ExecuteNonQueryManaged();
        }

        public void DeleteProcessorProcesses(int processorId, string processorType, DbTransaction transaction = null)
        {
            // processor_type is a raw string here, whereas InsertProcess stores TypeToString of
            // the enum, so callers pass that text form to reach the rows it inserted.
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("processor_id", processorId)
                .AddParameter("processor_type", processorType)
                .ExecuteNonQueryManaged();
        }

        public void CreateAutomaticViewsDataLineage(int databaseId, DbTransaction transaction = null)
        {
            // Binds only database_id and returns nothing, so callers get back no count or id from
            // it.
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteNonQueryManaged();
        }

           
    }
}
