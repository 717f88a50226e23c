/*
 * Writes synchronized table metadata into the repository through SQL commands that GetCommand
 * selects by the calling method. Each write runs in a transaction, either one the caller supplies
 * or one that RunTransactionally provides. SynchronizeTable is the entry point: for a newly added
 * database it inserts at once; otherwise it looks the table up by name, schema, database and
 * object type, then updates or inserts. Both write paths add custom field parameters to the main
 * command before running it. They then store custom field values against the table id, so the row
 * must exist before those values are written.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Synchronization.Tables;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper.Objects;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Shared.Enums;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Tables
{
    public class TablesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ITablesCommands
        where ConnectionType : DbConnection, new()
    {
        public TablesCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Synchronization.Tables.Tables")
        {
        }

        /// <summary>
        /// Returns the stored table id. When isDbAdded is set, the lookup is skipped and the item
        /// is inserted directly. Otherwise an id found by GetTableId leads to an update, and a null
        /// one leads to an insert. The lookup and the write share internalTransaction.
        /// </summary>
        public int SynchronizeTable(int databaseId, TableForSynchronization item, bool isDbAdded, bool isProjectFile = false, DbTransaction transaction = null)
        {
            return RunTransactionally(internalTransaction =>
            {
                int? result;

                if (isDbAdded)
                {
                    result = InsertTable(item, isProjectFile, internalTransaction);
                    return result.Value;
                }

                result = GetTableId(databaseId, item, internalTransaction);

                if (result.HasValue)
                {
                    UpdateTable(result.Value, item, internalTransaction);
                }
                else
                {
                    result = InsertTable(item, isProjectFile, internalTransaction);
                }

                return result.Value;
            }, transaction);
        }

        /// <summary>
        /// Matches on name, schema, database id and object type, with database_name sent as an
        /// explicit null. SynchronizeTable treats a null result as meaning no stored table exists
        /// yet.
        /// </summary>
        public int? GetTableId(int databaseId, TableForSynchronization item,
            DbTransaction transaction = null)
        {
            var query = GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("name", item.Name)
                .AddParameter("schema", item.Schema)
                .AddParameter("database_id", databaseId)
                .AddParameter("database_name", (string)null)
                .AddParameter("object_type", item.ObjectType);
            return query.ExecuteScalarManaged<int?>();
        }

        public virtual void UpdateTable(int tableId, TableForSynchronization item,
            DbTransaction transaction = null, bool useSuffix = false)
        {
            // Captured outside the lambda so that GetCommand resolves the command for UpdateTable
            // and not for the delegate's own method.
            var method = MethodInfo.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                var query = GetCommand(method, internalTransaction, useSuffix)
                    .AddParameter("table_id", tableId).AddParameter("name", item.Name)
                    .AddParameter("definition", item.Definition)
                    .AddParameter("language", item.Language)
                    .AddParameter("dbms_last_modification_date", item.DbmsModificationDate)
                    .AddParameter("title", item.Title)
                    .AddParameter("description", item.Description)
                    .AddParameter("description_plain", item.DescriptionPlain)
                    .AddParameter("subtype", item.Subtype)
                    .AddParameter("update_id", item.UpdateId).AddParameter("modified_by", Data.Base.Tools.LoginStrategy.GetUserName());
                // Custom field parameters must be attached before ExecuteNonQueryManaged;
                // parameters added after it would not reach the executed command.
                SetCustomFieldsForUpdate(query, item, false);
                query.ExecuteNonQueryManaged();
                // Custom field values are keyed by tableId, which identifies the stored row.
                UpdateAllCustomFieldValues(tableId, item.ObjectType, item.CustomFields, false, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Inserts the row, reads its new identity in the same transaction and returns it as the
        /// table id. useSuffix is forwarded to GetCommand and isProjectFile to GetIdentity. Both
        /// created_by and modified_by are set to the current user.
        /// </summary>
        public virtual int? InsertTable(TableForSynchronization item, bool isProjectFile = false, DbTransaction transaction = null, bool useSuffix = false)
        {
            var method = MethodInfo.GetCurrentMethod();
            return RunTransactionally(internalTransaction =>
            {
                var query = GetCommand(method, internalTransaction, useSuffix)
                    .AddParameter("name", item.Name)
                    .AddParameter("schema", item.Schema)
                    .AddParameter("database_id", item.DatabaseId)
                    .AddParameter("object_type", item.ObjectType)
                    .AddParameter("subtype", item.Subtype)
                    .AddParameter("description", item.Description)
                    .AddParameter("description_plain", item.DescriptionPlain)
                    .AddParameter("definition", item.Definition)
                    .AddParameter("language", item.Language)
                    .AddParameter("dbms_creation_date", item.DbmsCreationDate)
                    .AddParameter("dbms_last_modification_date", item.DbmsModificationDate)
                    .AddParameter("update_id", item.UpdateId)
                    .AddParameter("created_by", Data.Base.Tools.LoginStrategy.GetUserName())
                    .AddParameter("modified_by", Data.Base.Tools.LoginStrategy.GetUserName())
                    .AddParameter("title", item.Title);
                SetCustomFieldsForInsert(query, item);
                query.ExecuteNonQueryManaged();

                // The identity is read after the insert and on internalTransaction. Custom field
                // values need this id, so they are written last.
                var tableId = GetIdentity(internalTransaction, DatabaseDefinition.DatabaseHelper.Objects.Tables.ObjectName, isProjectFile);
                InsertAllCustomFieldValues(tableId, item.ObjectType, item.CustomFields, internalTransaction);

                return tableId;
            }, transaction);
        }
    }
}
