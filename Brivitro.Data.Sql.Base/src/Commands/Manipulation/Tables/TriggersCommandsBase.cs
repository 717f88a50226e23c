using System.Data.Common;
using System.Linq;
using System.Reflection;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Tables;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Manipulation.CustomFields;
using Brivitro.Data.Sql.Base.Commands.Select.Tables;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.Tables;
using Brivitro.Model.Data.FeedbackWidgetData;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Tables
{
    /// <summary>
    /// The base receives the configuration and the group name Manipulation.Tables.Triggers;
    /// ConnectionType is also used to build the Select-side command class during server deletes.
    /// </summary>
    public class TriggersCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ITriggersCommands
        where ConnectionType : DbConnection, new()
    {
        #region Constructors

        public TriggersCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Manipulation.Tables.Triggers")
        {
        }

        #endregion

        #region General group methods

        public void UpdateTriggers(Trigger[] items, DbTransaction transaction = null)
        {
            // UpdateTrigger is passed as a method group for the per-item action, together with the
            // caller's transaction.
            RunTransactionally<Trigger>(UpdateTrigger, items, transaction);
        }

        public void UpdateTrigger(Trigger item, DbTransaction transaction = null)
        {
            // Taken before the lambda, since GetCurrentMethod inside it would describe the lambda
            // and not UpdateTrigger.
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(
                internalTransaction =>
                {
                    var cmd = GetCommand(method, internalTransaction)
                        .AddParameter("trigger_id", item.TriggerId)
                        .AddParameter("description", item.Description)
                        .AddParameter("modified_by", LoginStrategy.GetUserName());

                    // Must come before ExecuteNonQueryManaged because it adds the custom-field
                    // parameters to cmd, so they are part of the executed command.
                    SetCustomFieldsForUpdate(cmd, item);

                    cmd.ExecuteNonQueryManaged();

                    // Custom-field values are written by a separate call that shares
                    // internalTransaction with the update above.
                    UpdateAllCustomFieldValues(item.TriggerId, item.ObjectType, item.CustomFields, internalTransaction);
                }, transaction);
        }

        /// <summary>
        /// This and the next two methods send identical parameters, the trigger id, five counts
        /// from data and modified_by, and differ only in the command their MethodBase selects; data
        /// must not be null because its properties are read directly.
        /// </summary>
        public void UpdateTableOnTriggerDelete(int triggerId, FeedbackWidgetDataObject data, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(
                internalTransaction =>
                {
                    GetCommand(method, internalTransaction)
                        .AddParameter("trigger_id", triggerId)
                        .AddParameter("comments_count", data.CommentsCount)
                        .AddParameter("todos_count", data.TodosCount)
                        .AddParameter("open_todos_count", data.OpenTodosCount)
                        .AddParameter("warnings_count", data.WarningsCount)
                        .AddParameter("open_warnings_count", data.OpenWarningsCount)
                        .AddParameter("modified_by", LoginStrategy.GetUserName())
                        .ExecuteNonQueryManaged();
                }, transaction);
        }

        public void UpdateTableModulesOnTriggerDelete(int triggerId, FeedbackWidgetDataObject data, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(
                internalTransaction =>
                {
                    GetCommand(method, internalTransaction)
                        .AddParameter("trigger_id", triggerId)
                        .AddParameter("comments_count", data.CommentsCount)
                        .AddParameter("todos_count", data.TodosCount)
                        .AddParameter("open_todos_count", data.OpenTodosCount)
                        .AddParameter("warnings_count", data.WarningsCount)
                        .AddParameter("open_warnings_count", data.OpenWarningsCount)
                        .AddParameter("modified_by", LoginStrategy.GetUserName())
                        .ExecuteNonQueryManaged();
                }, transaction);
        }

        public void UpdateTableDatabaseOnTriggerDelete(int triggerId, FeedbackWidgetDataObject data, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(
                internalTransaction =>
                {
                    GetCommand(method, internalTransaction)
                        .AddParameter("trigger_id", triggerId)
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
        /// true takes the project-file path, which skips the parent counter updates; false takes
        /// the server path.
        /// </summary>
        public void DeleteTriggers(int[] ids, bool isProjectFile, DbTransaction transaction = null)
        {
            if (isProjectFile)
            {
                DeleteTriggersCE(ids, transaction);
            }
            else
            {
                DeleteTriggersServer(ids, transaction);
            }
        }

        public void DeleteTriggersServer(int[] ids, DbTransaction transaction = null)
        {
            // Only BaseId is set on each ObjectId; an empty ids array gives an empty items array,
            // and a null one makes Select throw.
            var items = ids.Select(o => new ObjectId() { BaseId = o }).ToArray();
            RunTransactionally<ObjectId>(DeleteTriggerServer, items, transaction);
        }

        public void DeleteTriggerServer(ObjectId id, DbTransaction transaction = null)
        {
            RunTransactionally(
                internalTransaction =>
                {
                    // select trigger delete data
                    Select.Tables.TriggersCommandsBase<ConnectionType> selectCommand = new Select.Tables.TriggersCommandsBase<ConnectionType>(ConfigurationData, ConfigurationData.ConnectionString);
                    // The select command is given this instance's Connection so the read goes over
                    // the same connection as the writes that follow.
                    selectCommand.SetConnection(Connection);
                    // Runs before DeleteTriggerTrigger, so the counts are taken while the trigger
                    // row is still present; the one result then feeds all three parent updates.
                    var result = selectCommand.GetTriggerFeedbackWidgetData(id.BaseId);
                    // update parents
                    UpdateTableOnTriggerDelete(id.BaseId, result, internalTransaction);
                    // The parent updates are passed internalTransaction, so they commit or roll
                    // back together with the delete.
                    UpdateTableModulesOnTriggerDelete(id.BaseId, result, internalTransaction);
                    UpdateTableDatabaseOnTriggerDelete(id.BaseId, result, internalTransaction);
                    // delete trigger
                    DeleteTriggerTrigger(id, internalTransaction);
                    // delete custom fields values
                    DeleteCustomFieldsObjectsValues(id.BaseId, "TRIGGER", internalTransaction);
                }, transaction);
        }

        public void DeleteTriggersCE(int[] ids, DbTransaction transaction = null)
        {
            var items = ids.Select(o => new ObjectId() { BaseId = o }).ToArray();
            RunTransactionally<ObjectId>(DeleteTriggerCE, items, transaction);
        }

        /// <summary>
        /// Unlike DeleteTriggerServer, no feedback data is read and no parent counts change.
        /// </summary>
        public void DeleteTriggerCE(ObjectId id, DbTransaction transaction = null)
        {
            RunTransactionally(
                internalTransaction =>
                {
                    // delete trigger
                    DeleteTriggerTrigger(id, internalTransaction);
                    // delete custom fields values
                    DeleteCustomFieldsObjectsValues(id.BaseId, "TRIGGER", internalTransaction);
                }, transaction);
        }

        /// <summary>
        /// Takes the transaction as given, so it depends on the caller's RunTransactionally scope;
        /// only object_id, taken from BaseId, is sent.
        /// </summary>
        private void DeleteTriggerTrigger(ObjectId id, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            GetCommand(method, transaction)
                .AddParameter("object_id", id.BaseId)
                .ExecuteNonQueryManaged();
        }
        #endregion
    }
}
