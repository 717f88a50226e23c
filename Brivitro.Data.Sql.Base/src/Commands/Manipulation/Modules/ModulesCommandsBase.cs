/*
 * Runs the SQL data commands for modules. It deletes and inserts modules, links and unlinks tables
 * and procedures to a module, and updates a module's properties, order, database and custom
 * fields. Each operation gets its command by passing its own reflected method to GetCommand, binds
 * values with AddParameter or AddCustomParameter, and runs the command with
 * ExecuteNonQueryManaged. Multi-step work is wrapped in RunTransactionally, and the internal
 * transaction it supplies is passed down to every nested call. Linking or unlinking an object
 * first reads the object's feedback counts and adds them to, or subtracts them from, the module's
 * counters, except when isProjectFile is true, in which case only the link is written.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using static Brivitro.Data.Base.Commands.Parameters.Types.BaseWithCustomFields;
using Brivitro.Data.Base.Commands.Parameters.Types.Enums;
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Base.Interfaces.Manipulation.Modules;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Select.Procedures;
using Brivitro.Data.Sql.Base.Commands.Select.Tables;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.FeedbackWidgetData;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Modules
{
    /// <summary>
    /// Generic over the connection type, so any DbConnection provider with a parameterless
    /// constructor can back these commands; the same ConnectionType is reused for the table and
    /// procedure helpers created below.
    /// </summary>
    public class ModulesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IModulesCommands
            where ConnectionType : DbConnection, new()
    {
        public void DeleteModules(List<int> ids, DbTransaction transaction = null)
        {
            // A null or empty id list is a no-op, so no command is built or sent.
            if (ids == null || ids.Count == 0)
                return;
            // The ids are joined into one comma-separated text such as "3,7,9" and bound as the
            // custom IDS parameter, so one command covers the whole list.
            var command = GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction).AddCustomParameter("IDS", string.Join(",", ids));
            command.ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Unlike DeleteModules, this runs without a RunTransactionally wrapper, so the pieces use
        /// whatever transaction the caller passed, or none.
        /// </summary>
        public void DeleteModulesCE(List<int> ids, DbTransaction transaction = null)
        {
            if (ids == null || ids.Count == 0)
                return;
            var separator = new string[] { "GO" };
            // The command text is split on every occurrence of the text "GO" (case-sensitive, no
            // trimming), and each piece is sent as its own command.
            var splittedCommandText = GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction).CommandText.Split(separator, StringSplitOptions.None);
            foreach (var commandText in splittedCommandText)
            {
                // Each piece gets its own IDS parameter because a parameter belongs to one
                // command; the same joined id list is bound every time.
                var commandCE = CreateCommand(commandText, transaction).AddCustomParameter("IDS", string.Join(",", ids));
                commandCE.ExecuteNonQueryManaged();
            }

        }

        /// <summary>
        /// Deletes each item's module link inside one transaction, with DeleteModuleObject as the
        /// per-item function for RunTransactionallyForListResult.
        /// </summary>
        public List<ValueWithDataArrayResult<int, int>> DeleteModuleObjects(ObjectIdTypeForModule[] items, DbTransaction transaction = null)
        {
            if (items != null && items.Length > 0)
                return RunTransactionally(internalTransacton => RunTransactionallyForListResult(internalTransacton,
                    new FuncData<ObjectIdTypeForModule, ValueWithDataArrayResult<int, int>>(DeleteModuleObject, items)), transaction);
            // A null or empty array returns an empty list without opening a transaction.
            return new List<ValueWithDataArrayResult<int, int>>();
        }

        /// <summary>
        /// Unlinks a table from a module in three steps, all passed the same internalTransaction:
        /// read the table's feedback counts, subtract them from the module counters, then delete
        /// the link row.
        /// </summary>
        protected virtual ValueWithDataArrayResult<int, int> DeleteModuleTable(ObjectIdTypeForModule item, DbTransaction transaction = null)
        {
            var method = System.Reflection.MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {

                // A separate table command helper is built from this instance's configuration,
                // then pointed at this.Connection so its read runs on the same connection as the
                // internal transaction.
                TablesCommandsBase<ConnectionType> tableCommands = new TablesCommandsBase<ConnectionType>(ConfigurationData, ConfigurationData.ConnectionString);
                tableCommands.SetConnection(this.Connection);

                // The counts are read by item.BaseId, and the counter update that follows must
                // receive them; a null result would throw when
                // DecreaseModuleCountersOnObjectDelete reads its properties.
                FeedbackWidgetDataObject objectsFeedbackWidgetData = tableCommands.GetObjectsFeedbackWidgetData(item.BaseId,internalTransaction);
                DecreaseModuleCountersOnObjectDelete(item.ModuleId, objectsFeedbackWidgetData, internalTransaction);

                // The delete command is fetched for DeleteModuleTable's own method, captured
                // before the lambda, so the lambda does not report itself as the current method.
                PreformDeleteModuleObject(item, GetCommand(method, internalTransaction));
            }, transaction);

            // The result is built regardless of rows affected: value 0 and an array holding only
            // the base id, e.g. BaseId 42 gives (0, [42]).
            return new ValueWithDataArrayResult<int, int>(0, new int[] { item.BaseId});
        }
        /// <summary>
        /// Same sequence as DeleteModuleTable, but the counts come from a procedure command helper.
        /// </summary>
        protected virtual ValueWithDataArrayResult<int, int> DeleteModuleProcedure(ObjectIdTypeForModule item, DbTransaction transaction = null)
        {
            var method = System.Reflection.MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {

                ProceduresCommandsBase<ConnectionType> procedureCommands = new ProceduresCommandsBase<ConnectionType>(ConfigurationData, ConfigurationData.ConnectionString);
                procedureCommands.SetConnection(this.Connection);

                FeedbackWidgetDataObject objectsFeedbackWidgetData = procedureCommands.GetObjectsFeedbackWidgetData(item.BaseId,internalTransaction);
                DecreaseModuleCountersOnObjectDelete(item.ModuleId, objectsFeedbackWidgetData, internalTransaction);

                PreformDeleteModuleObject(item, GetCommand(method, internalTransaction));
            }, transaction);

            return new ValueWithDataArrayResult<int, int>(0, new int[] { item.BaseId});
        }

        /// <summary>
        /// Chooses the table or procedure path from item.Type via DbObject.IsDbObjectType; a table
        /// match is checked first and wins.
        /// </summary>
        protected ValueWithDataArrayResult<int, int> DeleteModuleObject(ObjectIdTypeForModule item, DbTransaction transaction = null)
        {
            if (DbObject.IsDbObjectType(item.Type, DbObject.ObjectType.Table))
            {
                return DeleteModuleTable(item, transaction);
            }
            if (DbObject.IsDbObjectType(item.Type, DbObject.ObjectType.Procedure))
            {
                return DeleteModuleProcedure(item, transaction);
            }

			// Any other object type is skipped: nothing is executed and null is handed back to the
			// list helper for that item.
			return null;
        }
        private void DecreaseModuleCountersOnObjectDelete(int? moduleId, FeedbackWidgetDataObject data, DbTransaction transaction = null)
        {
            var method = System.Reflection.MethodBase.GetCurrentMethod();

            // Wrapped in RunTransactionally so it joins the caller's transaction when one is
            // passed, as the delete paths do.
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction).AddParameter("module_id", moduleId).
                                                        AddParameter("comments_count", data.CommentsCount).
                                                        AddParameter("todos_count", data.TodosCount).
                                                        AddParameter("open_todos_count", data.OpenTodosCount).
                                                        AddParameter("warnings_count", data.WarningsCount).
                                                        AddParameter("open_warnings_count", data.OpenWarningsCount).
                                                        AddParameter("modified_by", LoginStrategy.GetUserName()).ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// isProjectFile only selects the per-item function: InsertModuleObjectCE skips the counter
        /// update, while InsertModuleObject includes it.
        /// </summary>
        public List<ValueWithDataArrayResult<int, int>> InsertModuleObjects(ObjectIdTypeForModule[] items, bool isProjectFile, DbTransaction transaction = null)
        {
            if (isProjectFile)
            {
                if (items != null && items.Length > 0)
                    return RunTransactionally(internalTransacton => RunTransactionallyForListResult(internalTransacton,
                        new FuncData<ObjectIdTypeForModule, ValueWithDataArrayResult<int, int>>(InsertModuleObjectCE, items)), transaction);
            }
            else
            {
                if (items != null && items.Length > 0)
                    return RunTransactionally(internalTransacton => RunTransactionallyForListResult(internalTransacton,
                        new FuncData<ObjectIdTypeForModule, ValueWithDataArrayResult<int, int>>(InsertModuleObject, items)), transaction);
            }
            // Reached only when items is null or empty, whatever isProjectFile is, and returns an
            // empty list.
            return new List<ValueWithDataArrayResult<int, int>>();
        }

        /// <summary>
        /// Routes by object type like InsertModuleObject, but passes true so the table or procedure
        /// insert writes only the link row.
        /// </summary>
        protected ValueWithDataArrayResult<int, int> InsertModuleObjectCE(ObjectIdTypeForModule item, DbTransaction transaction = null)
        {
            if (DbObject.IsDbObjectType(item.Type, DbObject.ObjectType.Table))
            {
                return InsertModuleTable(item, true, transaction);
            }
            if (DbObject.IsDbObjectType(item.Type, DbObject.ObjectType.Procedure))
            {
                return InsertModuleProcedure(item, true, transaction);
            }

            return null;
        }
        /// <summary>
        /// Routes by object type and passes false, so the insert also adds the object's feedback
        /// counts to the module counters; other types return null.
        /// </summary>
        protected ValueWithDataArrayResult<int, int> InsertModuleObject(ObjectIdTypeForModule item, DbTransaction transaction = null)
        {
            if (DbObject.IsDbObjectType(item.Type, DbObject.ObjectType.Table))
            {
                return InsertModuleTable(item, false, transaction);
            }
            if (DbObject.IsDbObjectType(item.Type, DbObject.ObjectType.Procedure))
            {
                return InsertModuleProcedure(item, false, transaction);
            }

            return null;
        }
        /// <summary>
        /// Links a table to a module; when IsProjectFile is false, the feedback counts are read and
        /// added to the module counters before the link row is inserted, all on the same
        /// internalTransaction.
        /// </summary>
        protected ValueWithDataArrayResult<int, int> InsertModuleTable(ObjectIdTypeForModule item, bool IsProjectFile, DbTransaction transaction = null)
        {
            var method = System.Reflection.MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                if (!IsProjectFile)
                {
                    // As in the delete path, the helper shares this.Connection so its read joins
                    // the internal transaction.
                    TablesCommandsBase<ConnectionType> tableCommands = new TablesCommandsBase<ConnectionType>(ConfigurationData, ConfigurationData.ConnectionString);
                    tableCommands.SetConnection(this.Connection);

                    FeedbackWidgetDataObject objectsFeedbackWidgetData = tableCommands.GetObjectsFeedbackWidgetData(item.BaseId, internalTransaction);

                    IncreaseModuleCountersOnObjectInsert(item.ModuleId, objectsFeedbackWidgetData, internalTransaction);
                }

                // The link insert runs in both branches; only the counter step depends on
                // IsProjectFile.
                PerformInsertModuleObject(item, GetCommand(method, internalTransaction));
            }, transaction);

            // Returns (0, [BaseId]) just as the delete paths do, whether or not the counters were
            // touched.
            return new ValueWithDataArrayResult<int, int>(0, new int[] { item.BaseId});
        }
        /// <summary>
        /// Procedure counterpart of InsertModuleTable; the helper is a ProceduresCommandsBase even
        /// though its variable is named tableCommands.
        /// </summary>
        protected ValueWithDataArrayResult<int, int> InsertModuleProcedure(ObjectIdTypeForModule item, bool isProjectFile, DbTransaction transaction = null)
        {
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                if (!isProjectFile)
                {
                    ProceduresCommandsBase<ConnectionType> tableCommands = new ProceduresCommandsBase<ConnectionType>(ConfigurationData, ConfigurationData.ConnectionString);
                    tableCommands.SetConnection(this.Connection);

                    FeedbackWidgetDataObject objectsFeedbackWidgetData = tableCommands.GetObjectsFeedbackWidgetData(item.BaseId, internalTransaction);

                    IncreaseModuleCountersOnObjectInsert(item.ModuleId, objectsFeedbackWidgetData, internalTransaction);
                }
                PerformInsertModuleObject(item, GetCommand(method, internalTransaction));
            }, transaction);

            return new ValueWithDataArrayResult<int, int>(0, new int[] { item.BaseId});
        }

        /// <summary>
        /// Binds the object and module ids plus the current user as both creator and modifier, then
        /// executes the given command; the caller supplies a command already tied to its
        /// transaction.
        /// </summary>
        private void PerformInsertModuleObject(ObjectIdTypeForModule item, DbCommand command)
        {
            command.AddParameter("object_id", item.BaseId).
                                      AddParameter("module_id", item.ModuleId).
                                      AddParameter("created_by", LoginStrategy.GetUserName()).
                                      AddParameter("modified_by", LoginStrategy.GetUserName()).ExecuteNonQueryManaged();
        }
        /// <summary>
        /// Direct overload taking plain ids: it binds the same four parameters as
        /// PerformInsertModuleObject but never reads or changes module counters and opens no
        /// transaction of its own.
        /// </summary>
        public void InsertModuleTable(int moduleId, int objectId, DbTransaction transaction = null)
        {
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            GetCommand(method, transaction).AddParameter("object_id", objectId).
                                      AddParameter("module_id", moduleId).
                                      AddParameter("created_by", LoginStrategy.GetUserName()).
                                      AddParameter("modified_by", LoginStrategy.GetUserName()).ExecuteNonQueryManaged();
        }
        /// <summary>
        /// Procedure version of the plain-id insert, with the same parameters and likewise no
        /// counter update.
        /// </summary>
        public void InsertModuleProcedure(int moduleId, int objectId, DbTransaction transaction = null)
        {
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            GetCommand(method, transaction).AddParameter("object_id", objectId).
                                      AddParameter("module_id", moduleId).
                                      AddParameter("created_by", LoginStrategy.GetUserName()).
                                      AddParameter("modified_by", LoginStrategy.GetUserName()).ExecuteNonQueryManaged();
        }
        /// <summary>
        /// Mirror of DecreaseModuleCountersOnObjectDelete with the same seven parameters, used on
        /// the insert paths to add the counts; data must not be null.
        /// </summary>
        private void IncreaseModuleCountersOnObjectInsert(int? moduleId, FeedbackWidgetDataObject data, DbTransaction transaction = null)
        {
            var method = System.Reflection.MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction).AddParameter("module_id", moduleId).
                        AddParameter("comments_count", data.CommentsCount).
                        AddParameter("todos_count", data.TodosCount).
                        AddParameter("open_todos_count", data.OpenTodosCount).
                        AddParameter("warnings_count", data.WarningsCount).
                        AddParameter("open_warnings_count", data.OpenWarningsCount).
                        AddParameter("modified_by", LoginStrategy.GetUserName()).ExecuteNonQueryManaged();
            }, transaction);

        }
        /// <summary>
        /// Passes the configuration and the fixed text "Manipulation.Modules" to the base
        /// constructor; connectionString is not forwarded.
        /// </summary>
        public ModulesCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, @"Manipulation.Modules")
        { }

        /// <summary>
        /// Runs outside RunTransactionally; a null ordinalPosition is bound as given.
        /// </summary>
        public void UpdateModuleOrdinalPosition(int moduleId, int? ordinalPosition, DbTransaction transaction = null)
        {
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            var command = GetCommand(method, transaction).AddParameter("module_id", moduleId).
                                                          AddParameter("ordinal_position", ordinalPosition).
                                                          AddParameter("modified_by", LoginStrategy.GetUserName());
            command.ExecuteNonQueryManaged();
        }
        /// <summary>
        /// Inserts a module row with its ERD and display settings, stamping the current user as
        /// creator and modifier; useSuffix is forwarded to GetCommand.
        /// </summary>
        public virtual int? InsertModule(int databaseId, string title, string description, string descriptionPlain, string erdLinkStyle, bool erdShowTypes, string displayDocumentationNameMode, bool erdShowNullable, DbTransaction transaction = null, bool useSuffix = false)
        {
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            return RunTransactionally(internalTransaction =>
            {
                var command = GetCommand(method, internalTransaction, useSuffix:useSuffix).AddParameter("database_id", databaseId).
                                                                  AddParameter("title", title).
                                                                  AddParameter("description", description).
                                                                  AddParameter("description_plain", descriptionPlain).
                                                                  AddParameter("erd_link_style", erdLinkStyle).
                                                                  AddParameter("erd_show_types", erdShowTypes).
                                                                  AddParameter("display_documentation_name_mode", displayDocumentationNameMode).
                                                                  AddParameter("erd_show_nullable", erdShowNullable).
                                                                  AddParameter("created_by", LoginStrategy.GetUserName()).
                                                                  AddParameter("modified_by", LoginStrategy.GetUserName());
                command.ExecuteNonQueryManaged();
                // The new id is read with GetIdentity on the same internal transaction, right
                // after the insert, and returned as the method's result.
                return GetIdentity(internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Updates module fields and custom fields in one transaction, in order: the main row
        /// first, then every custom field value.
        /// </summary>
        public virtual void UpdateModule(int moduleId, string title, string description, string descriptionPlain, string erdLinkStyle, bool erdShowTypes, string displayDocumentationNameMode, Dictionary<string, CustomFieldWithValue> customFields, bool erdShowNullable, DbTransaction transaction = null, bool useSuffix = false)
        {
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                var command = GetCommand(method, internalTransaction, useSuffix: useSuffix).AddParameter("module_id", moduleId).
                                                                  AddParameter("title", title).
                                                                  AddParameter("description", description).
                                                                  AddParameter("description_plain", descriptionPlain).
                                                                  AddParameter("erd_link_style", erdLinkStyle).
                                                                  AddParameter("erd_show_types", erdShowTypes).
                                                                  AddParameter("display_documentation_name_mode", displayDocumentationNameMode).
                                                                  AddParameter("erd_show_nullable", erdShowNullable).
                                                                  AddParameter("modified_by", LoginStrategy.GetUserName());
                // Custom field columns are added to the update command before it executes, so they
                // are written in the same statement as the fixed fields.
                SetCustomFieldsForUpdate(command, customFields, true);

                command.ExecuteNonQueryManaged();

                // Custom field values are then stored for the module under the fixed object type
                // "MODULE", on the same internal transaction.
                UpdateAllCustomFieldValues(moduleId, "MODULE", customFields, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Sets one field to the same value on many modules at once; a null or empty id list
        /// returns before any command is built.
        /// </summary>
        public void BulkCopyModulesUpdate(List<int> ids, string value, string fieldName, DbTransaction transaction = null)
        {
            if (ids == null || ids.Count == 0)
                return;
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                // The value is bound as a normal parameter, while the field name and the joined id
                // list (e.g. [3,7] becomes "3,7") go through AddCustomParameter.
                var command = GetCommand(method, internalTransaction).AddParameter("value", value).
                                                              AddCustomParameter("FIELD_NAME", fieldName).
                                                              AddCustomParameter("IDS", string.Join(",", ids)).
            AddParameter("modified_by", LoginStrategy.GetUserName());
                command.ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Updates several fields of one module in a single command; a null or empty dictionary
        /// returns without touching the database.
        /// </summary>
        public void BulkCopyModulesUpdateSingleModule(int id, Dictionary<string, object> keyValuePairs, DbTransaction transaction = null)
        {
            if (keyValuePairs == null || keyValuePairs.Count == 0)
                return;
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                var command = GetCommand(method, internalTransaction).AddParameter("module_id", id).
                                                              AddParameter("modified_by", LoginStrategy.GetUserName()); ;
                // SetFields adds one parameter per entry and the UPDATE_FIELDS assignment list
                // that the command uses.
                SetFields(command, keyValuePairs);
                command.ExecuteNonQueryManaged();
            }, transaction);
        }

        protected void SetFields(DbCommand command, Dictionary<string, object> keyValuePairs)
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (var keyValuePair in keyValuePairs)
            {
                stringBuilder.Append(keyValuePair.Key);
                stringBuilder.Append("=");
                stringBuilder.Append("@" + keyValuePair.Key);
                // The separator is left off only for the last entry: dictionary keys are unique,
                // so only the final pair equals LastOrDefault; LastOrDefault is recomputed on
                // every pass.
                if (!keyValuePairs.LastOrDefault().Equals(keyValuePair))
                {
                    stringBuilder.Append(", ");
                }
                command.AddParameter(keyValuePair.Key, keyValuePair.Value);
            }
            // Added after the loop so the assignment list is complete before it is bound.
            command.AddCustomParameter("UPDATE_FIELDS", stringBuilder.ToString());
        }

        /// <summary>
        /// Same steps as UpdateModule, but all values come from the Module object, including its
        /// custom fields.
        /// </summary>
        public virtual void UpdateModuleWithCustomFields(Module item, DbTransaction transaction = null, bool useSuffix = false)
        {
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                var command = GetCommand(method, internalTransaction, useSuffix: useSuffix).AddParameter("module_id", item.Id).
                                                                  AddParameter("title", item.Title).
                                                                  AddParameter("description", item.Description).
                                                                  AddParameter("description_plain", item.DescriptionPlain).
                                                                  AddParameter("erd_link_style", item.ErdLinkStyle).
                                                                  AddParameter("erd_show_types", item.ErdShowTypes).
                                                                  AddParameter("display_documentation_name_mode", item.DisplayDocumentationNameMode).
                                                                  AddParameter("erd_show_nullable", item.ErdShowNullable).
                                                                  AddParameter("modified_by", LoginStrategy.GetUserName());
                SetCustomFieldsForUpdate(command, item, true);

                command.ExecuteNonQueryManaged();

                // Unlike UpdateModule, the object type comes from item.ObjectType rather than the
                // fixed text "MODULE".
                UpdateAllCustomFieldValues(item.Id, item.ObjectType, item.CustomFields, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Binds the object and module ids to the given delete command and executes it; it adds no
        /// user parameter.
        /// </summary>
        protected void PreformDeleteModuleObject(ObjectIdTypeForModule item, DbCommand command)
        {
            command.AddParameter("object_id", item.BaseId).
                                      AddParameter("module_id", item.ModuleId).
                                      ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Moves the listed modules to targetDatabaseId; there is no empty check, so an empty list
        /// is joined into an empty modules_IDs text, and a null list makes string.Join throw.
        /// </summary>
        public void UpdateModulesDatabase(List<int> modulesIds, int targetDatabaseId, DbTransaction transaction = null)
        {
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                var command = GetCommand(method, internalTransaction).AddCustomParameter("modules_IDs", string.Join(",", modulesIds)).
                                                                                          AddParameter("target_database_id", targetDatabaseId).
                                                                                          AddParameter("modified_by", LoginStrategy.GetUserName());
                command.ExecuteNonQueryManaged();
            }, transaction);
        }
        /// <summary>
        /// Clears the ordinal positions of the modules of one database and records the current user
        /// as modifier, inside RunTransactionally.
        /// </summary>
        public void RemoveDatabaseModulesOrdinalPosition(int databaseId, DbTransaction transaction = null)
        {
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                var command = GetCommand(method, internalTransaction).AddParameter("database_id", databaseId).
                                                              AddParameter("modified_by", LoginStrategy.GetUserName());
                command.ExecuteNonQueryManaged();
            }, transaction);
        }
    }
}
