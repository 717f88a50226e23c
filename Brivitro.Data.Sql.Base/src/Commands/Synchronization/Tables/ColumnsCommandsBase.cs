/*
 * Synchronizes the column metadata of one table or other object from an array of
 * ColumnForSynchronization items, with every step run through the base class's RunTransactionally.
 * SynchronizeColumns first resolves the table id. It then handles the items in ascending Level
 * order, so a nested column's parent row exists before the child looks up its parent id. When the
 * database is not newly added, a status step runs first and a deletion step tagged with the update
 * id runs last. Each item is either inserted directly or compared and then updated or inserted,
 * and its custom field values are written against the column id.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Synchronization.Tables;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Linq;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Tables
{
    /// <summary>
    /// Each operation builds its command by passing the current method to GetCommand and adds named
    /// parameters through extension methods, so parameter names must match what the named command
    /// expects.
    /// </summary>
    public class ColumnsCommandsBase<ConnectionType> : IdCommands<ConnectionType>, IColumnsCommands
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        public ColumnsCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Synchronization.Tables.Columns") { }

        /// <summary>
        /// Returns -2 when no table id is found for the name, schema, database and object type, and
        /// 0 otherwise; an optional caller transaction is handed to RunTransactionally.
        /// </summary>
        public int SynchronizeColumns(ColumnForSynchronization[] items, string tableName, string schema, string objectType, int databaseId, bool isDbAdded, int updateId, System.Data.Common.DbTransaction transaction = null)
        {
            return RunTransactionally(internalTransacton =>
            {
                var tableId = GetTableId(tableName, schema, databaseId, objectType, internalTransacton);
                // Returning here skips every later step, including the status and deletion
                // commands.
                if (tableId is null) return -2;

                // For a newly added database there are no stored columns yet, so the status step
                // is skipped.
                if (!isDbAdded)
                {
                    SetColumnsSynchronizationStatus(tableId.Value, internalTransacton);
                }

                // OrderBy is stable, so items with equal Level keep their input order; for levels
                // 2, 1, 2 the level-1 item goes first so GetParentColumnId can find it.
                var sortedItems = items?.OrderBy(x => x.Level).ToArray();

                // A null or empty array skips per-item work, but the deletion step below still
                // runs when isDbAdded is false.
                if (items != null && items.Length != 0)
                {
                    // The per-item method is chosen once; tableId is passed as the shared argument
                    // and the sorted items as the data.
                    if (isDbAdded)
                        RunTransactionally(internalTransacton,
                                    new IActionable[]
                                    {
                                        new ActionDataWithCommonParam<int, ColumnForSynchronization>(SynchronizeColumnIsDbAdded, tableId.Value, sortedItems)
                                    });
                    else
                        RunTransactionally(internalTransacton,
                                    new IActionable[]
                                    {
                                        new ActionDataWithCommonParam<int, ColumnForSynchronization>(SynchronizeColumn, tableId.Value, sortedItems)
                                    });
                }
                // Runs only after all items have been written, using the caller's updateId rather
                // than any item's UpdateId.
                if (!isDbAdded)
                {
                    SetColumnsAsDeleted(tableId.Value, updateId, internalTransacton);
                }
                return 0;
            }, transaction);
        }

        public void SetColumnsSynchronizationStatus(int tableId, System.Data.Common.DbTransaction transaction = null)
        {
            // The current user name is recorded as modified_by.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Handles one item when the database already existed: it resolves the parent, skips
        /// unchanged columns, and otherwise updates or inserts.
        /// </summary>
        public void SynchronizeColumn(int tableId, ColumnForSynchronization item, System.Data.Common.DbTransaction transaction)
        {
            RunTransactionally(internalTransacton =>
            {
                // Level-1 items keep whatever ParentId they already carry; deeper items get it
                // from the lookup, which may yield null.
                if (item.Level > 1)
                    item.ParentId = GetParentColumnId(tableId, item.Level, item.Path, internalTransacton);

                // A true result means the stored row already matches every compared field, so no
                // write happens.
                if (!CheckColumnExistWithoutChanges(tableId, item, transaction))
                {
                    // Matching is by name, table and the resolved ParentId, so the same name can
                    // exist under different parents.
                    var columnId = GetColumnId(item.Name, tableId, item.ParentId, transaction);
                    if (columnId.HasValue)
                        UpdateColumn(columnId.Value, item, transaction);
                    else
                        InsertColumn(tableId, item, transaction);
                }
            }, transaction);
        }

        /// <summary>
        /// Used when the database is newly added: no existence check is made, so each item is
        /// always inserted.
        /// </summary>
        public void SynchronizeColumnIsDbAdded(int tableId, ColumnForSynchronization item, System.Data.Common.DbTransaction transaction)
        {
            RunTransactionally(internalTransacton =>
            {
                if (item.Level > 1)
                    item.ParentId = GetParentColumnId(tableId, item.Level, item.Path, internalTransacton);
                InsertColumn(tableId, item, transaction);
            }, transaction);
        }

        public bool CheckColumnExistWithoutChanges(
            int tableId,
            ColumnForSynchronization item,
            System.Data.Common.DbTransaction transaction = null)
        {
            // The result is true when the command reports more than zero affected rows; title,
            // update id and custom fields are not among the compared values.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("name", item.Name)
                .AddParameter("position", item.Position)
                .AddParameter("datatype", item.DataType)
                .AddParameter("description", item.Description)
                .AddParameter("constraint_type", item.ConstraintType)
                .AddParameter("data_length", item.DataLength)
                .AddParameter("nullable", item.IsNullable)
                .AddParameter("default_value", item.DefaultValue)
                .AddParameter("is_identity", item.IsIdentity)
                .AddParameter("is_computed", item.IsComputed)
                .AddParameter("computed_formula", item.ComputedFormula)
                .AddParameter("default_def", item.DefaultDef)
                .AddParameter("identity_def", item.IdentityDef)
                .AddParameter("parent_id", item.ParentId)
                .AddParameter("path", item.Path)
                .AddParameter("level", item.Level)
                .AddParameter("item_type", item.Type)
                .ExecuteNonQueryManaged() > 0;
        }

        public void UpdateColumn(int columnId, ColumnForSynchronization item, System.Data.Common.DbTransaction transaction = null)
        {
            // Captured outside the lambda because GetCurrentMethod inside it would report the
            // lambda's method instead of UpdateColumn.
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                var cmd = GetCommand(method, internalTransaction)
                    .AddParameter("column_id", columnId)
                    .AddParameter("name", item.Name)
                    .AddParameter("position", item.Position)
                    .AddParameter("datatype", item.DataType)
                    .AddParameter("title", item.Title)
                    .AddParameter("description", item.Description)
                    .AddParameter("constraint_type", item.ConstraintType)
                    .AddParameter("data_length", item.DataLength)
                    .AddParameter("nullable", item.IsNullable)
                    .AddParameter("default_value", item.DefaultValue)
                    .AddParameter("is_identity", item.IsIdentity)
                    .AddParameter("is_computed", item.IsComputed)
                    .AddParameter("computed_formula", item.ComputedFormula)
                    .AddParameter("default_def", item.DefaultDef)
                    .AddParameter("identity_def", item.IdentityDef)
                    .AddParameter("update_id", item.UpdateId)
                    .AddParameter("parent_id", item.ParentId)
                    .AddParameter("path", item.Path)
                    .AddParameter("level", item.Level)
                    .AddParameter("item_type", item.Type)
                    .AddParameter("modified_by", LoginStrategy.GetUserName());
                // Custom field parameters are added after the fixed ones and before execution.
                SetCustomFieldsForUpdate(cmd, item);
                // The column row must be updated before its custom field values are written.
                cmd.ExecuteNonQueryManaged();
                // Custom field values are keyed by columnId.
                UpdateAllCustomFieldValues(columnId, item.ObjectType, item.CustomFields, false, internalTransaction);
            }, transaction);
        }

        public void InsertColumn(int tableId, ColumnForSynchronization item, System.Data.Common.DbTransaction transaction = null)
        {
            // Captured here for the same reason as in UpdateColumn, so GetCommand selects the
            // insert command.
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                var cmd = GetCommand(method, internalTransaction)
                    .AddParameter("table_id", tableId)
                    .AddParameter("name", item.Name)
                    .AddParameter("position", item.Position)
                    .AddParameter("datatype", item.DataType)
                    .AddParameter("description", item.Description)
                    .AddParameter("constraint_type", item.ConstraintType)
                    .AddParameter("data_length", item.DataLength)
                    .AddParameter("nullable", item.IsNullable)
                    .AddParameter("default_value", item.DefaultValue)
                    .AddParameter("is_identity", item.IsIdentity)
                    .AddParameter("is_computed", item.IsComputed)
                    .AddParameter("computed_formula", item.ComputedFormula)
                    .AddParameter("default_def", item.DefaultDef)
                    .AddParameter("identity_def", item.IdentityDef)
                    .AddParameter("update_id", item.UpdateId)
                    .AddParameter("parent_id", item.ParentId)
                    .AddParameter("path", item.Path)
                    .AddParameter("level", item.Level)
                    .AddParameter("item_type", item.Type)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .AddParameter("title", item.Title);
                SetCustomFieldsForInsert(cmd, item);
                cmd.ExecuteNonQueryManaged();

                // Read in the same internal transaction right after the insert, so the new column
                // id is available for the custom field values.
                var columnIdentity = GetIdentity(internalTransaction);
                InsertAllCustomFieldValues(columnIdentity, item.ObjectType, item.CustomFields, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Receives the updateId that SynchronizeColumns passes in and records the current user as
        /// modified_by.
        /// </summary>
        public void SetColumnsAsDeleted(int tableId, int updateId, System.Data.Common.DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("update_id", updateId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Finds the parent of a nested column from the table id, level and path; the nullable
        /// result is stored directly in the item's ParentId.
        /// </summary>
        protected int? GetParentColumnId(int tableId, int level, string path, System.Data.Common.DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("level", level)
                .AddParameter("path", path)
                .ExecuteScalarManaged<int?>();
        }
    }
}
