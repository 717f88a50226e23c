/*
 * Synchronizes the triggers of one table into the repository. SynchronizeTriggers first resolves
 * the owning table id. For an existing database it runs three ordered steps in one transaction: a
 * status pass over the table's triggers, a per-item update-or-insert, and a final
 * SetTriggersAsDeleted keyed by updateId. For a newly added database it only inserts. For each
 * item, SynchronizeTrigger first checks whether an identical trigger already exists and writes
 * nothing if so; otherwise it updates by name or inserts. Both insert and update add custom field
 * parameters to the main command, then store custom field values against the trigger's id.
 */
using Brivitro.Data.Base;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Synchronization.Tables;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Data.Common;
using System.Reflection;
using Tools = Brivitro.Data.Base.Tools;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Tables
{
    public class TriggersCommandsBase<ConnectionType> : IdCommands<ConnectionType>, ITriggersCommands
        where ConnectionType : DbConnection, new()
    {
        public TriggersCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Synchronization.Tables.Triggers")
        {
        }

        /// <summary>
        /// Returns -2 when no table matches the name, schema and database; nothing is written in
        /// that case. Otherwise it returns 0. A null or empty items array skips only the per-item
        /// step. For an existing database, the status and delete commands still run back to back on
        /// the table's triggers.
        /// </summary>
        public int SynchronizeTriggers(TriggerForSynchronization[] items, string tableName, string schema, int databaseId,
            bool isDbAdded, int updateId, DbTransaction transaction = null)
        {
            return RunTransactionally(internalTransaction =>
            {
                // Get the object ID
                var objectId = GetTableId(tableName, schema, databaseId, null, internalTransaction);
                if (!objectId.HasValue)
                {
                    return -2;
                }

                // Update synchronization status for all triggers
                if (!isDbAdded)
                {
                    SetTriggersSynchronizationStatus(objectId.Value, internalTransaction);
                }
                
                if (items != null && items.Length > 0)
                {
                    // Synchronize all triggers
                    if (isDbAdded)
                    {
                        // Pairs the table id, as the common argument, with the items array, so
                        // that SynchronizeTriggerIsDbAdded receives the id together with each
                        // trigger. Both branches run on internalTransaction.
                        RunTransactionally(internalTransaction,
                            new ActionDataWithCommonParam<int, TriggerForSynchronization>(SynchronizeTriggerIsDbAdded,
                                objectId.Value, items));
                    }
                    else
                    {
                        RunTransactionally(internalTransaction,
                            new ActionDataWithCommonParam<int, TriggerForSynchronization>(SynchronizeTrigger,
                                objectId.Value, items));
                    }
                }

                // Delete all unsynchronized triggers
                if (!isDbAdded)
                {
                    // Runs after the per-item writes, which carry each item's UpdateId. It
                    // receives the caller's updateId together with the table id.
                    SetTriggersAsDeleted(objectId.Value, updateId, internalTransaction);
                }

                return 0;
            }, transaction);
        }

        /// <summary>
        /// Sends only the table id and the current user name. For an existing database it runs
        /// before any trigger of this pass is written.
        /// </summary>
        public void SetTriggersSynchronizationStatus(
            int tableId, DbTransaction transaction = null)
        {
            var query = GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("modified_by", Tools.LoginStrategy.GetUserName());
            query.ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Matches on name within one table and passes an explicit false as the third GetCommand
        /// argument. A null result sends SynchronizeTrigger down the insert path.
        /// </summary>
        public int? GetTriggerId(string name, int table_id, DbTransaction transaction = null)
        {
            var query = GetCommand(MethodInfo.GetCurrentMethod(), transaction, false)
                .AddParameter("name", name)
                .AddParameter("table_id", table_id);

            return query.ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// If CheckTriggerExistWithoutChanges reports a match, nothing is written, custom field
        /// values included. Otherwise the trigger is looked up by name and updated, or inserted
        /// when no id comes back.
        /// </summary>
        public void SynchronizeTrigger(int tableId, TriggerForSynchronization item, DbTransaction transaction = null)
        {
            if (!CheckTriggerExistWithoutChanges(tableId, item, transaction))
            {
                var triggerId = GetTriggerId(item.Name, tableId, transaction);
                if (triggerId.HasValue)
                {
                    UpdateTrigger(triggerId.Value, item, transaction);
                }
                else
                {
                    InsertTrigger(tableId, item, transaction);
                }
            }
        }

        /// <summary>
        /// Skips both the existence check and the id lookup and goes straight to InsertTrigger.
        /// </summary>
        public void SynchronizeTriggerIsDbAdded(int tableId, TriggerForSynchronization item,
            DbTransaction transaction = null)
        {
            InsertTrigger(tableId, item, transaction);
        }

        /// <summary>
        /// Sends the timing flags, event flags, disabled state, definition and description, and
        /// returns true when the command reports at least one affected row. A count of zero or less
        /// reads as a change. Subtype, UpdateId and custom fields are not sent to this command.
        /// </summary>
        public bool CheckTriggerExistWithoutChanges(int tableId, TriggerForSynchronization item, DbTransaction transaction = null)
        {
            var query = GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("name", item.Name)
                .AddParameter("before", item.Before)
                .AddParameter("after", item.After)
                .AddParameter("instead_of", item.InsteadOf)
                .AddParameter("on_insert", item.OnInsert)
                .AddParameter("on_update", item.OnUpdate)
                .AddParameter("on_delete", item.OnDelete)
                .AddParameter("disabled", item.Disabled)
                .AddParameter("definition", item.Definition)
                .AddParameter("description", item.Description);

            return query.ExecuteNonQueryManaged() > 0;
        }

        public void UpdateTrigger(int triggerId, TriggerForSynchronization item,
            DbTransaction transaction = null)
        {
            // Captured before the lambda so that the command is looked up for UpdateTrigger and
            // not for the delegate.
            var method = MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                var query = GetCommand(method, internalTransaction)
                    .AddParameter("trigger_id", triggerId)
                    .AddParameter("name", item.Name)
                    .AddParameter("before", item.Before)
                    .AddParameter("after", item.After)
                    .AddParameter("instead_of", item.InsteadOf)
                    .AddParameter("on_insert", item.OnInsert)
                    .AddParameter("on_update", item.OnUpdate)
                    .AddParameter("on_delete", item.OnDelete)
                    .AddParameter("disabled", item.Disabled)
                    .AddParameter("definition", item.Definition)
                    .AddParameter("description", item.Description)
                    .AddParameter("update_id", item.UpdateId)
                    .AddParameter("subtype", item.Subtype)
                    .AddParameter("modified_by", Tools.LoginStrategy.GetUserName())
                    ;
                // Custom field parameters must be attached before the command runs, or they would
                // not reach it.
                SetCustomFieldsForUpdate(query, item, false);
                query.ExecuteNonQueryManaged();
                // Custom field values are keyed by triggerId, which identifies the stored trigger.
                UpdateAllCustomFieldValues(triggerId, item.ObjectType, item.CustomFields, false, internalTransaction);
            }, transaction);
        }
        
        /// <summary>
        /// The parameter named triggerId carries the owning table's id: both SynchronizeTrigger and
        /// SynchronizeTriggerIsDbAdded pass tableId, and it is bound to table_id. The new trigger's
        /// own id comes from GetIdentity after the insert.
        /// </summary>
        public void InsertTrigger(int triggerId, TriggerForSynchronization item, DbTransaction transaction = null)
        {
            var method = MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                // This command, GetIdentity and the custom field insert all use internalTransaction.
                var query = GetCommand(method, internalTransaction)
                    .AddParameter("table_id", triggerId)
                    .AddParameter("name", item.Name)
                    .AddParameter("before", item.Before)
                    .AddParameter("after", item.After)
                    .AddParameter("instead_of", item.InsteadOf)
                    .AddParameter("on_insert", item.OnInsert)
                    .AddParameter("on_update", item.OnUpdate)
                    .AddParameter("on_delete", item.OnDelete)
                    .AddParameter("disabled", item.Disabled)
                    .AddParameter("definition", item.Definition)
                    .AddParameter("description", item.Description)
                    .AddParameter("update_id", item.UpdateId)
                    .AddParameter("subtype", item.Subtype)
                    .AddParameter("created_by", Tools.LoginStrategy.GetUserName())
                    .AddParameter("modified_by", Tools.LoginStrategy.GetUserName());
                SetCustomFieldsForInsert(query, item);
                query.ExecuteNonQueryManaged();
                // Read on internalTransaction right after the insert. This overload takes no
                // object name, unlike the call in the table insert. The id it returns keys the
                // custom field values.
                var triggerDatabaseId = GetIdentity(internalTransaction, false);
                InsertAllCustomFieldValues(triggerDatabaseId, item.ObjectType, item.CustomFields, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Receives the table id and the updateId of the whole pass. SynchronizeTriggers calls it
        /// only for an existing database, after the status pass and the per-item writes.
        /// </summary>
        public void SetTriggersAsDeleted(int tableId, int updateId,
            DbTransaction transaction = null)
        {
            var query = GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("update_id", updateId)
                .AddParameter("modified_by", Tools.LoginStrategy.GetUserName());
            query.ExecuteNonQueryManaged();
        }
    }
}
