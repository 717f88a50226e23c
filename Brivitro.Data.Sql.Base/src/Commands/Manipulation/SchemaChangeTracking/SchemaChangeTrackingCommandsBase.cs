/*
 * Writes schema-change tracking data through commands that GetCommand looks up from the running
 * method. InsertSchemaUpdate records a new update inside a transaction and returns its generated
 * identity. Nine per-object wrappers send description edits for tables, columns, relations,
 * relation columns, unique constraints and their columns, triggers, procedures and parameters
 * through one shared UpdateDescription call; the wrappers differ only by target table name. Each
 * description edit hands back, through output parameters, who set the description and when.
 * SetEnabled switches tracking on or off by choosing between two parameterless commands, and
 * UpdateObjectChanges runs a command keyed by an update id.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper.Objects;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.SchemaChangeTracking
{
	public class SchemaChangeTrackingCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, Data.Base.Interfaces.Manipulation.SchemaChangeTracking.ISchemaChangeTrackingCommands
		where ConnectionType : DbConnection, new()
	{
		public SchemaChangeTrackingCommandsBase(ConfigurationDataBase configurationData, string connectionString)
			: base(configurationData, @"Manipulation.SchemaChangeTracking")
		{
		}

		public int? InsertSchemaUpdate(SchemaUpdate schemaUpdate, DbTransaction transaction = null)
		{
			// Captured outside the lambda because, called inside it, GetCurrentMethod would return
			// the lambda's own method rather than InsertSchemaUpdate, and GetCommand would then
			// get the wrong method.
			var method = MethodInfo.GetCurrentMethod();
			// RunTransactionally receives the caller's transaction, which may be null, and runs
			// the body with an internal transaction that both the insert and the identity read
			// share.
			return RunTransactionally(internalTransaction =>
			{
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
					.ExecuteNonQueryManaged();
				// The identity is read right after the insert and on the same transaction, so no
				// other statement of this method runs between them; the nullable result is
				// returned as is.
				return GetIdentity(internalTransaction, false);
			}, transaction);
		}
		public void UpdateTableDescription(int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null)
		{
			// Each wrapper only picks the table name; this one passes TablesChanges.ObjectName
			// from the statically imported Objects helper, and the other eight pass their own
			// ObjectName the same way.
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
		
		protected void UpdateDescription(string tableName, int updateId, string description, out string descriptionBy, out DateTime? descriptionDate, DbTransaction transaction = null)
		{
			DbParameter parameterToReceiveDescriptionBy = null;
			DbParameter parameterToReceiveDescriptionDate = null;

			// GetCurrentMethod here is always UpdateDescription, so every wrapper shares one
			// command. The target table goes in as the custom TABLE_NAME parameter, apart from the
			// bound id and description values, and description_by is sized at 1024 characters.
			GetCommand(MethodInfo.GetCurrentMethod(), transaction)
					.AddParameter("id", updateId)
					.AddParameter("description", description)
					.AddOutputStringParameter(1024, out parameterToReceiveDescriptionBy, "description_by")
					.AddOutputDateTimeParameter(out parameterToReceiveDescriptionDate, "description_date")
					.AddCustomParameter("TABLE_NAME", tableName)
					.ExecuteNonQueryManaged();

			// Output values are read only after ExecuteNonQueryManaged has run; the ?. operator
			// turns a null parameter into a null result instead of an exception.
			descriptionBy = parameterToReceiveDescriptionBy?.GetStringValue();
			descriptionDate = parameterToReceiveDescriptionDate?.GetNullableDateTimeValue();
		}

		public void SetEnabled(bool enabled, DbTransaction transaction = null)
		{
			// Dispatches to one of two private methods so that each resolves its own command
			// through its own MethodInfo; neither sends any parameters.
			if (enabled)
				SetEnabled(transaction);
			else
				SetDisabled(transaction);
		}

		private void SetEnabled(DbTransaction transaction = null)
		{
			GetCommand(MethodInfo.GetCurrentMethod(), transaction)
					.ExecuteNonQueryManaged();
		}

		private void SetDisabled(DbTransaction transaction = null)
		{
			GetCommand(MethodInfo.GetCurrentMethod(), transaction)
					.ExecuteNonQueryManaged();
		}

		public void UpdateObjectChanges(int updateId, DbTransaction transaction = null)
		{
			// Only the update id is sent; the transaction is passed to GetCommand unchanged, even
			// when it is null.
			GetCommand(MethodInfo.GetCurrentMethod(), transaction)
					.AddParameter("update_id", updateId)
					.ExecuteNonQueryManaged();
		}
	}
}
