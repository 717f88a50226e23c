/*
 * Records changes to table metadata, such as deletion, moves between databases, module membership,
 * titles, descriptions, custom fields and bulk field edits, by building parameterized commands
 * through the CommandsBase helpers. Most public methods capture the current method, obtain a
 * command for it with GetCommand, add bound and custom parameters, and execute it inside
 * RunTransactionally with the caller's transaction. Feedback counts of a table are kept in step
 * with its modules: the OnDelete update runs while the old module links still exist, the links are
 * rebuilt, then the OnInsert update runs. Methods ending in CE skip the feedback steps and pass
 * true for useSuffix. Field names that go through custom parameters are checked by
 * IsPlainIdentifier first.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Base.Interfaces.Manipulation.Tables;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Base.Tools;
using static Brivitro.Data.Base.Commands.Parameters.Types.BaseWithCustomFields;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.DatabaseDefinition;
using Brivitro.Shared.Enums;
using Brivitro.Model.Data.FeedbackWidgetData;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Tables
{
    /// <summary>
    /// Generic over the connection type, so one implementation serves any DbConnection subclass
    /// that has a parameterless constructor.
    /// </summary>
    public class TablesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ITablesCommands where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Delete tables from repository which have ids = <paramref name="ids"/>
        /// </summary>
        /// <param name="ids">List of ids of tables to delete</param>
        /// <param name="transaction">transaction to run query in</param>
        public void DeleteTables(List<int> ids, string objectType, DbTransaction transaction = null)
        {
            // A null or empty list returns at once, so no feedback is read and no delete command
            // runs.
            if (ids == null || ids.Count == 0)
                return;

            // The method is captured here rather than inside the lambda, because GetCurrentMethod
            // called inside the lambda would return the lambda's own method, not DeleteTables.
            MethodBase method = MethodBase.GetCurrentMethod();
            // The global-qualified name is needed because the select-side class has the same name
            // as this class; it is pointed at this instance's connection so its reads share the
            // open connection.
            global::Brivitro.Data.Sql.Base.Commands.Select.Tables.TablesCommandsBase<ConnectionType> feedbackCommands = new global::Brivitro.Data.Sql.Base.Commands.Select.Tables.TablesCommandsBase<ConnectionType>(ConfigurationData, ConfigurationData.ConnectionString);
            feedbackCommands.SetConnection(Connection);
            RunTransactionally((internalTransaction) => 
            {
                // For each id, the feedback data is read before the rows are deleted, because the
                // count updates need the values that the delete removes.
                foreach (int id in ids)
                {
                    FeedbackWidgetDataObject feedback = feedbackCommands.GetObjectsFeedbackWidgetData(id, internalTransaction);
                    // Both calls return without doing anything when feedback is null, so ids with
                    // no feedback data are still deleted by the command below.
                    UpdateTableDatabase(id, objectType, feedback, internalTransaction);
                    UpdateTableModulesOnDelete(feedback, internalTransaction);
                }
                // One command deletes every id: with ids 3, 8 and 12, the IDS custom parameter
                // becomes "3,8,12".
                GetCommand(method, internalTransaction).
                    AddCustomParameter("IDS", String.Join(",", ids)).
                    AddParameter("object_type", objectType).ExecuteNonQueryManaged();

            }, transaction);
        }

        /// <summary>
        /// Delete tables from repository which have ids = <paramref name="ids"/> - for compact editon
        /// </summary>
        /// <param name="ids">List of ids of tables to delete</param>
        /// <param name="transaction">transaction to run query in</param>
        public void DeleteTablesCE(List<int> ids, string objectType, DbTransaction transaction = null)
        {
            // As in DeleteTables, a null or empty list runs nothing.
            if (ids == null || ids.Count == 0)
                return;
            // The command text is split on "GO", and each piece runs as its own command with the
            // same IDS and object_type values; no feedback counts are updated on this path.
            foreach (string queryString in GetCommand(MethodBase.GetCurrentMethod(), transaction).CommandText.Split(new string[] { "GO" }, StringSplitOptions.None))
                CreateCommand(queryString, transaction).
                AddCustomParameter("IDS", String.Join(",", ids)).
                AddParameter("object_type", objectType).ExecuteNonQueryManaged();
        }

        /// <summary>
        /// The connectionString argument is not passed on; the base receives the configuration and
        /// the fixed name "Manipulation.Tables.Tables".
        /// </summary>
        public TablesCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Manipulation.Tables.Tables")
        { }

        /// <summary>
        /// Update table from editor of table properties.<br/>
        /// Does not update height, witdh, and coordinates of table.
        /// </summary>
        /// <param name="tableId">Id of table to edit</param>
        /// <param name="title">New title</param>
        /// <param name="description">New description</param>
        /// <param name="modules">List of id's of modules to which table should be assigned</param>
        /// <param name="customFields">List of custom fields with possible values</param>
        public void UpdateTableServer(int tableId, string objectType, string title, string location, string description, string descriptionSearch, ObjectIdName[] modules, Dictionary<string, CustomFieldWithValue> customFields, FeedbackWidgetDataObject feedbackData, DbTransaction transaction = null)
        {
            // Steps run in this order: subtract the table's feedback counts from its current
            // modules, remove all module links, link the new modules, save title, location,
            // descriptions and custom fields, then add the counts to the new modules. Swapping the
            // first two steps would subtract from no modules. The module array is built with
            // Select before RunTransactionally is called, so a null modules argument throws
            // ArgumentNullException before any step runs.
            RunTransactionally(transaction,
                new ActionData<FeedbackWidgetDataObject>(UpdateTableModulesOnDelete, feedbackData),
                new ActionData<ObjectId>(DeleteTableFromAllModules, new ObjectId { BaseId = tableId }),
                new ActionData<ObjectIdTypeForModule>(InsertTableToModule, modules.Select(o => new ObjectIdTypeForModule() { BaseId = tableId, ModuleId = o.BaseId }).ToArray()),
                new ActionData<ObjectIdTitleDescriptionCustomFields>((x, y) => UpdateTableInformation(x, y), new ObjectIdTitleDescriptionCustomFields() { BaseId = tableId, ObjectType=objectType, Title = title, Description = description, DescriptionPlain = descriptionSearch, CustomFields = customFields, Location = location }),
                new ActionData<FeedbackWidgetDataObject>(UpdateTableModulesOnInsert, feedbackData));
        }

        /// <summary>
        /// Update table from editor of table properties - for compact edition.<br/>
        /// Does not update height, witdh, and coordinates of table.
        /// </summary>
        /// <param name="tableId">Id of table to edit</param>
        /// <param name="title">New title</param>
        /// <param name="description">New description</param>
        /// <param name="modules">List of id's of modules to which table should be assigned</param>
        /// <param name="customFields">List of custom fields with possible values</param>
        public void UpdateTableCE(int tableId, string objectType, string title, string location, string description, string descriptionSearch, ObjectIdName[] modules, Dictionary<string, CustomFieldWithValue> customFields, DbTransaction transaction = null)
        {
            // Same order as UpdateTableServer without the two feedback-count steps; the
            // information update receives true for useSuffix.
            RunTransactionally(transaction,
                new ActionData<ObjectId>(DeleteTableFromAllModules, new ObjectId { BaseId = tableId }),
                new ActionData<ObjectIdTypeForModule>(InsertTableToModule, modules.Select(o => new ObjectIdTypeForModule() { BaseId = tableId, ModuleId = o.BaseId }).ToArray()),
                new ActionData<ObjectIdTitleDescriptionCustomFields>((x, y) => UpdateTableInformation(x, y, true), new ObjectIdTitleDescriptionCustomFields() { BaseId = tableId, ObjectType = objectType, Title = title, Location = location, Description = description, DescriptionPlain = descriptionSearch, CustomFields = customFields }));
        }

        public void UpdateTableDatabase(int tableId, string objectType, FeedbackWidgetDataObject data, DbTransaction transaction = null)
        {
            // Null feedback data means there are no counts to write, so nothing runs.
            if (data == null)
                return;

            MethodBase method = MethodBase.GetCurrentMethod();
            // The command gets the table id, object type, every feedback count and the current
            // user name from LoginStrategy as modified_by.
            RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction).
                    AddParameter("table_id", tableId).
                    AddParameter("object_type", objectType).
                    AddParameter("comments_count", data.CommentsCount).
                    AddParameter("todos_count", data.TodosCount).
                    AddParameter("open_todos_count", data.OpenTodosCount).
                    AddParameter("warnings_count", data.WarningsCount).
                    AddParameter("open_warnings_count", data.OpenWarningsCount).
                    AddParameter("modified_by", LoginStrategy.GetUserName()).
                    ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Update counts of feedback for modules linked to the table described by <paramref name="data"/> when the table is removed from them.
        /// </summary>
        /// <param name="data">Feedback data of the table</param>
        /// <param name="transaction">transaction to run query in</param>
        public void UpdateTableModulesOnDelete(FeedbackWidgetDataObject data, DbTransaction transaction = null)
        {
            // Returns on null data; DeleteTables and the server update methods therefore tolerate
            // a table with no feedback record.
            if (data == null)
                return;

            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                // The table id is taken from data.Id, not from a separate argument, so the data
                // object must describe the table being changed.
                GetCommand(method, internalTransaction).
                    AddParameter("table_id", data.Id).
                    AddParameter("comments_count", data.CommentsCount).
                    AddParameter("todos_count", data.TodosCount).
                    AddParameter("open_todos_count", data.OpenTodosCount).
                    AddParameter("warnings_count", data.WarningsCount).
                    AddParameter("open_warnings_count", data.OpenWarningsCount).
                    AddParameter("modified_by", LoginStrategy.GetUserName()).
                    ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Update counts of feedback for modules linked to the table described by <paramref name="data"/> when the table is added to them.
        /// </summary>
        /// <param name="data">Feedback data of the table</param>
        /// <param name="transaction">transaction to run query in</param>
        public void UpdateTableModulesOnInsert(FeedbackWidgetDataObject data, DbTransaction transaction = null)
        {
            // Counterpart of UpdateTableModulesOnDelete with the same parameters; called after new
            // module links are inserted so the counts land on the new modules.
            if (data == null)
                return;

            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction).
                    AddParameter("table_id", data.Id).
                    AddParameter("comments_count", data.CommentsCount).
                    AddParameter("todos_count", data.TodosCount).
                    AddParameter("open_todos_count", data.OpenTodosCount).
                    AddParameter("warnings_count", data.WarningsCount).
                    AddParameter("open_warnings_count", data.OpenWarningsCount).
                    AddParameter("modified_by", LoginStrategy.GetUserName()).
                    ExecuteNonQueryManaged();
            }, transaction);
        }

        public void BulkCopyTableUpdate(List<int> ids, string value, string fieldName, DbTransaction transaction = null)
        {
            // Empty or null ids, and a field name that fails IsPlainIdentifier, both return
            // silently without an exception, so a caller cannot tell either case from a successful
            // update.
            if (ids == null || ids.Count == 0)
                return;
            if (!IsPlainIdentifier(fieldName))
                return;

            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                // The value and user are bound parameters, while the field name and the
                // comma-joined ids go through AddCustomParameter; for ids 4 and 9 and fieldName
                // "owner", FIELD_NAME is "owner" and IDS is "4,9".
                GetCommand(method, internalTransaction).
                    AddParameter("value", value).
                    AddParameter("modified_by", LoginStrategy.GetUserName()).
                    AddCustomParameter("FIELD_NAME", fieldName).
                    AddCustomParameter("IDS", String.Join(",", ids)).
                    ExecuteNonQueryManaged();
            }, transaction);
        }

        public void BulkCopyTableUpdateSingleTableUpdate(int id, Dictionary<string, object> keyValuePairs, DbTransaction transaction = null)
        {
            // Nothing runs when there are no pairs, and if any single key fails IsPlainIdentifier
            // the whole update is skipped, not just that key.
            if (keyValuePairs == null || keyValuePairs.Count == 0)
                return;
            if (keyValuePairs.Keys.Any(key => !IsPlainIdentifier(key)))
                return;

            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                var command = GetCommand(method, internalTransaction).
                    AddParameter("table_id", id).
                    AddParameter("modified_by", LoginStrategy.GetUserName());

                // SetFields adds one bound parameter per key plus the UPDATE_FIELDS custom
                // parameter, so it must run before the command executes.
                SetFields(command, keyValuePairs);

                command.ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Builds the assignment list for a single-row update and binds every value under its key
        /// name. Callers are expected to have checked the keys with IsPlainIdentifier, because the
        /// keys are written into the text as they are.
        /// </summary>
        protected void SetFields(DbCommand command, Dictionary<string, object> keyValuePairs)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> keyValuePair in keyValuePairs)
            {
                // Each pair yields "key=@key": for {title: "A", owner: "B"} the text becomes
                // "title=@title, owner=@owner".
                sb.Append($"{keyValuePair.Key}=");
                sb.Append($"@{keyValuePair.Key}");
                // The separator is left out only after the last pair; KeyValuePair equality
                // compares key and value, and dictionary keys are unique, so only the last pair
                // matches itself.
                if (!keyValuePairs.LastOrDefault().Equals(keyValuePair))
                    sb.Append(", ");

                // The parameter name equals the key, matching the "@key" placeholder written just
                // above.
                command.AddParameter(keyValuePair.Key, keyValuePair.Value);
            }

            command.AddCustomParameter("UPDATE_FIELDS", sb.ToString());
        }

        /// <summary>
        /// Accepts a letter or underscore followed by letters, digits or underscores: "first_name"
        /// and "_x1" pass, while "1col", "a-b", "a b", an empty string and null fail.
        /// </summary>
        private static bool IsPlainIdentifier(string name)
        {
            return name != null && Regex.IsMatch(name, "^[A-Za-z_][A-Za-z0-9_]*$");
        }

        public void UpdateTableWithCustomFieldsServer(Table table, FeedbackWidgetDataObject feedbackData, DbTransaction transaction = null)
        {
            // Same step order as UpdateTableServer, with the table's own Id and Modules supplying
            // the module links; a null table or null Modules throws before the transaction starts,
            // because the array is built first.
            RunTransactionally(transaction,
                new ActionData<FeedbackWidgetDataObject>(UpdateTableModulesOnDelete, feedbackData),
                new ActionData<ObjectId>(DeleteTableFromAllModules, new ObjectId { BaseId = table.Id }),
                new ActionData<ObjectIdTypeForModule>(InsertTableToModule, table.Modules.Select(o => new ObjectIdTypeForModule() { BaseId = table.Id, ModuleId = o.BaseId }).ToArray()),
                new ActionData<Table>((x, y) => UpdateTableInformationWithCustomFields(x, y), table),
                new ActionData<FeedbackWidgetDataObject>(UpdateTableModulesOnInsert, feedbackData));
        }

        public void UpdateTableWithCustomFieldsCE(Table table, DbTransaction transaction = null)
        {
            // CE form of the update above: module links are rebuilt and information saved with
            // useSuffix true, and feedback counts are left untouched.
            RunTransactionally(transaction,
                new ActionData<ObjectId>(DeleteTableFromAllModules, new ObjectId { BaseId = table.Id }),
                new ActionData<ObjectIdTypeForModule>(InsertTableToModule, table.Modules.Select(o => new ObjectIdTypeForModule() { BaseId = table.Id, ModuleId = o.BaseId }).ToArray()),
                new ActionData<Table>((x, y) => UpdateTableInformationWithCustomFields(x, y, true), table));
        }

        public int? InsertManualTable(ManualTable item, bool isProjectFile, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            // The insert and the identity lookup run in the same internal transaction, so
            // GetIdentity reads the id produced by this insert; the result is nullable and is
            // returned as GetIdentity gives it.
            return RunTransactionally((internalTransaction) =>
            {
                GetCommand(method, internalTransaction).
                    AddParameter("name", item.Name).
                    AddParameter("schema", item.Schema).
                    AddParameter("database_id", item.DatabaseId).
                    AddParameter("object_type", item.ObjectType).
                    AddParameter("title", item.Title).
                    AddParameter("location", item.Location).
                    AddParameter("type", item.Subtype).
                    AddParameter("definition", item.Definition).
                    AddParameter("source", UserTypeEnum.TypeToString(item.Source)).
                    AddParameter("created_by", LoginStrategy.GetUserName()).
                    AddParameter("modified_by", LoginStrategy.GetUserName()).
                    ExecuteNonQueryManaged();

                // isProjectFile is passed through to GetIdentity together with the tables object
                // name.
                return GetIdentity(internalTransaction, DatabaseHelper.Objects.Tables.ObjectName, isProjectFile);
            },
            transaction);
        }

        public void UpdateManualTable(int tableId, string schema, string name, string title, string location, string type, string definition, bool updateDefinition, bool updateLocation, string source, DbTransaction transaction = null)
        {
            // Unlike most methods here, this runs directly on the given transaction without
            // RunTransactionally. The updateDefinition and updateLocation flags are sent as
            // parameters, so the command itself decides whether the definition and location values
            // are applied.
            GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("schema", schema).
                AddParameter("name", name).
                AddParameter("table_id", tableId).
                AddParameter("title", title).
                AddParameter("location", location).
                AddParameter("type", type).
                AddParameter("definition", definition).
                AddParameter("update_definition", updateDefinition).
                AddParameter("update_location", updateLocation).
                AddParameter("source", source).
                AddParameter("modified_by", LoginStrategy.GetUserName()).
                ExecuteNonQueryManaged();
        }

        public virtual void UpdateTableFromManualImport(Table item, DbTransaction transaction = null, bool useSuffix = false)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                // useSuffix defaults to false but UpdateTablesFromManualImport always passes true.
                var command = GetCommand(method, internalTransaction, useSuffix).
                    AddParameter("table_id", item.Id).
                    AddParameter("title", item.Title).
                    AddParameter("description", item.Description).
                    AddParameter("description_plain", item.DescriptionPlain).
                    AddParameter("modified_by", LoginStrategy.GetUserName());

                // Custom-field parameters are added before executing, and the stored custom-field
                // values are updated afterwards within the same internal transaction, so both
                // writes share one transaction.
                SetCustomFieldsForUpdate(command, item, true);

                command.ExecuteNonQueryManaged();

                UpdateAllCustomFieldValues(item.Id, item.ObjectType, item.CustomFields, internalTransaction);
            }, transaction);
        }

        public void UpdateTablesFromManualImport(Table[] items, DbTransaction transaction = null, Action<Table, DbTransaction> additionalAction = null)
        {
            // The action wraps each table update with useSuffix set to true; combining delegates
            // with += makes a multicast delegate, so each invocation calls the update first and
            // then additionalAction with the same table and transaction.
            Action<Table, DbTransaction> action = (x, y) => UpdateTableFromManualImport(x, y, true);
            if (additionalAction != null)
                action += additionalAction;

            // The combined action, the items and the caller's transaction are handed to
            // RunTransactionally together.
            this.RunTransactionally(action, items, transaction);
        }

        protected void DeleteTableFromAllModules(ObjectId item, DbTransaction transaction = null)
        {
            // Removes every module link of the table; the update methods call this before
            // InsertTableToModule so the final links equal the supplied module list.
            GetCommand(MethodBase.GetCurrentMethod(), transaction).AddParameter("table_id", item.BaseId).ExecuteNonQueryManaged();
        }

        protected void InsertTableToModule(ObjectIdTypeForModule item, DbTransaction transaction = null)
        {
            // Adds one link per call; the update methods pass one ObjectIdTypeForModule per
            // selected module, and an empty module array leaves the table with no links.
            GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("object_id", item.BaseId).
                AddParameter("module_id", item.ModuleId).
                AddParameter("created_by", LoginStrategy.GetUserName()).
                AddParameter("modified_by", LoginStrategy.GetUserName()).
                ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Shared by UpdateTableServer (useSuffix false) and UpdateTableCE (useSuffix true);
        /// virtual so subclasses can replace how the information is written.
        /// </summary>
        protected virtual void UpdateTableInformation(ObjectIdTitleDescriptionCustomFields item, DbTransaction transaction = null, bool useSuffix = false)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                var command = GetCommand(method, internalTransaction, useSuffix).
                    AddParameter("table_id", item.BaseId).
                    AddParameter("title", item.Title).
                    AddParameter("location", item.Location).
                    AddParameter("description", item.Description).
                    AddParameter("description_plain", item.DescriptionPlain).
                    AddParameter("modified_by", LoginStrategy.GetUserName());

                // The item carries the custom fields, which are added as parameters before the
                // main update and written again through UpdateAllCustomFieldValues after it.
                SetCustomFieldsForUpdate(command, item, true);

                command.ExecuteNonQueryManaged();

                UpdateAllCustomFieldValues(item.BaseId, item.ObjectType, item.CustomFields, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Same steps as UpdateTableInformation but reads from a Table, using Id instead of BaseId.
        /// </summary>
        protected virtual void UpdateTableInformationWithCustomFields(Table item, DbTransaction transaction = null, bool useSuffix = false)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                var command = GetCommand(method, internalTransaction, useSuffix).
                    AddParameter("table_id", item.Id).
                    AddParameter("title", item.Title).
                    AddParameter("location", item.Location).
                    AddParameter("description", item.Description).
                    AddParameter("description_plain", item.DescriptionPlain).
                    AddParameter("modified_by", LoginStrategy.GetUserName());

                SetCustomFieldsForUpdate(command, item, true);

                command.ExecuteNonQueryManaged();

                UpdateAllCustomFieldValues(item.Id, item.ObjectType, item.CustomFields, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// There is no empty-list check here: an empty list gives an empty tables_IDs string and
        /// the command still runs, and a null list makes string.Join throw ArgumentNullException.
        /// </summary>
        public void UpdateTablesDatabase(List<int> tablesIds, int targetDatabaseId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally((internalTransaction) =>
            {
                // For ids 2 and 5 moved to database 7, tables_IDs is "2,5" and target_database_id
                // is 7.
                GetCommand(method, internalTransaction).
                    AddCustomParameter("tables_IDs", string.Join(@",", tablesIds)).
                    AddParameter("target_database_id", targetDatabaseId).
                    AddParameter("modified_by", LoginStrategy.GetUserName()).
                    ExecuteNonQueryManaged();
            }, transaction);
        }
    }
}
