/*
 * Records synchronization state for database objects by running named, parameterized non-query
 * commands, each bound to one C# method of this class. Two dispatchers, SetSynchronizationStatuses
 * and SynchronizeObjectDelete, test a type string against the table and procedure kinds and hand
 * off to a per-kind batch method. Each batch runs its steps inside RunTransactionally and passes
 * the single internalTransaction it receives to every step. Each step asks GetCommand for the
 * command tied to the running method, adds the object id, the server time, in the delete steps an
 * update number, and the current user name from LoginStrategy, then executes it.
 */
using Brivitro.Data.Base.Commands.Parameters.Types.Enums;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System;
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Synchronization.Objects;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Objects
{
    /// <summary>
    /// ConnectionType must be a DbConnection with a public parameterless constructor; GetCommand,
    /// RunTransactionally and LoginStrategy all come from CommandsBase.
    /// </summary>
    public class ObjectsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IObjectsCommands where ConnectionType : DbConnection, new()
    {
        #region [SET EXISTING] Set statuses for objects that still exist after a new update starts
        /// <summary>
        /// Routes by kind: a table type runs the five table-side status steps, a procedure type
        /// runs the two procedure-side ones, and any other string runs nothing.
        /// </summary>
        public int SetSynchronizationStatuses(int objectId, DateTime? serverTime, string objectType, int updateId, DbTransaction transaction = null)
        {
            // Table is tested first, so a string that IsDbObjectType accepted for both kinds would
            // only take the table path.
            if (DbObject.IsDbObjectType(objectType, DbObject.ObjectType.Table))
            {
                SetTableObjectSynchronizationStatuses(objectId, serverTime, updateId, transaction);
            }
            else if (DbObject.IsDbObjectType(objectType, DbObject.ObjectType.Procedure))
            {
                // updateId is not passed on here because the procedure-side status steps have no
                // update-number parameter.
                SetProcedureObjectSynchronizationStatuses(objectId, serverTime, transaction);
            }

            // The result is 0 on every path, including the no-match path, so a caller cannot tell
            // from it which branch ran.
            return 0;
        }

        public void SetTableObjectSynchronizationStatuses(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
        {
            // All five steps get internalTransaction from RunTransactionally rather than the
            // caller's transaction, so they run under whatever transaction that helper hands out;
            // a step added outside the lambda would not share it.
            RunTransactionally((internalTransaction) =>
                {
                    // The table row is updated before its columns, triggers, relations and unique
                    // constraints; keep any reordered or new step inside this lambda.
                    SetTableSynchronizationStatus(objectId, serverTime, internalTransaction);
                    SetColumnsSynchronizationStatus(objectId, serverTime, internalTransaction);
                    SetTriggersSynchronizationStatus(objectId, serverTime, internalTransaction);
                    SetTablesRelationsSynchronizationStatus(objectId, serverTime, internalTransaction);
                    // Like the four before it, this step takes no update number.
                    SetUniqueConstraintsSynchronizationStatus(objectId, serverTime, internalTransaction);
                }, transaction);
        }

        /// <summary>
        /// GetCommand receives MethodBase.GetCurrentMethod(), the reflection info for this very
        /// method, so the command chosen depends on the method itself; renaming it changes what is
        /// looked up, and these near-identical bodies cannot be folded into one shared helper
        /// without changing that value.
        /// </summary>
        public void SetTableSynchronizationStatus(int objectId, DateTime? serverTime, DbTransaction transaction = null)
        {
            // modified_by is read from LoginStrategy each time a command is built, so every step
            // in a batch asks for the user name again rather than sharing one value.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .AddParameter("server_time", serverTime)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Same three parameters as the table step: object_id, server_time and modified_by, with no
        /// update_id.
        /// </summary>
        public void SetColumnsSynchronizationStatus(int objectId, DateTime? serverTime, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .AddParameter("server_time", serverTime)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Same three parameters as the table step; only the command picked through the method
        /// identity differs.
        /// </summary>
        public void SetTriggersSynchronizationStatus(int objectId, DateTime? serverTime, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .AddParameter("server_time", serverTime)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Same three parameters as the table step; only the command picked through the method
        /// identity differs.
        /// </summary>
        public void SetTablesRelationsSynchronizationStatus(int objectId, DateTime? serverTime, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .AddParameter("server_time", serverTime)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Last of the five table-side status steps, with the same three parameters as the others.
        /// </summary>
        public void SetUniqueConstraintsSynchronizationStatus(int objectId, DateTime? serverTime, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .AddParameter("server_time", serverTime)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Two steps, the procedure row and then its parameters, both under the one
        /// internalTransaction from RunTransactionally.
        /// </summary>
        public void SetProcedureObjectSynchronizationStatuses(int objectId, DateTime? serverTime, DbTransaction transaction = null)
        {
            RunTransactionally((internalTransaction) =>
                {
                    SetProcedureSynchronizationStatus(objectId, serverTime, internalTransaction);
                    SetParametersSynchronizationStatus(objectId, serverTime, internalTransaction);
                }, transaction);
        }

        /// <summary>
        /// Same three parameters as the table-side status steps: object_id, server_time and
        /// modified_by.
        /// </summary>
        public void SetProcedureSynchronizationStatus(int objectId, DateTime? serverTime, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .AddParameter("server_time", serverTime)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Same three parameters as the procedure step; only the command picked through the method
        /// identity differs.
        /// </summary>
        public void SetParametersSynchronizationStatus(int objectId, DateTime? serverTime, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .AddParameter("server_time", serverTime)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }
        #endregion

        /// <summary>
        /// Passes the configuration data and the fixed name "Synchronization.Objects" to
        /// CommandsBase.
        /// </summary>
        public ObjectsCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Synchronization.Objects")
        { }

        /// <summary>
        /// Mirror of SetSynchronizationStatuses for deletion: the same type test, table first, and
        /// the same fixed result of 0, but here updateId reaches both the table and the procedure
        /// branch.
        /// </summary>
        public int SynchronizeObjectDelete(int objectId, DateTime? serverTime, string objectType, int updateId, DbTransaction transaction = null)
        {
            if (DbObject.IsDbObjectType(objectType, DbObject.ObjectType.Table))
            {
                SynchronizeTableObjectDelete(objectId, serverTime, updateId, transaction);
            }
            else if (DbObject.IsDbObjectType(objectType, DbObject.ObjectType.Procedure))
            {
                SynchronizeProcedureObjectDelete(objectId, serverTime, updateId, transaction);
            }

            return 0;
        }

        public void SynchronizeTableObjectDelete(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
        {
            // Five deleted-status steps share internalTransaction, with the table row marked
            // before its columns, triggers, relations and unique constraints.
            RunTransactionally((internalTransaction) =>
                {
                    SetTableStatusAsDeleted(objectId, serverTime, updateId, internalTransaction);
                    SetColumnsStatusAsDeleted(objectId, serverTime, updateId, internalTransaction);
                    SetTriggersStatusAsDeleted(objectId, serverTime, updateId, internalTransaction);
                    SetTablesRelationsStatusAsDeleted(objectId, serverTime, updateId, internalTransaction);
                    SetUniqueConstraintsStatusAsDeleted(objectId, serverTime, updateId, internalTransaction);
                }, transaction);
        }

        /// <summary>
        /// Sends four parameters, adding update_id to the three the status steps use.
        /// </summary>
        public void SetTableStatusAsDeleted(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .AddParameter("server_time", serverTime)
                .AddParameter("update_id", updateId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Same four parameters as the table delete step.
        /// </summary>
        public void SetColumnsStatusAsDeleted(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .AddParameter("server_time", serverTime)
                .AddParameter("update_id", updateId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Same four parameters as the table delete step.
        /// </summary>
        public void SetTriggersStatusAsDeleted(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .AddParameter("server_time", serverTime)
                .AddParameter("update_id", updateId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Same four parameters as the table delete step.
        /// </summary>
        public void SetTablesRelationsStatusAsDeleted(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                                .AddParameter("object_id", objectId)
                                .AddParameter("server_time", serverTime)
                                .AddParameter("update_id", updateId)
                                .AddParameter("modified_by", LoginStrategy.GetUserName())
                                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Takes only object_id, with no server time, update number or user name, and it is not one
        /// of SynchronizeTableObjectDelete's five steps, so it runs only when called directly.
        /// </summary>
        public void DeleteRelationsColumnsByObject(int objectId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Last step of the table delete batch, with the same four parameters as the others.
        /// </summary>
        public void SetUniqueConstraintsStatusAsDeleted(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .AddParameter("server_time", serverTime)
                .AddParameter("update_id", updateId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Like DeleteRelationsColumnsByObject, it sends only object_id and is not part of the
        /// table delete batch.
        /// </summary>
        public void DeleteUniqueConstraintsColumnsByObject(int objectId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// The procedure row is marked before its parameters, both under the one
        /// internalTransaction, and both steps receive updateId.
        /// </summary>
        public void SynchronizeProcedureObjectDelete(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
        {
            RunTransactionally((internalTransaction) =>
                {
                    SetProcedureStatusAsDeleted(objectId, serverTime, updateId, internalTransaction);
                    SetParametersStatusAsDeleted(objectId, serverTime, updateId, internalTransaction);
                }, transaction);
        }

        /// <summary>
        /// Same four parameters as the table delete steps: object_id, server_time, update_id and
        /// modified_by.
        /// </summary>
        public void SetProcedureStatusAsDeleted(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .AddParameter("server_time", serverTime)
                .AddParameter("update_id", updateId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Same four parameters as the procedure delete step; only the command picked through the
        /// method identity differs.
        /// </summary>
        public void SetParametersStatusAsDeleted(int objectId, DateTime? serverTime, int updateId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", objectId)
                .AddParameter("server_time", serverTime)
                .AddParameter("update_id", updateId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

    }
}
