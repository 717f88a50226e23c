/*
 * Synchronizes a table's unique constraints, including primary keys, against items from a source
 * database, together with their custom field values. SynchronizeUniqueConstraints does all its
 * work in one transaction. It finds the table, flags its constraints for an already known
 * database, applies each item, then runs the delete step with the pass's update id. For each item,
 * an unchanged constraint is skipped, a known name is updated and an unknown one is inserted; a
 * newly added database goes straight to insert. Inserts and updates also set custom fields on the
 * command and then write their values in a separate call.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Synchronization.Tables;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Shared.Enums;
using System.Reflection;
using System.Data.Common;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;


namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Tables
{
    public class ConstraintsCommandsBase<ConnectionType> : IdCommands<ConnectionType>, IConstraintsCommands where ConnectionType : DbConnection, new()
    {
        public ConstraintsCommandsBase(ConfigurationDataBase configurationData, string connectionString)
                     : base(configurationData, "Synchronization.Tables.Constraints.Constraints")
        {
        }

        /// <summary>
        /// Like the columns variant, this always opens a transaction, so with no items every
        /// earlier constraint of an existing database is marked deleted; it returns -2 when the
        /// table is missing.
        /// </summary>
        public int SynchronizeUniqueConstraints(UniqueConstraintForSynchronization[] items, string tableName, string schema, int databaseId, bool isDbAdded, int updateId, DbTransaction transaction = null)
        {
            // The steps run in the same order as in the column variant: table lookup, flag,
            // per-item apply, then delete. The -2 for a missing table is returned before any
            // write.
            return RunTransactionally(internalTransacton =>
            {
                int? tableId = GetTableId(tableName, schema, databaseId, null, internalTransacton);

                if (tableId == null)
                    return -2;

                if (!isDbAdded)
                    SetUniqueConstraintsSynchronizationStatus((int)tableId, internalTransacton);

                // Because null?.Length > 0 is false, null and empty arrays skip only the per-item
                // step.
                if (items?.Length > 0)
                {
                    if (isDbAdded)
                    {
                        RunTransactionally(internalTransacton,
                        new ActionDataWithCommonParam<int, UniqueConstraintForSynchronization>(SynchronizeUniqueConstraintIsDbAdded, (int)tableId, items));
                    }
                    else
                    {
                        RunTransactionally(internalTransacton,
                        new ActionDataWithCommonParam<int, UniqueConstraintForSynchronization>(SynchronizeUniqueConstraint, (int)tableId, items));
                    }
                }

                // This step uses the pass's updateId, while item writes use each item's own
                // UpdateId.
                if (!isDbAdded)
                    SetUniqueConstraintsAsDeleted((int)tableId, updateId, internalTransacton);

                return 0;
            }, transaction);
        }

        public void SetUniqueConstraintsSynchronizationStatus(int tableId, DbTransaction transaction = null) =>
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();

        #region Unique constraints manipulation
        /// <summary>
        /// Runs directly on the given transaction and opens none of its own. It skips the item when
        /// the check finds it unchanged; otherwise it looks the constraint up by name and either
        /// updates it or, if the name is unknown, inserts it.
        /// </summary>
        public void SynchronizeUniqueConstraint(int tableId, UniqueConstraintForSynchronization item, DbTransaction transaction = null)
        {
            if (!CheckUniqueConstraintExistWithoutChanges(tableId, item, transaction))
            {
                int? uniqueConstraintId = GetUniqueConstraintId(item.Name, tableId, transaction);
                if (uniqueConstraintId != null)
                {
                    UpdateUniqueConstraint((int)uniqueConstraintId, item, transaction);
                }
                else
                {
                    InsertUniqueConstraint(tableId, item, transaction);
                }
            }
        }

        /// <summary>
        /// There is no check or lookup here: for a newly added database every item is inserted.
        /// </summary>
        public void SynchronizeUniqueConstraintIsDbAdded(int tableId, UniqueConstraintForSynchronization item, DbTransaction transaction = null) =>
            InsertUniqueConstraint(tableId, item, transaction);

        /// <summary>
        /// Compares the name, primary key flag, description and disabled flag, so a change in any
        /// of them, or a missing row, gives false and leads to a write. Custom fields are not
        /// compared.
        /// </summary>
        public bool CheckUniqueConstraintExistWithoutChanges(int tableId, UniqueConstraintForSynchronization item, DbTransaction transaction = null) =>
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .AddParameter("table_id", tableId)
                    .AddParameter("name", item.Name)
                    .AddParameter("primary_key", item.IsPrimaryKey)
                    .AddParameter("description", item.Description)
                    .AddParameter("disabled", item.IsDisabled)
                    .ExecuteNonQueryManaged() > 0;

        public void UpdateUniqueConstraint(int uniqueConstraintId, UniqueConstraintForSynchronization item, DbTransaction transaction = null)
        {
            // The method is captured outside the lambda because GetCurrentMethod inside it would
            // report the lambda's own method rather than this one, and the command is fetched with
            // this method.
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                var command = GetCommand(method, transaction)
                        .AddParameter("unique_constraint_id", uniqueConstraintId)
                        .AddParameter("name", item.Name)
                        .AddParameter("primary_key", item.IsPrimaryKey)
                        .AddParameter("description", item.Description)
                        .AddParameter("disabled", item.IsDisabled)
                        .AddParameter("update_id", item.UpdateId)
                        .AddParameter("modified_by", LoginStrategy.GetUserName());

                // Custom field parameters are added after the fixed ones and before the command
                // runs.
                SetCustomFieldsForUpdate(command, item);
                command.ExecuteNonQueryManaged();

                // Custom field values are keyed by uniqueConstraintId.
                UpdateAllCustomFieldValues(uniqueConstraintId, item.ObjectType, item.CustomFields, false, internalTransaction);

            }, transaction);
        }

        public void InsertUniqueConstraint(int tableId, UniqueConstraintForSynchronization item, DbTransaction transaction = null)
        {
            // The method is captured before the lambda for the same reason as in
            // UpdateUniqueConstraint.
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                var command = GetCommand(method, internalTransaction)
                    .AddParameter("table_id", tableId)
                    .AddParameter("name", item.Name)
                    .AddParameter("primary_key", item.IsPrimaryKey)
                    .AddParameter("description", item.Description)
                    .AddParameter("disabled", item.IsDisabled)
                    .AddParameter("update_id", item.UpdateId)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName());

                SetCustomFieldsForInsert(command, item);
                command.ExecuteNonQueryManaged();

                // Read right after the insert and on the same inner transaction. Its result, which
                // may be null, keys the custom field values of the new constraint.
                int? id = GetIdentity(internalTransaction);

                InsertAllCustomFieldValues(id, item.ObjectType, item.CustomFields, internalTransaction);

            }, transaction);
        }

        /// <summary>
        /// Runs with only the table id, without the update id or user name that the flag and delete
        /// steps send.
        /// </summary>
        public void DeleteUniqueConstraintsColumns(int tableId, DbTransaction transaction = null) =>
                GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .AddParameter("table_id", tableId)
                    .ExecuteNonQueryManaged();

        /// <summary>
        /// This is the last step of a pass over a known database and runs after all items.
        /// </summary>
        public void SetUniqueConstraintsAsDeleted(int tableId, int updateId, DbTransaction transaction = null) =>
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("update_id", updateId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();

        #endregion
    }
}
