/*
 * Runs the write-side commands for stored procedures: module membership, descriptive text and
 * custom fields, bulk field updates, deletes, manually added procedures and moving procedures to
 * another database. Each command comes from GetCommand, which receives the calling method's
 * reflection handle rather than SQL text, is given its values through AddParameter or
 * AddCustomParameter, and then runs through ExecuteNonQueryManaged. The composite update methods
 * chain several of the single-step public methods as ActionData entries inside one
 * RunTransactionally call, in a fixed order. Methods with Server in their name add feedback-count
 * steps around the membership change. Methods with CE in their name skip those steps and pass
 * useSuffix as true.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text;
using Brivitro.Data.Base.Commands.Parameters.Types;
using static Brivitro.Data.Base.Commands.Parameters.Types.BaseWithCustomFields;
using Brivitro.Data.Base.Interfaces.Manipulation.Procedures;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.DatabaseDefinition;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.FeedbackWidgetData;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Procedures
{
    //Server and also CE
    public class ProceduresCommandsBase<ConnectionType> : CommandsBase<ConnectionType>,
        IProceduresCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// The base receives the composed name "Manipulation.Procedures.Procedures", built with
        /// nameof so it follows namespace segment renames.
        /// </summary>
        public ProceduresCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, nameof(Manipulation) + "." + nameof(Procedures) + "." + nameof(Procedures))
        {
        }

        #region COMMON

        #region Server + CE

        /// <summary>
        /// Runs five steps in order in one RunTransactionally call: feedback cleanup, removal of
        /// every module link, insertion of the new links, the text and custom-field update, and the
        /// feedback re-application. UpdateProcedureModulesOnDelete runs while the old module links
        /// still exist, and UpdateProcedureModulesOnInsert runs only after the new ones are
        /// inserted, so reordering these steps changes which module set each feedback call sees. A
        /// null modulesIds throws from Select, and a null feedbackData makes both feedback steps
        /// return without doing anything.
        /// </summary>
        public void UpdateProcedureServer(int procedureId, string objectType, string title, string description,
            string descriptionSearch, int[] modulesIds, Dictionary<string, CustomFieldWithValue> customFields, FeedbackWidgetDataObject feedbackData, DbTransaction transaction = null)
        {
            // The two-argument lambda adapts UpdateProcedureInformation, which has a third
            // optional parameter, to the action shape. The lambda leaves useSuffix false, unlike
            // the CE variant.
            RunTransactionally(transaction, new ActionData<FeedbackWidgetDataObject>(UpdateProcedureModulesOnDelete, feedbackData),
                new ActionData<ObjectId>(DeleteProcedureFromAllModules, new ObjectId { BaseId = procedureId }),
                new ActionData<ObjectIdTypeForModule>(InsertProcedureToModule, modulesIds.Select(o => new ObjectIdTypeForModule
                {
                    BaseId = procedureId,
                    ModuleId = o
                }).ToArray()),
                new ActionData<ObjectIdTitleDescriptionCustomFields>(
                    (x, y) => UpdateProcedureInformation(x, y),
                    new ObjectIdTitleDescriptionCustomFields
                    {
                        BaseId = procedureId,
                        ObjectType = objectType,
                        Title = title,
                        Description = description,
                        DescriptionPlain = descriptionSearch,
                        CustomFields = customFields
                    }),
                new ActionData<FeedbackWidgetDataObject>(UpdateProcedureModulesOnInsert, feedbackData));
        }

        /// <summary>
        /// This is the same delete-links, insert-links, update-information sequence as
        /// UpdateProcedureServer, but with no feedback steps. UpdateProcedureInformation is called
        /// with useSuffix true, so GetCommand is asked for the suffixed command variant.
        /// </summary>
        public void UpdateProcedureCE(int procedureId, string objectType, string title, string description,
            string descriptionSearch, int[] modulesIds, Dictionary<string, CustomFieldWithValue> customFields, DbTransaction transaction = null)
        {
            // Each module id becomes one ObjectIdTypeForModule item. For example, procedure 12
            // with modules [4, 9] yields the items (12, 4) and (12, 9).
            RunTransactionally(transaction, new ActionData<ObjectId>(DeleteProcedureFromAllModules, new ObjectId { BaseId = procedureId }),
                new ActionData<ObjectIdTypeForModule>(InsertProcedureToModule, modulesIds.Select(o => new ObjectIdTypeForModule
                {
                    BaseId = procedureId,
                    ModuleId = o
                }).ToArray()),
                new ActionData<ObjectIdTitleDescriptionCustomFields>(
                    (x, y) => UpdateProcedureInformation(x, y, true),
                    new ObjectIdTitleDescriptionCustomFields
                    {
                        BaseId = procedureId,
                        ObjectType = objectType,
                        Title = title,
                        Description = description,
                        DescriptionPlain = descriptionSearch,
                        CustomFields = customFields
                    }));
        }

        #endregion
        #region Server

        /// <summary>
        /// This is the Procedure-object form of UpdateProcedureServer. The id and module ids are
        /// read from procedure.Id and each procedure.Modules entry's BaseId, and the whole object
        /// is passed on to UpdateProcedureInformationWithCustomFields.
        /// </summary>
        public void UpdateProcedureWithCustomFieldsServer(Procedure procedure, FeedbackWidgetDataObject feedbackData, DbTransaction transaction = null)
        {
            // The feedbackData bracketing serves the same purpose as in UpdateProcedureServer: the
            // first step sees the old module links and the last step sees the new ones.
            RunTransactionally(transaction, new ActionData<FeedbackWidgetDataObject>(UpdateProcedureModulesOnDelete, feedbackData),
                new ActionData<ObjectId>(DeleteProcedureFromAllModules, new ObjectId { BaseId = procedure.Id }),
                new ActionData<ObjectIdTypeForModule>(InsertProcedureToModule, procedure.Modules.Select(o => new ObjectIdTypeForModule
                {
                    BaseId = procedure.Id,
                    ModuleId = o.BaseId
                }).ToArray()),
                new ActionData<Procedure>((x, y) => UpdateProcedureInformationWithCustomFields(x, y), procedure)
                , new ActionData<FeedbackWidgetDataObject>(UpdateProcedureModulesOnInsert, feedbackData));
        }

        #endregion
        #region CE

        /// <summary>
        /// This is the CE counterpart of UpdateProcedureWithCustomFieldsServer. It has no feedback
        /// steps and requests the suffixed information command.
        /// </summary>
        public void UpdateProcedureWithCustomFieldsCE(Procedure procedure, DbTransaction transaction = null)
        {
            RunTransactionally(transaction, new ActionData<ObjectId>(DeleteProcedureFromAllModules, new ObjectId { BaseId = procedure.Id }),
                new ActionData<ObjectIdTypeForModule>(InsertProcedureToModule, procedure.Modules.Select(o => new ObjectIdTypeForModule
                {
                    BaseId = procedure.Id,
                    ModuleId = o.BaseId
                }).ToArray()),
            new ActionData<Procedure>(
                    (x, y) => UpdateProcedureInformationWithCustomFields(x, y, true), procedure)
            );
        }


        #endregion

        /// <summary>
        /// Removes every module link of the procedure in item.BaseId. The composite updates run it
        /// before InsertProcedureToModule, so the links inserted afterward end up replacing the old
        /// set entirely.
        /// </summary>
        public void DeleteProcedureFromAllModules(ObjectId item, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction: transaction)
                .AddParameter("procedure_id", item.BaseId)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Adds one procedure-to-module link. The current login name is stored as both creator and
        /// modifier.
        /// </summary>
        public void InsertProcedureToModule(ObjectIdTypeForModule item, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction: transaction)
                .AddParameter("object_id", item.BaseId)
                .AddParameter("module_id", item.ModuleId)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Sets one field to the same value on many procedures in a single command. The value is
        /// bound as a parameter. The field name and the comma-joined id list, for example [5, 8]
        /// giving "5,8", go in through AddCustomParameter. A null or empty id list returns before
        /// any command is built.
        /// </summary>
        public void BulkCopyProcedureUpdate(List<int> ids, string value, string fieldName, DbTransaction transaction = null)
        {
            if (ids == null || ids.Count == 0)
            {
                return;
            }

            // The method handle is captured outside the lambda because GetCurrentMethod called
            // inside the lambda would return the lambda's compiler-generated method instead.
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(
                internalTransaction => GetCommand(method, transaction: internalTransaction)
                    .AddParameter("value", value)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .AddCustomParameter("FIELD_NAME", fieldName)
                    .AddCustomParameter("IDS", string.Join(",", ids))
                    .ExecuteNonQueryManaged(), transaction);
        }

        /// <summary>
        /// Updates several columns of one procedure. The dictionary keys serve as both column names
        /// and parameter names, and a null or empty dictionary returns before any command is built.
        /// </summary>
        public void BulkCopyProcedureUpdateSingleProcedureUpdate(int id, Dictionary<string, object> keyValuePairs, DbTransaction transaction = null)
        {
            if (keyValuePairs == null || keyValuePairs.Count == 0)
            {
                return;
            }

            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(
                internalTransaction =>
                {
                    var command = GetCommand(method, transaction: internalTransaction)
                       .AddParameter("procedure_id", id)
                       .AddParameter("modified_by", LoginStrategy.GetUserName());
                    // SetFields must run before execution because it adds both the per-key
                    // parameters and the UPDATE_FIELDS clause the command needs.
                    SetFields(command, keyValuePairs);
                    command.ExecuteNonQueryManaged();
                }, transaction);
        }

        protected void SetFields(DbCommand command, Dictionary<string, object> keyValuePairs)
        {
            StringBuilder updateFields = new StringBuilder();
            foreach (var pair in keyValuePairs)
            {
                updateFields.Append(pair.Key);
                updateFields.Append("=");
                updateFields.Append("@" + pair.Key);
                if (!keyValuePairs.LastOrDefault().Equals(pair))
                {
                    updateFields.Append(", ");
                }
                command
                  .AddParameter(pair.Key, pair.Value);
            }
            command
              .AddCustomParameter("UPDATE_FIELDS", updateFields.ToString());
        }

        /// <summary>
        /// Updates the title, description and plain-text description. SetCustomFieldsForUpdate adds
        /// the custom-field parts to the same command before it runs. Afterward,
        /// UpdateAllCustomFieldValues writes the field values using internalTransaction, so both
        /// writes belong to one transaction. Unlike the WithCustomFields variant, this method also
        /// binds created_by.
        /// </summary>
        public virtual void UpdateProcedureInformation(ObjectIdTitleDescriptionCustomFields item, DbTransaction transaction = null, bool useSuffix = false)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(
                internalTransaction =>
                {
                    var command = GetCommand(method, transaction: internalTransaction, useSuffix: useSuffix)
                        .AddParameter("procedure_id", item.BaseId)
                        .AddParameter("title", item.Title)
                        .AddParameter("description", item.Description)
                        .AddParameter("description_plain", item.DescriptionPlain)
                        .AddParameter("created_by", LoginStrategy.GetUserName())
                        .AddParameter("modified_by", LoginStrategy.GetUserName());
                    SetCustomFieldsForUpdate(command, item, true);
                    command.ExecuteNonQueryManaged();
                    // This call runs only after the main command has executed, and it receives
                    // item.CustomFields as supplied, which may differ from what
                    // SetCustomFieldsForUpdate placed into the command.
                    UpdateAllCustomFieldValues(item.BaseId, item.ObjectType, item.CustomFields, internalTransaction);
                }, transaction);
        }

        /// <summary>
        /// This is the Procedure-object form of UpdateProcedureInformation. It uses item.Id as the
        /// key and binds only modified_by as the user stamp.
        /// </summary>
        public virtual void UpdateProcedureInformationWithCustomFields(Procedure item, DbTransaction transaction = null, bool useSuffix = false)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(
                internalTransaction =>
                {
                    var command = GetCommand(method, transaction: internalTransaction, useSuffix: useSuffix)
                        .AddParameter("procedure_id", item.Id)
                        .AddParameter("title", item.Title)
                        .AddParameter("description", item.Description)
                        .AddParameter("description_plain", item.DescriptionPlain)
                        .AddParameter("modified_by", LoginStrategy.GetUserName());
                    SetCustomFieldsForUpdate(command, item, true);
                    command.ExecuteNonQueryManaged();
                    UpdateAllCustomFieldValues(item.Id, item.ObjectType, item.CustomFields, internalTransaction);
                }, transaction);
        }

        /// <summary>
        /// Before the bulk delete, each procedure's feedback data is read through a select-side
        /// command object that shares this instance's Connection. That data is applied to the
        /// database-level and module-level counters, and all of it happens inside the same internal
        /// transaction. The reads come first so each procedure's data is fetched before the final
        /// command runs. A null or empty id list returns immediately, before the select object is
        /// even created.
        /// </summary>
        public void DeleteProcedures(List<int> ids, string objectType, DbTransaction transaction = null)
        {
            if (ids == null || ids.Count == 0)
            {
                return;
            }

            MethodBase method = MethodBase.GetCurrentMethod();
            Brivitro.Data.Sql.Base.Commands.Select.Procedures.ProceduresCommandsBase<ConnectionType> feedbackCommands = new Brivitro.Data.Sql.Base.Commands.Select.Procedures.ProceduresCommandsBase<ConnectionType>(ConfigurationData, ConfigurationData.ConnectionString);
            // Sharing the connection lets the feedback reads run on the same connection as
            // internalTransaction.
            feedbackCommands.SetConnection(Connection);
            RunTransactionally(
                internalTransaction =>
                {
                    foreach (int id in ids)
                    {
                        // A null result makes both calls that follow return without acting, so
                        // that procedure contributes nothing to the counter updates.
                        var data = feedbackCommands.GetObjectsFeedbackWidgetData(id, internalTransaction);
                        UpdateProcedureDatabaseOnDelete(id, objectType, data, internalTransaction);
                        UpdateProcedureModulesOnDelete(data, internalTransaction);
                    }
                    // For ids [3, 7, 9], IDS becomes "3,7,9" and all three are handled by this
                    // single command.
                    GetCommand(method, transaction: internalTransaction, useSuffix: false)
                        .AddCustomParameter("IDS", string.Join(",", ids))
                        .AddParameter("object_type", objectType)
                        .ExecuteNonQueryManaged();
                }, transaction);
        }

        #endregion

        #region CE
        /// <summary>
        /// Splits the command text on every "GO" and runs each piece as its own command with the
        /// same IDS and object_type. The split is case-sensitive and keeps empty pieces: "A GO B"
        /// yields "A " and " B". The pieces are not wrapped in RunTransactionally; each is created
        /// directly with the caller's transaction, which may be null. Feedback counters are not
        /// touched here.
        /// </summary>
        public void DeleteProceduresCE(List<int> ids, string objectType, DbTransaction transaction = null)
        {
            if (ids == null || ids.Count == 0)
            {
                return;
            }
            MethodBase method = MethodBase.GetCurrentMethod();
            var queries = GetCommand(method, transaction: transaction, useSuffix: false).CommandText.Split(new string[] { "GO" }, StringSplitOptions.None);
            foreach (var query in queries)
            {
                CreateCommand(query, transaction)
                    .AddCustomParameter("IDS", string.Join(",", ids))
                    .AddParameter("object_type", objectType)
                    .ExecuteNonQueryManaged();
            }
        }

        public void UpdateProcedureDatabaseOnDelete(int procedureId, string objectType, FeedbackWidgetDataObject data,
            DbTransaction transaction = null)
        {
            if (data == null)
            {
                return;
            }
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(
                internalTransaction =>
                {
                    GetCommand(method, transaction: internalTransaction, useSuffix: false)
                        .AddParameter("procedure_id", procedureId)
                        .AddParameter("object_type", objectType)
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
        /// Takes the procedure id from data.Id rather than from a separate argument, so the caller
        /// must pass data belonging to the intended procedure. Null data returns without running
        /// anything.
        /// </summary>
        public void UpdateProcedureModulesOnDelete(FeedbackWidgetDataObject data, DbTransaction transaction = null)
        {
            if (data == null)
            {
                return;
            }
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(
                internalTransaction =>
                {
                    GetCommand(method, transaction: internalTransaction, useSuffix: false)
                        .AddParameter("procedure_id", data.Id)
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
        /// Binds the same values as UpdateProcedureModulesOnDelete but requests this method's own
        /// command. UpdateProcedureServer calls it after the new module links exist.
        /// </summary>
        public void UpdateProcedureModulesOnInsert(FeedbackWidgetDataObject data, DbTransaction transaction = null)
        {
            if (data == null)
            {
                return;
            }
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(
                internalTransaction =>
                {
                    GetCommand(method, transaction: internalTransaction, useSuffix: false)
                        .AddParameter("procedure_id", data.Id)
                        .AddParameter("comments_count", data.CommentsCount)
                        .AddParameter("todos_count", data.TodosCount)
                        .AddParameter("open_todos_count", data.OpenTodosCount)
                        .AddParameter("warnings_count", data.WarningsCount)
                        .AddParameter("open_warnings_count", data.OpenWarningsCount)
                        .AddParameter("modified_by", LoginStrategy.GetUserName())
                        .ExecuteNonQueryManaged();
                }, transaction);
        }
        #endregion

        #region Manual

        /// <summary>
        /// Inserts the procedure and reads back its identity inside one internal transaction,
        /// returning that value, which may be null. isProjectFile is passed through only to
        /// GetIdentity, together with the procedures object name. Source is converted with
        /// UserTypeEnum.TypeToString, while every other field is bound as given.
        /// </summary>
        public int? InsertManualProcedure(ManualProcedure item, bool isProjectFile, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            return RunTransactionally(
                    internalTransaction =>
                    {
                        GetCommand(method, transaction: internalTransaction, useSuffix: false)
                            .AddParameter("database_id", item.DatabaseId)
                            .AddParameter("schema", item.Schema)
                            .AddParameter("name", item.Name)
                            .AddParameter("title", item.Title)
                            .AddParameter("description", item.Description)
                            .AddParameter("object_type", item.ObjectType)
                            .AddParameter("definition", item.Definition)
                            .AddParameter("status", item.Status).AddParameter("function_type", item.FunctionType)
                            .AddParameter("exists_in_DBMS", item.ExistsInDBMS)
                            .AddParameter("description_search", item.DescriptionSearch)
                            .AddParameter("subtype", item.Subtype)
                            .AddParameter("language", item.Language)
                            .AddParameter("source", UserTypeEnum.TypeToString(item.Source))
                            .AddParameter("created_by", LoginStrategy.GetUserName())
                            .AddParameter("modified_by", LoginStrategy.GetUserName())
                            .ExecuteNonQueryManaged();
                        // The identity is read after ExecuteNonQueryManaged, in the same
                        // transaction, so it refers to the row the insert just wrote.
                        return GetIdentity(internalTransaction, DatabaseHelper.Objects.Procedures.ObjectName, isProjectFile);
                    }
                , transaction);
        }

        /// <summary>
        /// Overwrites the editable fields of a manually added procedure. Unlike in
        /// InsertManualProcedure, source arrives here already as a string and is bound without
        /// conversion.
        /// </summary>
        public void UpdateManualProcedure(int procedureId,
            string schema, string name, string title, string type, string language, string definition, string source, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(
                internalTransaction =>
                {
                    GetCommand(method, transaction: internalTransaction, useSuffix: false)
                        .AddParameter("procedure_id", procedureId)
                        .AddParameter("schema", schema)
                        .AddParameter("name", name)
                        .AddParameter("title", title)
                        .AddParameter("type", type)
                        .AddParameter("language", language)
                        .AddParameter("definition", definition)
                        .AddParameter("source", source)
                        .AddParameter("modified_by", LoginStrategy.GetUserName())
                        .ExecuteNonQueryManaged();
                }, transaction);
        }

        #endregion

        /// <summary>
        /// Reassigns every listed procedure to targetDatabaseId with one command. The ids are
        /// joined with commas, for example [2, 6] giving "2,6". Unlike the bulk update and delete
        /// methods above, this method has no early return for an empty list.
        /// </summary>
        public void UpdateProceduresDatabase(List<int> proceduresIds, int targetDatabaseId, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(
                internalTransaction =>
                {
                    GetCommand(method, transaction: internalTransaction, useSuffix: false)
                        .AddCustomParameter("procedures_IDs", string.Join(",", proceduresIds))
                        .AddParameter("target_database_id", targetDatabaseId)
                        .AddParameter("modified_by", LoginStrategy.GetUserName())
                        .ExecuteNonQueryManaged();
                }, transaction);
        }
    }
}
