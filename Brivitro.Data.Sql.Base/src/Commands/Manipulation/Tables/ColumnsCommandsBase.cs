/*
 * Reads and writes column metadata rows: type, length, nullability, hierarchy position, sort order
 * and custom fields. Each batch method hands its array and a per-item method to
 * RunTransactionally. Each per-item method passes its own MethodBase to GetCommand, adds named
 * parameters and executes the command. Manual inserts are ordered by Level so that a parent row
 * exists before its children look it up by path. Deletes cascade depth-first: a column's child
 * columns go first, then its dependent rows, then the column itself, then its custom field values.
 * The server path first pushes the column's feedback counts to the table, modules and database.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Tables;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System;
using System.Data.Common;
using System.Reflection;
using DatabaseHelper = Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using System.Linq;
using Brivitro.Data.Sql.Base.Support.Actions;
using System.Collections.Generic;
using Brivitro.Data.Sql.Base.Commands.Select.Tables;
using Brivitro.Data.Sql.Base.Commands.Manipulation.BusinessGlossaries;
using System.ComponentModel;
using Brivitro.Model.Data.FeedbackWidgetData;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Tables
{
    /// <summary>
    /// Column write commands over any DbConnection type with a parameterless constructor. The same
    /// type parameter is passed to the select and business-glossary command classes built inside
    /// the delete methods.
    /// </summary>
    public class ColumnsCommandsBase<ConnectionType> : Brivitro.Data.Sql.Base.Commands.Common.CommandsBase<ConnectionType>, IColumnsCommands
        where ConnectionType : DbConnection, new()

    {

        #region Constructor
        /// <summary>
        /// The base receives the configuration and the "Manipulation.Tables.Columns" key only.
        /// </summary>
        public ColumnsCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Manipulation.Tables.Columns")
        {
        }
        #endregion

        #region Update
        /// <summary>
        /// Each item goes through UpdateColumn, so the batch also rewrites sort, hierarchy fields
        /// and every custom field value of each column.
        /// </summary>
        public void UpdateColumns(Column[] items, DbTransaction transaction = null)
        {
            RunTransactionally(UpdateColumn, items, transaction);
        }

        /// <summary>
        /// Each item goes through UpdateColumnWithoutSort. That method writes the physical
        /// definition but neither sort, parent/path/level nor custom fields.
        /// </summary>
        public void UpdateColumnsWithoutSort(Column[] items, DbTransaction transaction = null)
        {
            RunTransactionally(UpdateColumnWithoutSort, items, transaction);
        }

        /// <summary>
        /// The outer scope walks the items. For each item, the inner scope joins the outer
        /// transaction y and holds both the custom-field write and the caller's extra save. An
        /// OperationCanceledException thrown for one item stops the items after it from being
        /// processed.
        /// </summary>
        public void UpdateCustomFields(Data.Base.Commands.Parameters.Types.ClassificatorUpdateModel[] items, Action<Data.Base.Commands.Parameters.Types.ClassificatorUpdateModel, DbTransaction> addtionalSaveAction = null, Action<Data.Base.Commands.Parameters.Types.ClassificatorUpdateModel> afterSavingAction = null, DbTransaction transaction = null, BackgroundWorker worker = null)
        {
            RunTransactionally((x, y) =>
            {
                RunTransactionally(internalTransaction =>
                {
                    // Cancellation is checked once per item, before anything for that item is
                    // written. A null worker counts as not cancelled.
                    if (worker?.CancellationPending ?? false)
                    {
                        throw new OperationCanceledException();
                    }
                    UpdateCustomField(x, internalTransaction);
                    // The extra save gets the same inner transaction, so its writes commit or roll
                    // back with the custom-field update.
                    addtionalSaveAction?.Invoke(x, internalTransaction);
                }, y);
                // This runs after the inner scope returns and receives no transaction, so it
                // should not depend on writing to the database.
                afterSavingAction?.Invoke(x);
            }, items, transaction);
        }

        /// <summary>
        /// Only the column id and the modifying user are fixed parameters. SetCustomFieldsForUpdate
        /// adds whatever custom field parameters the model carries.
        /// </summary>
        public void UpdateCustomField(Data.Base.Commands.Parameters.Types.ClassificatorUpdateModel item, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            var command = GetCommand(method, transaction)
                .AddParameter("column_id", item.ColumnId)
                .AddParameter("modified_by", LoginStrategy.GetUserName());
            // The command is built first so the custom field parameters sit beside the fixed ones
            // before execution.
            SetCustomFieldsForUpdate(command, item);
            command.ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Each item goes through UpdateColumnTitleAndDescription.
        /// </summary>
        public void UpdateColumnsTitleAndDescription(Column[] items, DbTransaction transaction = null)
        {
            RunTransactionally(UpdateColumnTitleAndDescription, items, transaction);
        }

        /// <summary>
        /// Besides title and description, this also rewrites parent_id, path and level, so a stale
        /// hierarchy on the item is written back as is.
        /// </summary>
        public void UpdateColumnTitleAndDescription(Column item, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            GetCommand(method, transaction)
                .AddParameter("column_id", item.ColumnId)
                .AddParameter("description", item.Description)
                .AddParameter("title", item.Title)
                .AddParameter("parent_id", item.ParentId)
                .AddParameter("path", item.Path)
                .AddParameter("level", item.Level)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Each item goes through UpdateManualColumn.
        /// </summary>
        public void UpdateManualColumns(Column[] items, DbTransaction transaction = null)
        {
            RunTransactionally(UpdateManualColumn, items, transaction);
        }

        /// <summary>
        /// Writes the full definition of a manually maintained column, including its subtype and
        /// hierarchy fields, but not sort or ordinal position.
        /// </summary>
        public void UpdateManualColumn(Column item, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            var command = GetCommand(method, transaction)
                .AddParameter("table_id", item.TableId)
                .AddParameter("description", item.Description)
                .AddParameter("name", item.Name)
                .AddParameter("title", item.Title)
                .AddParameter("datatype", item.DataType)
                .AddParameter("datalen", item.DataLength)
                .AddParameter("nullable", item.Nullable)
                .AddParameter("default_value", item.DefaultValue)
                .AddParameter("is_identity", item.IsIdentity)
                .AddParameter("computed_formula", item.ComputedFormula)
                .AddParameter("column_id", item.ColumnId)
                .AddParameter("is_computed", item.IsComputed)
                .AddParameter("type", item.Subtype)
                .AddParameter("parent_id", item.ParentId)
                .AddParameter("path", item.Path)
                .AddParameter("level", item.Level)
                .AddParameter("modified_by", LoginStrategy.GetUserName());
            // The true flag is passed the same way by UpdateColumn and
            // UpdateColumnFromManualImport, but not by UpdateCustomField.
            SetCustomFieldsForUpdate(command, item, true);
            command.ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Each item goes through UpdateColumnSort.
        /// </summary>
        public void UpdateColumnsSort(Column[] items, DbTransaction transaction = null)
        {
            RunTransactionally(UpdateColumnSort, items, transaction);
        }

        /// <summary>
        /// Touches only sort and the modifying user.
        /// </summary>
        public void UpdateColumnSort(Column item, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            GetCommand(method, transaction)
                .AddParameter("column_id", item.ColumnId)
                .AddParameter("sort", item.Sort)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Same physical fields as UpdateManualColumn, but without type, hierarchy or custom
        /// fields.
        /// </summary>
        public void UpdateColumnWithoutSort(Column item, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            GetCommand(method, transaction)
                .AddParameter("table_id", item.TableId)
                .AddParameter("description", item.Description)
                .AddParameter("name", item.Name)
                .AddParameter("title", item.Title)
                .AddParameter("datatype", item.DataType)
                .AddParameter("datalen", item.DataLength)
                .AddParameter("nullable", item.Nullable)
                .AddParameter("default_value", item.DefaultValue)
                .AddParameter("is_identity", item.IsIdentity)
                .AddParameter("computed_formula", item.ComputedFormula)
                .AddParameter("column_id", item.ColumnId)
                .AddParameter("is_computed", item.IsComputed)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// InsertManualColumn looks up a parent by table, level and path for every level above 1,
        /// so parents must be inserted first. Example: levels [2,1,3] become [1,2,3]. OrderBy is
        /// stable, so items on the same level keep their input order.
        /// </summary>
        public void InsertManualColumns(Column[] items, DbTransaction transaction = null)
        {
            RunTransactionally(InsertManualColumn, items.OrderBy(x => x.Level).ToArray(), transaction);
        }

        /// <summary>
        /// Mutates the caller's item: ParentId may be replaced and ColumnId is set to the new
        /// identity.
        /// </summary>
        public void InsertManualColumn(Column item, DbTransaction transaction = null)
        {
            // Columns without a table are skipped silently, with no error and no identity
            // assigned.
            if (item.TableId == null)
            {
                return;
            }

            // The parent lookup runs in its own scope before the insert. For level 2 or deeper,
            // ParentId is overwritten even if the caller set it, and it becomes null when no
            // parent matches. Level 1 or lower keeps the given ParentId.
            RunTransactionally(internalTransaction =>
            {
                if (item.Level > 1)
                {
                    item.ParentId = GetParentColumnId(item.TableId.Value, item.Level, item.Path, internalTransaction);
                }
            }, transaction);
            // Captured outside the lambda so that GetCommand gets InsertManualColumn itself, not
            // the compiler-generated lambda method.
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {

                // Both created_by and modified_by are set to the current user. Source is converted
                // to its string form through UserTypeEnum.TypeToString.
                var command = GetCommand(method, internalTransaction)
                    .AddParameter("table_id", item.TableId)
                    .AddParameter("description", item.Description)
                    .AddParameter("name", item.Name)
                    .AddParameter("title", item.Title)
                    .AddParameter("datatype", item.DataType)
                    .AddParameter("datalen", item.DataLength)
                    .AddParameter("nullable", item.Nullable)
                    .AddParameter("default_value", item.DefaultValue)
                    .AddParameter("is_identity", item.IsIdentity)
                    .AddParameter("computed_formula", item.ComputedFormula)
                    .AddParameter("ordinal_position", item.Position)
                    .AddParameter("is_computed", item.IsComputed)
                    .AddParameter("source", Shared.Enums.UserTypeEnum.TypeToString(item.Source))
                    .AddParameter("sort", item.Sort)
                    .AddParameter("type", item.Subtype)
                    .AddParameter("parent_id", item.ParentId)
                    .AddParameter("path", item.Path)
                    .AddParameter("level", item.Level)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName());
                // Custom field values go in with the insert, so a new column starts with them.
                SetCustomFieldsForInsert(command, item);
                command.ExecuteNonQueryManaged();
                // The identity read must come after execution and inside the same transaction. The
                // flag tells GetIdentity whether the command is a SQL Server Compact command. A
                // null identity becomes 0 through GetValueOrDefault.
                item.ColumnId = GetIdentity(internalTransaction, DatabaseHelper.Objects.Columns.ObjectName, command is System.Data.SqlServerCe.SqlCeCommand).GetValueOrDefault();

            }, transaction);
        }

        /// <summary>
        /// Writes the editable fields and the custom fields on the row, then rewrites all custom
        /// field values for the column's ObjectType. Both steps share one transaction so they
        /// succeed or fail together.
        /// </summary>
        public void UpdateColumn(Column item, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                var command = GetCommand(method, internalTransaction)
                    .AddParameter("column_id", item.ColumnId)
                    .AddParameter("title", item.Title)
                    .AddParameter("description", item.Description)
                    .AddParameter("sort", item.Sort)
                    .AddParameter("datatype", item.DataType)
                    .AddParameter("datalen", item.DataLength)
                    .AddParameter("parent_id", item.ParentId)
                    .AddParameter("path", item.Path)
                    .AddParameter("level", item.Level)
                    .AddParameter("modified_by", LoginStrategy.GetUserName());
                SetCustomFieldsForUpdate(command, item, true);
                command.ExecuteNonQueryManaged();
                UpdateAllCustomFieldValues(item.ColumnId, item.ObjectType, item.CustomFields, internalTransaction);
            }, transaction);
        }

        public void UpdateTableOnColumnDelete(int columnId, FeedbackWidgetDataObject data, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("column_id", columnId)
                    .AddParameter("comments_count", data.CommentsCount)
                    .AddParameter("todos_count", data.TodosCount)
                    .AddParameter("open_todos_count", data.OpenTodosCount)
                    .AddParameter("warnings_count", data.WarningsCount)
                    .AddParameter("open_warnings_count", data.OpenWarningsCount)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Same parameters as UpdateTableOnColumnDelete, but sent through this method's own
        /// command.
        /// </summary>
        public void UpdateTableModulesOnColumnDelete(int columnId, FeedbackWidgetDataObject data, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("column_id", columnId)
                    .AddParameter("comments_count", data.CommentsCount)
                    .AddParameter("todos_count", data.TodosCount)
                    .AddParameter("open_todos_count", data.OpenTodosCount)
                    .AddParameter("warnings_count", data.WarningsCount)
                    .AddParameter("open_warnings_count", data.OpenWarningsCount)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Same parameters again, through this method's command.
        /// </summary>
        public void UpdateTableDatabaseOnColumnDelete(int columnId, FeedbackWidgetDataObject data, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("column_id", columnId)
                    .AddParameter("comments_count", data.CommentsCount)
                    .AddParameter("todos_count", data.TodosCount)
                    .AddParameter("open_todos_count", data.OpenTodosCount)
                    .AddParameter("warnings_count", data.WarningsCount)
                    .AddParameter("open_warnings_count", data.OpenWarningsCount)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// database_id is supplied through the ExecuteNonQueryManaged overload rather than
        /// AddParameter.
        /// </summary>
        public void UpdateColumnsConstraintsPrimaryKeys(int databaseId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged("database_id", databaseId);
        }

        /// <summary>
        /// Same parameter pattern as UpdateColumnsConstraintsPrimaryKeys, with its own command.
        /// </summary>
        public void UpdateColumnsConstraintsSetNotPrimaryKeys(int databaseId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged("database_id", databaseId);
        }
        #endregion

        #region Delete
        /// <summary>
        /// isProjectFile picks the CE cascade, which skips the feedback count updates. Otherwise
        /// the server cascade runs.
        /// </summary>
        public void DeleteColumns(int[] ids, bool isProjectFile, DbTransaction transaction = null)
        {
            if (isProjectFile)
                DeleteColumnsCE(ids, transaction);
            else
                DeleteColumnsServer(ids, transaction);
        }

        /// <summary>
        /// Each id is wrapped in an ObjectId with only BaseId set, and ActionData runs
        /// DeleteColumnServer once per id.
        /// </summary>
        public void DeleteColumnsServer(int[] ids, DbTransaction transaction = null)
        {
            RunTransactionally(transaction, new IActionable[]
            {
                new ActionData<ObjectId>(DeleteColumnServer, ids.Select(o => new ObjectId() { BaseId = o }).ToArray())
            });
        }

        /// <summary>
        /// Order matters: counts are pushed up while the column still exists, and children are
        /// removed before the parent's dependent rows and its own row.
        /// </summary>
        public void DeleteColumnServer(ObjectId columnId, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // A select command object is created for each column. It is given this object's
                // Connection so its reads can run with the same transaction.
                Select.Tables.ColumnsCommandsBase<ConnectionType> selectCommands =
                    new Select.Tables.ColumnsCommandsBase<ConnectionType>(ConfigurationData, ConfigurationData.ConnectionString);
                selectCommands.SetConnection(Connection);

                var feedbackWidgetData = selectCommands.GetColumnFeedbackWidgetData(columnId.BaseId);
                // When no feedback data comes back, the three count updates are skipped and
                // deletion still goes on.
                if (feedbackWidgetData != null)
                {
                    UpdateTableOnColumnDelete(columnId: columnId.BaseId, data: feedbackWidgetData,
                        transaction: internalTransaction);
                    UpdateTableModulesOnColumnDelete(columnId: columnId.BaseId, data: feedbackWidgetData,
                        transaction: internalTransaction);
                    UpdateTableDatabaseOnColumnDelete(columnId: columnId.BaseId, data: feedbackWidgetData,
                        transaction: internalTransaction);
                }

                // DeleteChildColumns calls DeleteColumnServer for each child, which calls
                // DeleteChildColumns again. The whole subtree is removed depth-first, with counts
                // pushed for every descendant.
                DeleteChildColumns(columnId.BaseId, internalTransaction);
                DeleteUniqueConstraintColumn(columnId.BaseId, internalTransaction);
                DeleteRelationColumn(columnId.BaseId, internalTransaction);
                DeleteNodeColumn(columnId.BaseId, internalTransaction);
                DeleteColumnDataLinks(columnId.BaseId, internalTransaction);
                DeleteColumnColumn(columnId.BaseId, internalTransaction);
                // Custom field values are removed with object type "COLUMN".
                DeleteCustomFieldsObjectsValues(columnId.BaseId, "COLUMN", internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Same wrapping as DeleteColumnsServer, but each id goes through DeleteColumnCE.
        /// </summary>
        public void DeleteColumnsCE(int[] ids, DbTransaction transaction = null)
        {
            RunTransactionally(transaction, new IActionable[]
            {
                new ActionData<ObjectId>(DeleteColumnCE, ids.Select(o => new ObjectId() { BaseId = o }).ToArray())
            });
        }

        /// <summary>
        /// Same cascade as DeleteColumnServer without the feedback count updates. Its recursion
        /// goes through DeleteChildColumnsCE.
        /// </summary>
        public void DeleteColumnCE(ObjectId columnId, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                DeleteChildColumnsCE(columnId.BaseId, internalTransaction);
                DeleteUniqueConstraintColumn(columnId.BaseId, internalTransaction);
                DeleteRelationColumn(columnId.BaseId, internalTransaction);
                DeleteNodeColumn(columnId.BaseId, internalTransaction);
                DeleteColumnDataLinks(columnId.BaseId, internalTransaction);
                DeleteColumnColumn(columnId.BaseId, internalTransaction);
                DeleteCustomFieldsObjectsValues(columnId.BaseId, "COLUMN", internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// The select object is built outside the scope, but the child query receives the internal
        /// transaction. The child deletes then run in a nested scope on that same transaction.
        /// </summary>
        public void DeleteChildColumns(int columnId, DbTransaction transaction = null)
        {
            Select.Tables.ColumnsCommandsBase<ConnectionType> selectCommands =
                new Select.Tables.ColumnsCommandsBase<ConnectionType>(ConfigurationData, ConfigurationData.ConnectionString);
            selectCommands.SetConnection(Connection);

            RunTransactionally(internalTransaction =>
            {
                var childColumns = selectCommands.GetChildColumns(columnId, internalTransaction);
                // An empty child list yields an empty action array, which is where the recursion
                // stops.
                RunTransactionally(internalTransaction, new IActionable[]
                {
                    new ActionData<ObjectId>(DeleteColumnServer, childColumns.Select(o => new ObjectId() { BaseId = o }).ToArray())
                });
            }, transaction);
        }

        /// <summary>
        /// The CE counterpart of DeleteChildColumns: it recurses through DeleteColumnCE instead of
        /// DeleteColumnServer.
        /// </summary>
        public void DeleteChildColumnsCE(int columnId, DbTransaction transaction = null)
        {
            Select.Tables.ColumnsCommandsBase<ConnectionType> selectCommands = new Select.Tables.ColumnsCommandsBase<ConnectionType>(ConfigurationData, ConfigurationData.ConnectionString);
            selectCommands.SetConnection(Connection);

            RunTransactionally(internalTransaction =>
            {
                var childColumns = selectCommands.GetChildColumns(columnId, internalTransaction);
                RunTransactionally(internalTransaction, new IActionable[]
                {
                    new ActionData<ObjectId>(DeleteColumnCE, childColumns.Select(o => new ObjectId() { BaseId = o }).ToArray())
                });
            }, transaction);
        }

        /// <summary>
        /// One command keyed by column_id, passed through the ExecuteNonQueryManaged overload.
        /// </summary>
        public void DeleteUniqueConstraintColumn(int columnId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteNonQueryManaged("column_id", columnId);
        }

        /// <summary>
        /// Same pattern as DeleteUniqueConstraintColumn, with this method's own command.
        /// </summary>
        public void DeleteRelationColumn(int columnId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteNonQueryManaged("column_id", columnId);
        }

        /// <summary>
        /// Same pattern, with this method's own command.
        /// </summary>
        public void DeleteNodeColumn(int columnId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteNonQueryManaged("column_id", columnId);
        }

        /// <summary>
        /// Delegates to the business-glossary commands with element type "COLUMN", on this object's
        /// connection and the caller's transaction.
        /// </summary>
        public void DeleteColumnDataLinks(int elementId, DbTransaction transaction = null)
        {
            BusinessGlossariesCommandsBase<ConnectionType> businessGlossaryCommands = new BusinessGlossariesCommandsBase<ConnectionType>(ConfigurationData, ConfigurationData.ConnectionString);
            businessGlossaryCommands.SetConnection(Connection);
            businessGlossaryCommands.DeleteElementDataLinks("COLUMN", elementId, transaction);
        }

        /// <summary>
        /// This runs after every dependent delete in both cascades.
        /// </summary>
        public void DeleteColumnColumn(int columnId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteNonQueryManaged("column_id", columnId);
        }

        #endregion

        #region Other
        /// <summary>
        /// Finds the parent of a hierarchical column by table, level and path. It returns null when
        /// the scalar query yields no match.
        /// </summary>
        protected int? GetParentColumnId(int tableId, int level, string path, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("level", level)
                .AddParameter("path", path)
                .ExecuteScalarManaged<int?>();
        }
        #endregion

        #region for imports
        /// <summary>
        /// Updates only title, description and custom fields. Type, hierarchy and sort stay
        /// untouched.
        /// </summary>
        public void UpdateColumnFromManualImport(Column item, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                var command = GetCommand(method, internalTransaction)
                    .AddParameter("column_id", item.ColumnId)
                    .AddParameter("title", item.Title)
                    .AddParameter("description", item.Description)
                    .AddParameter("modified_by", LoginStrategy.GetUserName());
                SetCustomFieldsForUpdate(command, item, true);
                command.ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Combines the two delegates into one, so for each item the import update runs first and
        /// additionalAction runs after it, both with the same transaction.
        /// </summary>
        public void UpdateColumnsFromManualImport(Column[] items, DbTransaction transaction = null, Action<Column, DbTransaction> additionalAction = null)
        {
            Action<Column, DbTransaction> @delegate = UpdateColumnFromManualImport;
            if (additionalAction != null)
                @delegate += additionalAction;
            RunTransactionally(transaction, new IActionable[] { new ActionData<Column>(@delegate, items) });
        }
        #endregion
    }
}
