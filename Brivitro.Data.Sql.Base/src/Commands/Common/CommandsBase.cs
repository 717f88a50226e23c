/*
 * Loads SQL text stored as embedded resources, turns it into DbCommand objects bound to a
 * connection or a transaction, and builds SQL fragments for custom-field columns, conditions and
 * ID lists, which are attached to commands through AddCustomParameter. Resource names are composed
 * from the resource assembly's name, SqlFilesPath, a commands prefix, a method name and an
 * optional suffix chosen by connection type, so derived classes usually pass a MethodBase or a
 * name rather than SQL. The RunTransactionally family opens a fresh connection and transaction
 * when none is given, commits after success, and on failure rolls back and rethrows a wrapped
 * exception. ConfigurationData and Connection are set by the constructor and shared by every
 * method; SetConnection replaces the connection later.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Text;
using System.Linq;
using Microsoft.Data.SqlClient;
using Brivitro.Log.Execution;
using Brivitro.Data.Sql.Base.Commands.Manipulation.PersonalSettings;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Commands.Results.Base;
using Brivitro.Data.Sql.Base.Commands.Manipulation.CustomFields;
using System.Threading.Tasks;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Model.Data.Common.CustomFields;

namespace Brivitro.Data.Sql.Base.Commands.Common
{
    /// <summary>
    /// Base class for all commands management classes.
    /// </summary>
    public abstract class CommandsBase<ConnectionType>
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// NotSet is the default value; only Rollback changes behaviour, making the
        /// ITransactionStatus overload of RunTransactionally roll back instead of commit.
        /// </summary>
        public enum TransactionStatusEnum
        {
            NotSet,
            Rollback,
        }

        /// <summary>
        /// Read by the status-aware InvokeAction after the action has returned, so the action
        /// itself can decide the outcome through the object it was given.
        /// </summary>
        public interface ITransactionStatus
        {
            TransactionStatusEnum TransactionStatus { get; }
        }

        /// <summary>
        /// Configuration data connected with underlying connection and database(s').
        /// </summary>
        protected ConfigurationDataBase ConfigurationData { get; set; }

        /// <summary>
        /// Path to settings of where SQL files are localized.
        /// </summary>
        protected string SqlFilesPath { get; set; }

        /// <summary>
        /// Commands' directory prefix (e.g. Directory1.Directory2.MethodName).
        /// </summary>
        protected string CommandsPrefix { get; set; }

        /// <summary>
        /// Underlying connection, which will used in all commands created by this class.
        /// </summary>
        protected ConnectionType Connection { get; set; }

        /// <summary>
        /// Sets new connection for underlying commands.
        /// </summary>
        public void SetConnection(ConnectionType connection)
        {
            // The replacement is used as the command factory in CreateCommand, GetCommand(name)
            // and GetIdentityPrivate, its runtime type picks the SQL file suffix, and it is handed
            // on to the helper command objects in the Delete methods.
            Connection = connection;
        }

        /// <summary>
        /// Creates command with given text.
        /// </summary>
        /// <param name="commandText">Text of the command.</param>
        /// <param name="transaction">Transaction to use, if any.</param>
        /// <returns>Command with connection, timeout and transaction set.</returns>
        public DbCommand CreateCommand(string commandText, DbTransaction transaction = null)
        {
            // Connection serves only as a factory here; the command's connection is replaced right
            // below.
            DbCommand command = Connection.CreateCommand();
            command.CommandText = commandText;
            // Without a transaction the command gets its own new connection built from the
            // configured string; this method does not open it, so whoever executes the command
            // must open and later dispose it. With a transaction the command must use the
            // transaction's connection to take part in it.
            if (transaction == null)
            {
                command.Connection = new ConnectionType();
                command.Connection.ConnectionString = ConfigurationData.ConnectionString;
            }
            else
            {
                command.Connection = transaction.Connection;
            }
            // Every command created here gets the configured timeout, in seconds as
            // DbCommand.CommandTimeout defines it.
            command.CommandTimeout = ConfigurationData.CommandsTimeout;
            if (transaction != null)
            {
                command.Transaction = transaction;
            }
            return command;
        }

        /// <summary>
        /// Forwards to DbCommand.Cancel, which asks the provider to stop a command that is
        /// currently executing.
        /// </summary>
        protected void CancelQueryExecution(DbCommand command)
        {
            command.Cancel();
        }

        /// <summary>
        /// The calling method's Name becomes the last part of the resource name, so a derived
        /// method named GetAll with prefix Select.Users loads Select.Users.GetAll.
        /// </summary>
        protected DbCommand GetCommand(string commandsPrefix, MethodBase method, DbTransaction transaction = null, bool useSuffix = false)
        {
            return GetCommand(commandsPrefix, method.Name, transaction, useSuffix);
        }

        private DbCommand GetCommand(string commandsPrefix, string methodName, DbTransaction transaction = null, bool useSuffix = false)
        {
            // Joins prefix and method name with a dot and hands the loaded text to CreateCommand,
            // which binds the connection, timeout and transaction.
            return CreateCommand(LoadSqlCommand(commandsPrefix + "." + methodName, useSuffix), transaction);
        }

        protected DbCommand GetCommand(MethodBase method, DbTransaction transaction = null, bool useSuffix = false)
        {
            return GetCommand(CommandsPrefix, method, transaction, useSuffix);
        }

        /// <summary>
        /// Uses the instance CommandsPrefix with an explicit name, for callers whose SQL file name
        /// differs from their method name.
        /// </summary>
        protected DbCommand GetCommand(string methodName, DbTransaction transaction = null, bool useSuffix = false)
        {
            return GetCommand(CommandsPrefix, methodName, transaction, useSuffix);
        }

        protected DbCommand GetCommand(MethodBase method, string additionalPrefix, DbTransaction transaction = null, bool useSuffix = false)
        {
            // Adds one more level between CommandsPrefix and the method name, e.g. prefix Select,
            // additionalPrefix Tables and method GetAll give Select.Tables.GetAll.
            return GetCommand(CommandsPrefix + "." + additionalPrefix, method, transaction, useSuffix);
        }

        protected DbCommand GetCommand(string name, bool useSuffix = false)
        {
            // Unlike CreateCommand, this leaves CommandTimeout at the provider default, sets no
            // transaction and gives the command a new, unopened connection built from the
            // configured string.
            DbCommand command = Connection.CreateCommand();
            command.CommandText = LoadSqlCommand(CommandsPrefix + "." + name, useSuffix);
            command.Connection = new ConnectionType();
            command.Connection.ConnectionString = ConfigurationData.ConnectionString;
            return command;
        }

        /// <summary>
        /// Returns only the SQL text, including the log header when logging is enabled, for callers
        /// that build or combine commands themselves.
        /// </summary>
        protected string GetCommandQuery(string name, bool useSuffix = false)
        {
            return LoadSqlCommand(CommandsPrefix + "." + name, useSuffix);
        }

        protected string GetCommandQuery(MethodBase method, bool useSuffix = false)
        {
            return GetCommandQuery(method.Name, useSuffix);
        }

        private string LoadSqlCommand(string name, bool useSuffix = false)
        {
            string commandQuery;
            Assembly assembly;
            // Resources come from the configured assembly when there is configuration; otherwise
            // from the assembly of the runtime (derived) type, not the assembly of this base
            // class.
            if (ConfigurationData != null)
            {
                assembly = ConfigurationData.Assembly;
            }
            else
            {
                assembly = this.GetType().Assembly;
            }
            string suffix = String.Empty;
            // The suffix is appended only when asked for and when both configuration and a
            // connection exist; it goes between the name and .sql, letting one command have
            // variants per connection type.
            if (useSuffix && ConfigurationData != null && Connection != null)
            {
                suffix = ConfigurationData.GetSuffix(Connection.GetType());
            }
            // Example: assembly MyAsm, SqlFilesPath Sql, name Select.Users.GetAll and suffix empty
            // give MyAsm.Sql.Select.Users.GetAll.sql, which must match the embedded resource name
            // exactly.
            string commandName = assembly.GetName().Name + "." + SqlFilesPath + "." + name + suffix + ".sql";
            try
            {
                // GetManifestResourceStream returns null for an unknown name and the StreamReader
                // constructor then throws, so a missing file ends in the wrapped exception below
                // carrying the resource name.
                using (StreamReader reader = new StreamReader(assembly.GetManifestResourceStream(commandName)))
                {
                    commandQuery = reader.ReadToEnd();
                }
                // With logging enabled the SQL gets a header line made of
                // ExecutionLog.FileNamePrefix and the resource name, then an empty line, so
                // executed text can be traced back to its file.
                if (ExecutionLog.IsLogEnabled)
                {
                    commandQuery = commandQuery.Insert(0, ExecutionLog.FileNamePrefix + commandName + Environment.NewLine + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether a missing resource or a read error, is rethrown with the
                // full resource name and the original exception kept as InnerException.
                throw new Exception("Loading SQL command exception. Name: \"" + commandName + "\".", ex);
            }
            return commandQuery;
        }

        protected IEnumerable<DbCommand> GetCommands(MethodBase method, DbTransaction transaction = null, bool useSuffix = false)
        {
            return GetCommands(CommandsPrefix, method, transaction, useSuffix);
        }

        protected IEnumerable<DbCommand> GetCommands(string commandsPrefix, MethodBase method, DbTransaction transaction = null, bool useSuffix = false)
        {
            // One resource may hold several statements divided by
            // ConfigurationData.CommandsSeparator; RemoveEmptyEntries drops only empty pieces, not
            // whitespace-only ones. When logging is on, the header is prepended to the whole file,
            // so it lands in the first piece only.
            string[] commands = LoadSqlCommand(commandsPrefix + "." + method.Name, useSuffix).Split(new string[] { ConfigurationData.CommandsSeparator }, StringSplitOptions.RemoveEmptyEntries);
            List<DbCommand> dbCommands = new List<DbCommand>();
            foreach (string commandQuery in commands)
            {
                // All commands share the given transaction; without one, each command gets its own
                // new connection from CreateCommand.
                dbCommands.Add(CreateCommand(commandQuery, transaction));
            }
            return dbCommands;
        }

        protected void SetCustomFieldsCondition(DbCommand command, IEnumerable<string> fields, string alias)
        {
            // At least one field is required, because the first entry is read unconditionally and
            // an empty sequence makes the indexer throw.
            List<string> fieldsList = fields.ToList();
            StringBuilder condition = new StringBuilder();
            // Builds an OR of non-empty tests; for fields field1 and field2 with alias t the text
            // is (t.[field1] IS NOT NULL AND t.[field1] <> '') followed by a line OR (t.[field2]
            // IS NOT NULL AND t.[field2] <> ''). Field names are bracket-quoted, the alias is
            // inserted as given.
            condition.AppendLine("(" + alias + "." + QuoteIdentifier(fieldsList[0]) + " IS NOT NULL AND " + alias + "." + QuoteIdentifier(fieldsList[0]) + " <> '')");
            if (fieldsList.Count > 1)
            {
                for (int i = 1; i < fieldsList.Count; ++i)
                {
                    condition.AppendLine("OR (" + alias + "." + QuoteIdentifier(fieldsList[i]) + " IS NOT NULL AND " + alias + "." + QuoteIdentifier(fieldsList[i]) + " <> '')");
                }
            }
            command.AddCustomParameter("CONDITION", condition.ToString());
        }

        /// <summary>
        /// Deletes all CustomFieldsObjectsValues that reference to deleted Object's id.
        /// </summary>
        /// <param name="objectType">Object type.</param>
        /// <param name="objectId">Object id.</param>
        /// <param name="transaction">Transaction.</param>
        protected void DeleteCustomFieldsObjectsValues(int objectId, string objectType, DbTransaction transaction = null)
        {
            // A separate custom-fields commands object is built from the same configuration and
            // then given this instance's connection, so both work against the same connection
            // object.
            CustomFieldsCommandsBase<ConnectionType> customFieldsCommands = new CustomFieldsCommandsBase<ConnectionType>(this.ConfigurationData, ConfigurationData.ConnectionString);
            customFieldsCommands.SetConnection(this.Connection);
            // The argument order is swapped relative to this method's own parameters: the helper
            // takes objectType first, then objectId.
            customFieldsCommands.DeleteCustomFieldObjectValues(objectType, objectId, transaction);
        }

        /// <summary>
        /// Deletes all PersonalSettings that reference to deleted Database id.
        /// </summary>
        protected void DeletePersonalSettingsObjectsValues(int databaseId, DbTransaction transaction = null)
        {
            // Same pattern as the custom-field deletion: a sibling commands object shares this
            // connection and the caller's transaction for the delete.
            PersonalSettingsCommandsBase<ConnectionType> personalSettingsCommandsBase = new PersonalSettingsCommandsBase<ConnectionType>(this.ConfigurationData, ConfigurationData.ConnectionString);
            personalSettingsCommandsBase.SetConnection(this.Connection);
            personalSettingsCommandsBase.DeletePersonalSettings(databaseId, transaction);
        }

        protected void UpdateAllCustomFieldValues(int? id, string objectType, Dictionary<string, BaseWithCustomFields.CustomFieldWithValue> customFields, DbTransaction transaction = null)
        {

        }

        protected void InsertAllCustomFieldValues(int? id, string objectType, Dictionary<string, BaseWithCustomFields.CustomFieldWithValue> customFields, DbTransaction transaction = null)
        {

        }

        protected void UpdateAllCustomFieldValues(int? id, string objectType, Dictionary<string, BaseWithCustomFields.CustomFieldWithValue> customFields, bool overwriteValue = false, DbTransaction transaction = null)
        {
        }

        /// <summary>
        /// These three overloads only unwrap item.CustomFields, so a null item throws before any
        /// SQL text is built.
        /// </summary>
        protected void SetCustomFieldsForUpdate(DbCommand command, ObjectIdTitleDescriptionCustomFields item, bool overwriteValues = true)
        {
            SetCustomFieldsForUpdate(command, item.CustomFields, overwriteValues);
        }

        protected void SetCustomFieldsForUpdate(DbCommand command, BaseWithCustomFields item, bool overwriteValues = true)
        {
            SetCustomFieldsForUpdate(command, item.CustomFields, overwriteValues);
        }

        protected void SetCustomFieldsForUpdate(DbCommand command, BaseWithCustomFieldsForSynchronization item, bool overwriteValues = true)
        {
            SetCustomFieldsForUpdate(command, item.CustomFields, overwriteValues);
        }

        protected void SetCustomFieldsForUpdate(DbCommand command, ClassificatorUpdateModel model)
        {
            StringBuilder customFields = new StringBuilder();
            // When the model or its Fields is null, CUSTOM_FIELDS is still registered, as an empty
            // string, so the parameter is always present.
            if (model?.Fields == null)
            {
                command.AddCustomParameter("CUSTOM_FIELDS", customFields.ToString());
                return;
            }
            bool first = true;
            // Items are comma-joined with no leading comma, unlike AppendCustomFieldLine, which
            // prefixes every entry; two fields give [f1] = N'a' on one line and ,[f2] = N'b' on
            // the next.
            foreach (var field in model.FieldsForSaving)
            {
                if (!first)
                {
                    customFields.Append(",");
                }
                else
                {
                    first = false;
                }
                // Each single quote in the value is doubled so it stays inside the N'...' literal,
                // e.g. it's becomes N'it''s'.
                customFields.AppendLine(QuoteIdentifier(field.FieldName) + " = N'" + field.FieldUpdateTo.Replace("'", "''") + "'");
            }
            command.AddCustomParameter("CUSTOM_FIELDS", customFields.ToString());
        }

        protected void SetCustomFieldsForUpdate(DbCommand command, Dictionary<string, BaseWithCustomFields.CustomFieldWithValue> customFields, bool overwriteValues = true)
        {
            StringBuilder customFieldsBuilder = new StringBuilder();
            if (customFields != null && customFields.Count > 0)
            {
                foreach (var field in customFields)
                {
                    // The column name comes from the CustomField definition when present;
                    // otherwise the dictionary key is lowercased, so key Field2 writes to
                    // [field2].
                    string fieldName = field.Value?.CustomField?.FieldName ?? field.Key.ToLower();
                    // A null entry or null value concatenates as nothing, giving N'' rather than
                    // NULL.
                    string fieldValue = "N'" + field.Value?.Value?.Replace("'", "''") + "'";
                    AppendCustomFieldLine(customFieldsBuilder, fieldName, fieldValue, overwriteValues);
                }
            }
            command.AddCustomParameter("CUSTOM_FIELDS", customFieldsBuilder.ToString());
        }

        protected void SetCustomFieldsForUpdate(DbCommand command, Brivitro.Data.Base.Commands.Results.Base.CustomFieldsData customFieldsData, bool overwriteValues = true)
        {
            StringBuilder customFieldsBuilder = new StringBuilder();
            // Column names are derived from ordinal positions, e.g. active position 3 writes
            // [field3]; the value for that position is quoted and escaped as in the dictionary
            // overload.
            var fields = customFieldsData.GetActiveFieldsOrdinalPositions();
            foreach (var ordinalPosition in fields)
            {
                string fieldName = "field" + ordinalPosition;
                string fieldValue = "N'" + customFieldsData.GetFieldByOrdinalPosition(ordinalPosition)?.Replace("'", "''") + "'";
                AppendCustomFieldLine(customFieldsBuilder, fieldName, fieldValue, overwriteValues);
            }
            command.AddCustomParameter("CUSTOM_FIELDS", customFieldsBuilder.ToString());
        }

        /// <summary>
        /// Same steps as the previous overload for the CustomFieldsData type from the model
        /// namespace.
        /// </summary>
        protected void SetCustomFieldsForUpdate(DbCommand command, Brivitro.Model.Data.Common.CustomFields.CustomFieldsData customFieldsData, bool overwriteValues = true)
        {
            StringBuilder customFieldsBuilder = new StringBuilder();
            var fields = customFieldsData.GetActiveFieldsOrdinalPositions();
            foreach (var ordinalPosition in fields)
            {
                string fieldName = "field" + ordinalPosition;
                string fieldValue = "N'" + customFieldsData.GetFieldByOrdinalPosition(ordinalPosition)?.Replace("'", "''") + "'";
                AppendCustomFieldLine(customFieldsBuilder, fieldName, fieldValue, overwriteValues);
            }
            command.AddCustomParameter("CUSTOM_FIELDS", customFieldsBuilder.ToString());
        }

        protected void SetCustomFieldsForInsert(DbCommand command, BaseWithCustomFields item)
        {
            SetCustomFieldsForInsert(command, item.CustomFields);
        }

        protected void SetCustomFieldsForInsert(DbCommand command, BaseWithCustomFieldsForSynchronization item)
        {
            SetCustomFieldsForInsert(command, item.CustomFields);
        }

        protected void SetCustomFieldsForInsert(DbCommand command, Dictionary<string, BaseWithCustomFields.CustomFieldWithValue> customFields)
        {
            // Columns and values are built in one loop, so the CUSTOM_FIELDS and
            // CUSTOM_FIELDS_VALUES fragments list entries in the same order and line up pairwise.
            StringBuilder customFieldsBuilder = new StringBuilder();
            StringBuilder customFieldsValuesBuilder = new StringBuilder();
            if (customFields != null && customFields.Count > 0)
            {
                foreach (var field in customFields)
                {
                    string fieldName = field.Value?.CustomField?.FieldName ?? field.Key.ToLower();
                    customFieldsBuilder.AppendLine("," + QuoteIdentifier(fieldName));
                    // Every line starts with a comma in both fragments; for key Field1 and value x
                    // the two texts are ,[field1] and ,N'x'. An empty or null dictionary gives two
                    // empty strings.
                    customFieldsValuesBuilder.AppendLine("," + "N'" + field.Value?.Value?.Replace("'", "''") + "'");
                }
            }
            command.AddCustomParameter("CUSTOM_FIELDS", customFieldsBuilder.ToString());
            command.AddCustomParameter("CUSTOM_FIELDS_VALUES", customFieldsValuesBuilder.ToString());
        }

        protected void SetClassificatorCustomFieldsUnionAll(DbCommand command, bool appendUnion)
        {
            StringBuilder builder = new StringBuilder();
            if (appendUnion)
            {
                // The fragment starts with UNION ALL and adds five SELECT branches, one per
                // classificators column custom_field_1_id through custom_field_5_id, each marking
                // rows with classificator_cf = 1 and joining the field's class name.
                builder.AppendLine(@"UNION ALL
                SELECT
                     [cf].[custom_field_id],
                     [cf].[ordinal_position],
                     [cf].[field_name],
                     [cf].[title],
                     [cf].[code],
                     [cf].[description],
                     [cf].[table_visibility],
                     [cf].[procedure_visibility],
                     [cf].[column_visibility],
                     [cf].[relation_visibility],
                     [cf].[key_visibility],
                     [cf].[trigger_visibility],
                     [cf].[parameter_visibility],
                     [cf].[module_visibility],
                     [cf].[documentation_visibility],

                     [cf].[term_visibility],
                     [cf].[type],
                     [cf].[definition],
                     1 as [classificator_cf],
                     [cf].[custom_field_class_id],
	                 [cfc].[name] as [custom_field_class_name]
                FROM[custom_fields] AS[cf]
                JOIN [custom_field_classes] AS [cfc] ON [cf].[custom_field_class_id] = [cfc].[custom_field_class_id]
                INNER JOIN
                [classificators] AS[clas] ON[clas].[custom_field_1_id] = [cf].[custom_field_id]
                UNION ALL
                SELECT
                     [cf].[custom_field_id],
                     [cf].[ordinal_position],
                     [cf].[field_name],
                     [cf].[title],
                     [cf].[code],
                     [cf].[description],
                     [cf].[table_visibility],
                     [cf].[procedure_visibility],
                     [cf].[column_visibility],
                     [cf].[relation_visibility],
                     [cf].[key_visibility],
                     [cf].[trigger_visibility],
                     [cf].[parameter_visibility],
                     [cf].[module_visibility],
                     [cf].[documentation_visibility],

                     [cf].[term_visibility],
                     [cf].[type],
                     [cf].[definition],
                     1 as [classificator_cf],
                     [cf].[custom_field_class_id],
	                 [cfc].[name] as [custom_field_class_name]
                FROM[custom_fields] AS[cf]
                JOIN [custom_field_classes] AS [cfc] ON [cf].[custom_field_class_id] = [cfc].[custom_field_class_id]
                INNER JOIN
                [classificators] AS[clas] ON[clas].[custom_field_2_id] = [cf].[custom_field_id]
                UNION ALL
                SELECT
                     [cf].[custom_field_id],
                     [cf].[ordinal_position],
                     [cf].[field_name],
                     [cf].[title],
                     [cf].[code],
                     [cf].[description],
                     [cf].[table_visibility],
                     [cf].[procedure_visibility],
                     [cf].[column_visibility],
                     [cf].[relation_visibility],
                     [cf].[key_visibility],
                     [cf].[trigger_visibility],
                     [cf].[parameter_visibility],
                     [cf].[module_visibility],
                     [cf].[documentation_visibility],

                     [cf].[term_visibility],
                     [cf].[type],
                     [cf].[definition],
                     1 as [classificator_cf],
                     [cf].[custom_field_class_id],
	                 [cfc].[name] as [custom_field_class_name]
                FROM[custom_fields] AS[cf]
                JOIN [custom_field_classes] AS [cfc] ON [cf].[custom_field_class_id] = [cfc].[custom_field_class_id]
                INNER JOIN
                [classificators] AS[clas] ON[clas].[custom_field_3_id] = [cf].[custom_field_id]
                UNION ALL
                SELECT
                     [cf].[custom_field_id],
                     [cf].[ordinal_position],
                     [cf].[field_name],
                     [cf].[title],
                     [cf].[code],
                     [cf].[description],
                     [cf].[table_visibility],
                     [cf].[procedure_visibility],
                     [cf].[column_visibility],
                     [cf].[relation_visibility],
                     [cf].[key_visibility],
                     [cf].[trigger_visibility],
                     [cf].[parameter_visibility],
                     [cf].[module_visibility],
                     [cf].[documentation_visibility],

                     [cf].[term_visibility],
                     [cf].[type],
                     [cf].[definition],
                     1 as [classificator_cf],
                     [cf].[custom_field_class_id],
	                 [cfc].[name] as [custom_field_class_name]
                FROM[custom_fields] AS[cf]
                JOIN [custom_field_classes] AS [cfc] ON [cf].[custom_field_class_id] = [cfc].[custom_field_class_id]
                INNER JOIN
                [classificators] AS[clas] ON[clas].[custom_field_4_id] = [cf].[custom_field_id]
                  UNION ALL
                SELECT
                     [cf].[custom_field_id],
                     [cf].[ordinal_position],
                     [cf].[field_name],
                     [cf].[title],
                     [cf].[code],
                     [cf].[description],
                     [cf].[table_visibility],
                     [cf].[procedure_visibility],
                     [cf].[column_visibility],
                     [cf].[relation_visibility],
                     [cf].[key_visibility],
                     [cf].[trigger_visibility],
                     [cf].[parameter_visibility],
                     [cf].[module_visibility],
                     [cf].[documentation_visibility],

                     [cf].[term_visibility],
                     [cf].[type],
                     [cf].[definition],
                     1 as [classificator_cf],
                     [cf].[custom_field_class_id],
	                 [cfc].[name] as [custom_field_class_name]
                FROM[custom_fields] AS[cf]
                JOIN [custom_field_classes] AS [cfc] ON [cf].[custom_field_class_id] = [cfc].[custom_field_class_id]
                INNER JOIN
                [classificators] AS[clas] ON[clas].[custom_field_5_id] = [cf].[custom_field_id]");
            }
            // When appendUnion is false the UNION parameter is registered as an empty string.
            command.AddCustomParameter("UNION", builder.ToString());
        }

        private static string QuoteIdentifier(string name)
        {
            // Closing brackets are doubled so a name cannot end the identifier early, e.g. a]b
            // becomes [a]]b]; null yields [].
            return "[" + name?.Replace("]", "]]") + "]";
        }

        private void AppendCustomFieldLine(StringBuilder parameter, string fieldName, string fieldValue, bool overwriteValues = true)
        {
            fieldName = QuoteIdentifier(fieldName);
            // Overwrite mode writes a plain assignment, e.g. ,[field1] = N'x'.
            if (overwriteValues)
            {
                parameter.AppendLine("," + fieldName + " = " + fieldValue);
            }
            else
            {
                // Keep mode writes the new value only when the column is NULL or empty (DATALENGTH
                // 0 covers the empty string); any existing non-empty value is left as it is.
                parameter.AppendLine("," + fieldName + " = CASE WHEN " + fieldName + " IS NULL OR DATALENGTH (" + fieldName + ") = 0 THEN " + fieldValue + " ELSE " + fieldName + " END");
            }
        }

        protected ResultType RunTransactionally<ResultType>(Func<DbTransaction, ResultType> function, DbTransaction customTransaction = null)
        {
            if (function != null)
            {
                // A caller-supplied transaction means the caller owns commit, rollback and the
                // connection; otherwise this call creates, opens, commits and closes its own.
                bool hasNotCustomTransaction = (customTransaction == null);
                ConnectionType connection = null;
                try
                {
                    if (hasNotCustomTransaction)
                    {
                        connection = new ConnectionType();
                        connection.ConnectionString = ConfigurationData.ConnectionString;
                        connection.Open();
                        // The transaction is disposed when the using block ends, before the
                        // finally block closes the connection.
                        using (DbTransaction transaction = connection.BeginTransaction())
                        {
                            return InvokeAction(function, transaction, true);
                        }
                    }
                    else
                    {
                        return InvokeAction(function, customTransaction, false);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    if (hasNotCustomTransaction)
                    {
                        // Runs on success and failure alike, but only for the connection created
                        // in this call; a caller's connection is left untouched.
                        connection.Close();
                    }
                }
            }
            // A null function returns default(ResultType) without touching the database.
            return default(ResultType);
        }

        protected async Task<ResultType> RunTransactionallyAsync<ResultType>(Func<DbTransaction, Task<ResultType>> function, bool multipleActiveResultSets = false, DbTransaction customTransaction = null)
        {
            if (function != null)
            {
                bool hasNotCustomTransaction = customTransaction == null;
                ConnectionType connection = null;
                try
                {
                    if (hasNotCustomTransaction)
                    {
                        connection = new ConnectionType();
                        // MultipleActiveResultSets is set by parsing the configured string with
                        // SqlConnectionStringBuilder, so that option assumes a SQL Server
                        // connection string.
                        if (multipleActiveResultSets)
                        {
                            SqlConnectionStringBuilder stringBuilder = new SqlConnectionStringBuilder(ConfigurationData.ConnectionString)
                            {
                                MultipleActiveResultSets = true
                            };
                            connection.ConnectionString = stringBuilder.ConnectionString;
                        }
                        else
                        { 
                            connection.ConnectionString = ConfigurationData.ConnectionString;
                        }
                        connection.Open();
                        using (DbTransaction transaction = connection.BeginTransaction())
                        {
                            // Awaiting inside the using block keeps the transaction alive until
                            // the asynchronous work and the commit have finished.
                            return await InvokeActionAsync<ResultType>(function, transaction, true);
                        }
                    }
                    else
                    {
                        // With a caller's transaction nothing is committed here, but a failure
                        // still rolls that transaction back before the wrapped exception is
                        // thrown.
                        return await InvokeActionAsync<ResultType>(function, customTransaction, false);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    if (hasNotCustomTransaction)
                    {
                        connection.Close();
                    }
                }
            }
            return default(ResultType);
        }

        protected void RunTransactionally(Action<DbTransaction> action, DbTransaction customTransaction = null, ITransactionStatus transactionStatus = null)
        {
            if (action != null)
            {
                bool hasNotCustomTransaction = (customTransaction == null);
                ConnectionType connection = null;
                try
                {
                    if (hasNotCustomTransaction)
                    {
                        connection = new ConnectionType();
                        connection.ConnectionString = ConfigurationData.ConnectionString;
                        connection.Open();
                        using (DbTransaction transaction = connection.BeginTransaction())
                        {
                            // The status-aware path is used only for a transaction created here;
                            // with a caller's transaction the status is not consulted and nothing
                            // is committed.
                            if (transactionStatus == null)
                            {
                                InvokeAction(action, transaction, true);
                            }
                            else
                            {
                                InvokeAction(action, transaction, transactionStatus, true);
                            }
                        }
                    }
                    else
                    {
                        InvokeAction(action, customTransaction, false);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    if (hasNotCustomTransaction)
                    {
                        connection.Close();
                    }
                }
            }
        }

        protected List<ResultType> RunTransactionallyForListResult<ResultType>(DbTransaction transaction, params IFunctionable<ResultType>[] functions)
            where ResultType : new()
        {
            List<ResultType> results = new List<ResultType>();
            // Results are collected in order: all items of the first function, then all items of
            // the next; null or empty functions give an empty list.
            if (functions != null && functions.Length > 0)
            {
                foreach (IFunctionable<ResultType> function in functions)
                {
                    try
                    {
                        for (int i = 0; i < function.Items.Length; ++i)
                        {
                            // Each index of function.Items is invoked against the same
                            // transaction, and one result is added per item.
                            ResultType result = function.InvokeAction(i, transaction);
                            results.Add(result);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The first failure rolls back the given transaction and throws, so the
                        // results gathered so far are not returned.
                        HandleExceptionInTransaction(transaction, function.GetMethodName(), ex);
                    }
                }
            }
            return results;
        }

        protected void RunTransactionally<T>(Action<T, DbTransaction> action, T[] items, DbTransaction transaction)
        {
            // Items are turned into an object array and wrapped with the action in ActionData,
            // then run through the IActionable overload below.
            RunTransactionally(transaction, new ActionData<T>(action, items?.Cast<object>().ToArray()));
        }

        protected void RunTransactionally(DbTransaction transaction, params IActionable[] actions)
        {
            if (actions != null)
            {
                foreach (IActionable action in actions)
                {
                    try
                    {
                        for (int i = 0; i < action.Items.Length; ++i)
                        {
                            // Nothing is committed here; the caller owns the transaction, while a
                            // failure rolls it back and rethrows with the action's method name.
                            action.InvokeAction(i, transaction);
                        }
                    }
                    catch (Exception ex)
                    {
                        HandleExceptionInTransaction(transaction, action.GetMethodName(), ex);
                    }
                }
            }
        }

        private void InvokeAction(Action<DbTransaction> action,
            DbTransaction transaction, bool shouldCommit = true)
        {
            try
            {
                // Failures go to HandleExceptionInTransaction, which rolls back and always throws,
                // so the commit below is reached only after the action succeeded.
                action.Invoke(transaction);
            }
            catch (Exception ex)
            {
                HandleExceptionInTransaction(transaction, action.Method.Name, ex);
            }

            // shouldCommit is false when the transaction belongs to the caller, leaving the commit
            // to them.
            if (shouldCommit)
            {
                transaction.Commit();
            }
        }

        private void InvokeAction(Action<DbTransaction> action,
            DbTransaction transaction, ITransactionStatus transactionStatus, bool shouldCommitOrRollback = true)
        {
            try
            {
                action.Invoke(transaction);
            }
            catch (Exception ex)
            {
                HandleExceptionInTransaction(transaction, action.Method.Name, ex);
            }

            // Read after the action returns; the transaction commits unless transactionStatus
            // reports Rollback, in which case it is rolled back even though no exception occurred.
            if (shouldCommitOrRollback
                && (transactionStatus == null
                || transactionStatus.TransactionStatus != TransactionStatusEnum.Rollback))
            {
                transaction.Commit();
            }
            else
            {
                transaction.Rollback();
            }
        }

        private ResultType InvokeAction<ResultType>(Func<DbTransaction, ResultType> function,
            DbTransaction transaction, bool shouldCommit = true)
        {
            ResultType result = default(ResultType);
            try
            {
                // The result stays default until the function returns; on failure the method
                // throws, so a default result is never returned for a failed call.
                result = function.Invoke(transaction);
            }
            catch (Exception ex)
            {
                HandleExceptionInTransaction(transaction, function.Method.Name, ex);
            }

            if (shouldCommit)
            {
                transaction.Commit();
            }
            return result;
        }

        private async Task<ResultType> InvokeActionAsync<ResultType>(Func<DbTransaction, Task<ResultType>> function,
            DbTransaction transaction, bool shouldCommit = true)
        {
            ResultType result = default(ResultType);
            try
            {
                // Awaiting inside the try means a faulted task is handled like a synchronous
                // exception: rollback, then the wrapped throw.
                result = await function.Invoke(transaction);
            }
            catch (Exception ex)
            {
                HandleExceptionInTransaction(transaction, function.Method.Name, ex);
            }

            if (shouldCommit)
            {
                transaction.Commit();
            }

            return result;
        }

        private void HandleExceptionInTransaction(DbTransaction transaction, string actionMethodName, Exception exception)
        {
            try
            {
                // A null transaction skips the rollback, but the wrapped exception is still
                // thrown.
                if (transaction != null)
                {
                    transaction.Rollback();
                }
            }
            catch (Exception)
            {
                // if roll back fails
            }
            // Rollback errors are swallowed above so this exception, holding the method name and
            // the original failure as InnerException, is the one the caller sees.
            throw new Exception("Error in transaction occurred while processing method!"
                + Environment.NewLine + "Method name: " + actionMethodName + ".", exception);
        }

        protected void SetCustomFields(DbCommand command, CustomField[] fields, string prefix)
        {
            StringBuilder customFields = new StringBuilder();
            // Builds a SQL string expression rather than a column list: for prefix cf and fields
            // f1, f2 the text is '['+ cf.f1 +',' + cf.f2 +']', stored as CF_CUSTOM_FIELDS. Field
            // names are not bracket-quoted here.
            customFields.AppendLine("'['+");
            customFields.AppendLine(prefix + "." + fields[0].FieldName);
            if (fields.Length > 1)
            {
                for (int i = 1; i < fields.Length; ++i)
                {
                    customFields.AppendLine("+',' + " + prefix + "." + fields[i].FieldName);
                }
            }
            customFields.AppendLine("+']'");
            command.AddCustomParameter(prefix.ToUpper() + "_CUSTOM_FIELDS", customFields.ToString());
        }

        protected void SetCustomFieldsValuesFields(DbCommand command, List<string> fields, string prefix)
        {
            StringBuilder customFields = new StringBuilder();
            customFields.AppendLine("'['+");
            // Only the exact, case-sensitive prefix clas drops the first seven characters of each
            // field name; other prefixes use the names unchanged. The parameter is named from the
            // uppercased prefix, e.g. CLAS_FIELD_VALUES.
            if (prefix.Equals("clas"))
            {
                customFields.AppendLine(prefix + "." + fields[0].Substring(7));
            }
            else
            {
                customFields.AppendLine(prefix + "." + fields[0]);
            }
            if (fields.Count > 1)
            {
                for (int i = 1; i < fields.Count; ++i)
                {
                    if (prefix.Equals("clas"))
                    {
                        customFields.AppendLine("+','+ " + prefix + "." + fields[i].Substring(7));
                    }
                    else
                    {
                        customFields.AppendLine("+','+ " + prefix + "." + fields[i]);
                    }
                }
            }
            customFields.AppendLine("+']'");
            command.AddCustomParameter(prefix.ToUpper() + "_FIELD_VALUES", customFields.ToString());
        }

        /// <summary>
        /// Sets fields parameter for DataMartEntryWithStructure class.
        /// </summary>
        /// <param name="command">Command.</param>
        /// <param name="fields">Fields.</param>
        /// <param name="prefix">Prefix.</param>
        protected void SetFields(DbCommand command, CustomField[] fields, string prefix)
        {
            StringBuilder fieldsBuilder = new StringBuilder();
            // Produces a plain comma-separated column list, p.f1 then , p.f2 on following lines,
            // stored as FIELDS; at least one field is required.
            fieldsBuilder.AppendLine(prefix + "." + fields[0].FieldName);
            if (fields.Length > 1)
            {
                for (int i = 1; i < fields.Length; ++i)
                {
                    fieldsBuilder.AppendLine(", " + prefix + "." + fields[i].FieldName);
                }
            }
            command.AddCustomParameter("FIELDS", fieldsBuilder.ToString());
        }

        protected void SetCustomFieldsWithNulls(DbCommand command, CustomField[] fields, string prefix)
        {
            // Pads the column list to five entries with null so queries always get the same number
            // of columns; two fields give two columns plus three ,null lines. Five or more fields
            // add no padding.
            int maxNumOfCFfields = 5;
            StringBuilder customFields = new StringBuilder();
            // An empty prefix drops both the dot and the underscore, so columns appear bare and
            // the parameter name is just CUSTOM_FIELDS_WITH_NULLS; the prefix must not be null
            // because ToUpper is called on it.
            string dotSeparator = string.IsNullOrEmpty(prefix) ? string.Empty : ".";
            string underscoreSeparator = string.IsNullOrEmpty(prefix) ? string.Empty : "_";

            customFields.AppendLine(prefix + dotSeparator + fields[0].FieldName);
            if (fields.Length > 1)
            {
                for (int i = 1; i < fields.Length; ++i)
                {
                    customFields.AppendLine(", " + prefix + dotSeparator + fields[i].FieldName);
                }
            }
            if (fields.Length != maxNumOfCFfields)
            {
                for (int i = fields.Length; i < maxNumOfCFfields; ++i)
                {
                    customFields.AppendLine(",null");
                }
            }
            command.AddCustomParameter(prefix.ToUpper() + underscoreSeparator + "CUSTOM_FIELDS_WITH_NULLS", customFields.ToString());
        }

        protected void SetCustomFieldsValuesWithNulls(DbCommand command, List<string> fields, string prefix)
        {
            int maxNumOfCFfields = 5;
            StringBuilder customFields = new StringBuilder();
            string dotSeparator = string.IsNullOrEmpty(prefix) ? string.Empty : ".";
            string underscoreSeparator = string.IsNullOrEmpty(prefix) ? string.Empty : "_";

            // Same padding as SetCustomFieldsWithNulls, but each name loses its first seven
            // characters, so every entry must be at least seven characters long or Substring
            // throws.
            customFields.AppendLine(prefix + dotSeparator + fields[0].Substring(7));
            if (fields.Count > 1)
            {
                for (int i = 1; i < fields.Count; ++i)
                {
                    customFields.AppendLine(", " + prefix + dotSeparator + fields[i].Substring(7));
                }
            }
            if (fields.Count != maxNumOfCFfields)
            {
                for (int i = fields.Count; i < maxNumOfCFfields; ++i)
                {
                    customFields.AppendLine(",null");
                }
            }
            command.AddCustomParameter(prefix.ToUpper() + underscoreSeparator + "FIELD_VALUES_WITH_NULLS", customFields.ToString());
        }

        protected void SetIsFieldNullCondition(DbCommand command, CustomField[] fields, string prefix)
        {
            string dotSeparator = string.IsNullOrEmpty(prefix) ? string.Empty : ".";
            string underscoreSeparator = string.IsNullOrEmpty(prefix) ? string.Empty : "_";
            StringBuilder customFields = new StringBuilder();
            // Builds one parenthesised OR of isnull tests, e.g. (isnull(p.f1, '') <> '' followed
            // by or isnull(p.f2, '') <> ''), true when any field holds a non-empty value; stored
            // as P_FIELD_CONDITION for prefix p.
            customFields.AppendLine("(" + "isnull(" + prefix + dotSeparator + fields[0].FieldName + ", '') <> ''");
            if (fields.Length > 1)
            {
                for (int i = 1; i < fields.Length; ++i)
                {
                    customFields.AppendLine("or " + "isnull(" + prefix + dotSeparator + fields[i].FieldName + ", '') <> ''");
                }
            }
            customFields.Append(")");
            command.AddCustomParameter(prefix.ToUpper() + underscoreSeparator + "FIELD_CONDITION", customFields.ToString());
        }

        protected void SetIsFieldValueNullCondition(DbCommand command, List<string> fields, string prefix)
        {
            string dotSeparator = string.IsNullOrEmpty(prefix) ? string.Empty : ".";
            string underscoreSeparator = string.IsNullOrEmpty(prefix) ? string.Empty : "_";
            StringBuilder customFields = new StringBuilder();
            // Same condition as SetIsFieldNullCondition, but names lose their first seven
            // characters and the parameter ends in FIELD_VALUE_CONDITION.
            customFields.AppendLine("(" + "isnull(" + prefix + dotSeparator + fields[0].Substring(7) + ", '') <> ''");
            if (fields.Count > 1)
            {
                for (int i = 1; i < fields.Count; ++i)
                {
                    customFields.AppendLine("or " + "isnull(" + prefix + dotSeparator + fields[i].Substring(7) + ", '') <> ''");
                }
            }
            customFields.Append(")");
            command.AddCustomParameter(prefix.ToUpper() + underscoreSeparator + "FIELD_VALUE_CONDITION", customFields.ToString());
        }

        protected void SetDatabasesIdsCondition(DbCommand command, List<int> ids)
        {
            // No IDs means no filter text: the parameter is registered as an empty string rather
            // than an empty IN list.
            if (ids == null || ids.Any() == false)
            {
                command.AddCustomParameter("DATABASES_IDS_CONDITION", string.Empty);
                return;
            }
            StringBuilder customFields = new StringBuilder();
            customFields.AppendLine("AND db.database_id IN (");
            // All IDs but the last are followed by a comma and the last closes the list; IDs 4 and
            // 9 give AND db.database_id IN ( then '4', '9') on the next line, each ID written as a
            // quoted literal.
            for (int i = 0; i < ids.Count() - 1; ++i)
            {
                customFields.Append($"'{ids[i]}', ");
            }
            customFields.Append($"'{ids[ids.Count() - 1]}')");
            command.AddCustomParameter("DATABASES_IDS_CONDITION", customFields.ToString());
        }

        /// <summary>
        /// Sets required values.
        /// </summary>
        /// <param name="configurationData">Data for connection and database(s').</param>
        /// <param name="commandsPrefix">Commands' directory prefix.</param>
        public CommandsBase(ConfigurationDataBase configurationData, string commandsPrefix)
        {
            // The connection is created with the configured string but not opened; a null
            // configurationData throws here before any property is set.
            this.Connection = new ConnectionType();
            this.Connection.ConnectionString = configurationData.ConnectionString;
            this.ConfigurationData = configurationData;
            // SqlFilesPath comes from the static Configuration setting, not from
            // configurationData, so all instances share it.
            this.SqlFilesPath = Configuration.Configuration.SqlFilesPath;
            this.CommandsPrefix = commandsPrefix;
        }

        /// <summary>
        /// Gets last inserted ID.
        /// </summary>
        /// <param name="transaction">Transaction.</param>
        protected int? GetIdentity(DbTransaction transaction, bool isProjectFile = false)
        {
            return GetIdentityPrivate(transaction, null, isProjectFile);
        }

        /// <summary>
        /// Gets last inserted ID.
        /// </summary>
        /// <param name="transaction">Transaction.</param>
        /// <param name="tableName">Table name.</param>
        protected int? GetIdentity(DbTransaction transaction, string tableName, bool isProjectFile = false)
        {
            return GetIdentityPrivate(transaction, tableName, isProjectFile);
        }

        /// <summary>
        /// Gets last inserted ID.
        /// </summary>
        /// <param name="transaction">Transaction.</param>
        /// <param name="tableName">Table name.</param>
        protected int? GetIdentityPrivate(DbTransaction transaction, string tableName = null, bool isProjectFile = false)
        {
            DbCommand command = Connection.CreateCommand();
            // The plain GetIdentity file is used when no table name is given or isProjectFile is
            // true; otherwise GetIdentityCurrent runs with a table_name parameter. Both names are
            // loaded without CommandsPrefix and without a suffix.
            if (tableName == null || isProjectFile)
            {
                command.CommandText = LoadSqlCommand("Select.Common.GetIdentity");
            }
            else
            {
                command.CommandText = LoadSqlCommand("Select.Common.GetIdentityCurrent");
                command.AddParameter("table_name", tableName);
            }
            // Connection choice mirrors CreateCommand: a new connection from the configured string
            // without a transaction, the transaction's connection with one.
            if (transaction == null)
            {
                command.Connection = new ConnectionType();
                command.Connection.ConnectionString = ConfigurationData.ConnectionString;
            }
            else
            {
                command.Connection = transaction.Connection;
            }
            command.CommandTimeout = ConfigurationData.CommandsTimeout;
            command.Transaction = transaction;
            var result = command.ExecuteScalar();
            // Both DBNull, returned when the query yields SQL NULL, and a null result, returned
            // when there are no rows, map to null.
            if (result is DBNull || result == null)
            {
                return null;
            }
            try
            {
                // A value that cannot be converted to Int32, for example one out of range, is
                // swallowed and yields null instead of an exception.
                return Convert.ToInt32(result);
            }
            catch
            {
            }
            return null;
        }
    }
}
