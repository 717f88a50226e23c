/*
 * Synchronizes the rows that link unique constraints to table columns against a list of items from
 * a source database. SynchronizeUniqueConstraintColumns is the entry point, and it works inside
 * one transaction. It resolves the table id, and for an already known database it flags the
 * table's rows, applies each item, then runs the delete step with the pass's update id. For each
 * item, the column is resolved by name and optional path, the owning constraint is looked up by
 * name, and the link row is updated or inserted. A newly added database skips the flagging, change
 * check and delete steps and only inserts.
 */
using System.Data.Common;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Synchronization.Tables;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Common;
using Brivitro.Data.Sql.Base.Configuration;
using System.Reflection;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Base.Tools;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Tables
{
    public class ConstraintsColumnsCommandsBase<ConnectionType> : IdCommands<ConnectionType>, IConstraintsColumnsCommands where ConnectionType : DbConnection, new()
    {
        public ConstraintsColumnsCommandsBase(ConfigurationDataBase configurationData, string connectionString)
                     : base(configurationData, "Synchronization.Tables.Constraints.Columns")
        {
        }

        /// <summary>
        /// Returns -2 when the table is not found and 0 otherwise; an empty or null items array
        /// still runs the flag and delete steps, so on an existing database every constraint
        /// column row of the table is marked deleted.
        /// </summary>
        public int SynchronizeUniqueConstraintColumns(UniqueConstraintColumnForSynchronization[] items, string tableName, string schema, int databaseId, bool isDbAdded, int updateId, DbTransaction transaction = null)
        {
                // The lambda's -2 or 0 is passed back through RunTransactionally as this method's
                // result, and a given outer transaction is handed along to it.
                return RunTransactionally(internalTransacton =>
                {

                    // The table lookup runs on the inner transaction, and a null result ends the
                    // call with -2 before anything is written.
                    int? tableId = GetTableId(tableName, schema, databaseId, null, internalTransacton);

                    if (tableId == null)
                        return -2;

                    // The order matters: flag first, then the items, then the delete step. Running
                    // the flag after the items would let it act on rows this pass has just
                    // written.
                    if (!isDbAdded)
                        SetUniqueConstraintsColumnsSynchronizationStatus((int)tableId, internalTransacton);

                    // For a null array, null?.Length gives null and null > 0 is false, so null and
                    // empty arrays skip only this per-item block.
                    if (items?.Length > 0)
                    {
                        if (isDbAdded)
                        {
                            // Each item is applied with tableId as the shared first argument. For
                            // a newly added database the insert-only variant skips the change
                            // check and link-row lookup.
                            RunTransactionally(internalTransacton,
                            new ActionDataWithCommonParam<int, UniqueConstraintColumnForSynchronization>(SynchronizeUniqueConstraintColumnIsDbAdded, (int)tableId, items));
                        }
                        else
                        {
                            RunTransactionally(internalTransacton,
                            new ActionDataWithCommonParam<int, UniqueConstraintColumnForSynchronization>(SynchronizeUniqueConstraintColumn, (int)tableId, items));
                        }
                    }

                    // This step uses the pass's updateId, while the per-item update and insert
                    // commands use each item's own UpdateId.
                    if (!isDbAdded)
                        SetUniqueConstraintsColumnsAsDeleted((int)tableId, updateId, internalTransacton);

                    return 0;
                }, transaction);
        }

        #region Unique constraints columns manipulation

        public void SetUniqueConstraintsColumnsSynchronizationStatus(int tableId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// The constraint name is sent as the name parameter, together with the column and the
        /// table. A null result sends SynchronizeUniqueConstraintColumn to its insert branch.
        /// </summary>
        public int? GetUniqueConstraintColumnId(string name, int columnId, int tableId, DbTransaction transaction = null) =>
                  GetCommand(MethodBase.GetCurrentMethod(), transaction)
                     .AddParameter("name", name)
                     .AddParameter("column_id", columnId)
                     .AddParameter("table_id", tableId)
                     .ExecuteScalarManaged<int?>();

        public void SynchronizeUniqueConstraintColumn(int tableId, UniqueConstraintColumnForSynchronization item, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransacton =>
            {
                int? columnId = null;
                // With a ColumnPath, the column is found beneath a parent resolved from the path
                // and the name. Without one, it is looked up directly in the table. A null column
                // id skips the item without raising an error.
                if (!string.IsNullOrEmpty(item.ColumnPath))
                {
                    // This parent lookup is given the transaction, like the calls around it.
                    int? columnParentId = GetColumnParentId(tableId, item.ColumnPath, item.ColumnName, internalTransacton);
                    columnId = GetColumnId(item.ColumnName, tableId, columnParentId, internalTransacton);
                }
                else
                {
                    columnId = GetColumnId(item.ColumnName, tableId, internalTransacton);
                }

                // Writing is skipped when the column was not found, or when the check reports that
                // a row already matches the constraint name, column and ordinal position.
                if (columnId != null && !CheckUniqueConstraintColumnExistWithoutChanges(tableId, (int)columnId, item, internalTransacton))
                {
                    //trzeba upewnic sie ze unique constraint istnieje

                    int? uniqueConstraintId = GetUniqueConstraintId(item.ConstraintName, tableId, internalTransacton);
                    // When the named constraint is not found, nothing is written, so the
                    // constraint row must already exist (for example from
                    // SynchronizeUniqueConstraints) for its columns to be stored.
                    if (uniqueConstraintId != null)
                    {
                        // An existing link row gets only its ordinal position and update id
                        // changed. Otherwise a new row ties the constraint id to the column id.
                        int? uniqueConstraintColumnId = GetUniqueConstraintColumnId(item.ConstraintName, (int)columnId, tableId, internalTransacton);
                        if (uniqueConstraintColumnId != null)
                        {
                            UpdateUniqueConstraintColumn((int)uniqueConstraintColumnId, item, internalTransacton);
                        }
                        else
                        {
                            InsertUniqueConstraintColumn((int)uniqueConstraintId, (int)columnId, item, internalTransacton);
                        }
                    }
                }
            }, transaction);
        }

        /// <summary>
        /// Uses the same column and constraint resolution as SynchronizeUniqueConstraintColumn, but
        /// with no change check and no link-row lookup; it always inserts once both ids are found.
        /// </summary>
        public void SynchronizeUniqueConstraintColumnIsDbAdded(int tableId, UniqueConstraintColumnForSynchronization item, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransacton =>
            {
                int? columnId = null;
                if (!string.IsNullOrEmpty(item.ColumnPath))
                {
                    int? columnParentId = GetColumnParentId(tableId, item.ColumnPath, item.ColumnName, internalTransacton);
                    columnId = GetColumnId(item.ColumnName, tableId, columnParentId, internalTransacton);
                }
                else
                {
                    columnId = GetColumnId(item.ColumnName, tableId, internalTransacton);
                }

                if (columnId != null)
                {
                    //trzeba upewnic sie ze unique constraint istnieje
                    int? uniqueConstraintId = GetUniqueConstraintId(item.ConstraintName, tableId, internalTransacton);
                    if (uniqueConstraintId != null)
                    {
                        InsertUniqueConstraintColumn((int)uniqueConstraintId, (int)columnId, item, internalTransacton);
                    }
                }
            }, transaction);
        }

        /// <summary>
        /// Returns true when the command reports a count above zero, so a changed ordinal position
        /// gives false and leads to a write.
        /// </summary>
        public bool CheckUniqueConstraintColumnExistWithoutChanges(int tableId, int columnId, UniqueConstraintColumnForSynchronization item, DbTransaction transaction = null) =>
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("constraint_name", item.ConstraintName)
                .AddParameter("column_id", columnId)
                .AddParameter("ordinal_position", item.OrdinalPosition)
                .ExecuteNonQueryManaged() > 0;

        /// <summary>
        /// The row's constraint and column stay as they are; only the ordinal position, update id
        /// and modified_by are set.
        /// </summary>
        public void UpdateUniqueConstraintColumn(int uniqueConstraintColumnId, UniqueConstraintColumnForSynchronization item, DbTransaction transaction = null) =>
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("unique_constraint_column_id", uniqueConstraintColumnId)
                .AddParameter("ordinal_position", item.OrdinalPosition)
                .AddParameter("update_id", item.UpdateId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();

        /// <summary>
        /// Both created_by and modified_by get the current user name at insert time.
        /// </summary>
        public void InsertUniqueConstraintColumn(int uniqueConstraintId, int columnId, UniqueConstraintColumnForSynchronization item, DbTransaction transaction = null) =>
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("unique_constraint_id", uniqueConstraintId)
                .AddParameter("column_id", columnId)
                .AddParameter("ordinal_position", item.OrdinalPosition)
                .AddParameter("update_id", item.UpdateId)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();

        /// <summary>
        /// This is the final step of a pass over a known database and runs after all items, with
        /// the pass's updateId.
        /// </summary>
        public void SetUniqueConstraintsColumnsAsDeleted(int tableId, int updateId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("update_id", updateId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }
        #endregion
    }
}
