/*
 * Writes schema-import records and their descriptions through SQL commands, giving GetCommand the
 * MethodBase of the calling method each time. InsertSchemaUpdate stores one import run with its
 * connection details and returns the new identity. The nine per-object description methods all
 * funnel into UpdateDescription, which sends one shared command and tells object kinds apart by a
 * TABLE_NAME custom parameter. Every command stamps the current login from LoginStrategy as
 * modified_by, and description updates hand back that same name plus the date the database returns
 * through an output parameter. Only InsertSchemaUpdate wraps its work in RunTransactionally; the
 * others pass the caller's transaction, possibly null, straight to GetCommand.
 */
using System;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.SchemaImportsAndChanges;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Manipulation.CustomFields;
using Brivitro.Data.Sql.Base.Configuration;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper.Objects;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.SchemaImportsAndChanges
{
    /// <summary>
    /// Generic over the provider's connection type, which must be a DbConnection with a
    /// parameterless constructor; the base receives the configuration and the group name
    /// Manipulation.SchemaImportsAndChanges.
    /// </summary>
    public class SchemaImportsAndChangesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ISchemaImportsAndChangesCommands
        where ConnectionType : DbConnection, new()
    {
        #region Constructors

        public SchemaImportsAndChangesCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Manipulation.SchemaImportsAndChanges")
        {
        }

        #endregion

        #region General group methods

        public int? InsertSchemaUpdate(SchemaUpdate schemaUpdate, DbTransaction transaction = null)
        {
            // Captured outside the lambda because, called inside it, GetCurrentMethod would report
            // the anonymous function instead of InsertSchemaUpdate, and this MethodBase is what
            // GetCommand is given.
            var method = MethodBase.GetCurrentMethod();

            return RunTransactionally(
                internalTransaction =>
                {
                    // created_by and modified_by both take the current login, through two separate
                    // GetUserName calls.
                    GetCommand(method, internalTransaction)
                        .AddParameter("type", schemaUpdate.Type)
                        .AddParameter("repository_login", schemaUpdate.RepositoryLogin)
                        .AddParameter("database_id", schemaUpdate.DatabaseId)
                        .AddParameter("connection_database_type", schemaUpdate.ConnectionDatabaseType)
                        .AddParameter("connection_host", schemaUpdate.ConnectionHost)
                        .AddParameter("connection_user", schemaUpdate.ConnectionUser)
                        .AddParameter("connection_port", schemaUpdate.ConnectionPort)
                        .AddParameter("connection_service_name", schemaUpdate.ConnectionServiceName)
                        .AddParameter("connection_database_name", schemaUpdate.ConnectionDatabaseName)
                        .AddParameter("connection_dbms_version", schemaUpdate.ConnectionDBMSVersion)
                        .AddParameter("created_by", LoginStrategy.GetUserName())
                        .AddParameter("modified_by", LoginStrategy.GetUserName())
                        .ExecuteNonQueryManaged();

                    // Read on the same internalTransaction as the insert, so it belongs to this
                    // call's unit of work; the int? is passed back out through RunTransactionally
                    // as the method's result.
                    return GetIdentity(internalTransaction);
                }, transaction);
        }

        #endregion

        #region Manipulation

        /// <summary>
        /// Each of these nine wrappers differs only in the change-table name passed to
        /// UpdateDescription; a table description, for example, goes with TablesChanges.ObjectName
        /// and a column description with ColumnsChanges.ObjectName.
        /// </summary>
        public void UpdateTableDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null)
        {
            UpdateDescription(TablesChanges.ObjectName, updateId, description, out descriptionBy, out descriptionDate, transaction);
        }

        public void UpdateColumnDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null)
        {
            UpdateDescription(ColumnsChanges.ObjectName, updateId, description, out descriptionBy, out descriptionDate, transaction);
        }

        public void UpdateRelationDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null)
        {
            UpdateDescription(RelationsChanges.ObjectName, updateId, description, out descriptionBy, out descriptionDate, transaction);
        }

        public void UpdateRelationColumnDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null)
        {
            UpdateDescription(RelationsColumnsChanges.ObjectName, updateId, description, out descriptionBy, out descriptionDate, transaction);
        }

        public void UpdateUniqueConstraintDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null)
        {
            UpdateDescription(UniqueConstraintsChanges.ObjectName, updateId, description, out descriptionBy, out descriptionDate, transaction);
        }

        public void UpdateUniqueConstraintColumnDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null)
        {
            UpdateDescription(UniqueConstraintsColumnsChanges.ObjectName, updateId, description, out descriptionBy, out descriptionDate, transaction);
        }

        public void UpdateTriggerDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null)
        {
            UpdateDescription(TriggersChanges.ObjectName, updateId, description, out descriptionBy, out descriptionDate, transaction);
        }

        public void UpdateProcedureDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null)
        {
            UpdateDescription(ProcedureChanges.ObjectName, updateId, description, out descriptionBy, out descriptionDate, transaction);
        }

        public void UpdateParameterDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null)
        {
            UpdateDescription(ParametersChanges.ObjectName, updateId, description, out descriptionBy, out descriptionDate, transaction);
        }

        /// <summary>
        /// Unlike UpdateDescription, it sends no TABLE_NAME parameter and gets its own command from
        /// this method's MethodBase.
        /// </summary>
        public void UpdateSchemaUpdateDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            // Assigned before the command runs so the out value and the description_by parameter
            // are the same string; modified_by comes from a second GetUserName call.
            descriptionBy = LoginStrategy.GetUserName();
            GetCommand(method, transaction)
                .AddParameter("id", updateId)
                .AddParameter("description", description)
                .AddParameter("description_by", descriptionBy)
                .AddOutputDateTimeParameter(out DbParameter outputParameter, "description_date")
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                        .ExecuteNonQueryManaged();
            // Read only after execution, when the output parameter holds the database value; if no
            // parameter came back, descriptionDate becomes null instead of throwing.
            descriptionDate = outputParameter?.GetNullableDateTimeValue();
        }

        /// <summary>
        /// Every per-object wrapper lands here, so GetCurrentMethod reports UpdateDescription for
        /// all of them and they share one command; tableName, sent as the TABLE_NAME custom
        /// parameter, is the only thing that tells them apart.
        /// </summary>
        protected void UpdateDescription(string tableName, int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            descriptionBy = LoginStrategy.GetUserName();
            GetCommand(method, transaction)
                .AddParameter("id", updateId)
                .AddParameter("description", description)
                .AddParameter("description_by", descriptionBy)
                .AddOutputDateTimeParameter(out DbParameter outputParameter, "description_date")
                .AddCustomParameter("TABLE_NAME", tableName)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                        .ExecuteNonQueryManaged();
            descriptionDate = outputParameter?.GetNullableDateTimeValue();
        }

        /// <summary>
        /// The call SetEnabled(transaction) resolves to the private DbTransaction overload, not
        /// back to this bool overload, because the argument is typed DbTransaction.
        /// </summary>
        public void SetEnabled(bool enabled, DbTransaction transaction = null)
        {
            if (enabled)
            {
                SetEnabled(transaction);
            }
            else
            {
                SetDisabled(transaction);
            }
        }

        private void SetEnabled(DbTransaction transaction = null)
        {
            // GetCurrentMethod here yields the private overload, so enabling and disabling each
            // reach their own command; only modified_by is sent.
            var method = MethodBase.GetCurrentMethod();

            GetCommand(method, transaction)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                        .ExecuteNonQueryManaged();
        }

        private void SetDisabled(DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            GetCommand(method, transaction)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                        .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Sends update_id with created_by and modified_by both set to the current login, on the
        /// caller's transaction as given.
        /// </summary>
        public void UpdateObjectChanges(int updateId, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            GetCommand(method, transaction)
                .AddParameter("update_id", updateId)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                        .ExecuteNonQueryManaged();
        }

        #endregion
    }
}
