/*
 * Applies the 6.0 schema changes. It adds new columns to Databases and Modules, custom-field
 * columns field1 to field40 on nine tables, and wider created_by and modified_by columns on 19
 * tables. It also restates show_join_condition and creates three new tables. Most public methods
 * wrap their work in RunTransactionally with the caller's optional transaction and pass the
 * lambda's transaction to the helpers. The new tables are built from commands that GetCommand
 * resolves from the calling method's MethodBase, each guarded by CheckIfTableExists.
 * UpgradeCommandsBase calls these methods in a fixed order.
 */
using System.Data.Common;

using Brivitro.Data.Base.Interfaces.Upgrade.V6_0.Definition;
using Brivitro.Data.Sql.Base.Configuration;
using System.Reflection;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0.Definition
{
	public class DefinitionCommandsBase<ConnectionType> :
		CommonCommands<ConnectionType>,
		IDefinitionCommands
		where ConnectionType : DbConnection, new()
	{
		public DefinitionCommandsBase(ConfigurationDataBase configurationData,
			string connectionString) : base(configurationData, "Upgrade.V6_0.Definition")
		{
		}

		public void AddColumnsForDatabasesTable(DbTransaction transaction = null)
		{
			RunTransactionally(internalTransaction =>
			{
				AddColumnIfNotExists(Objects.Databases.ObjectName, "multiple_schemas",
					"bit", "NULL", internalTransaction);
				// guid is NOT NULL, so the newid() default gives each existing row its own value.
				// Naming the constraint DF_Databases_guid fixes its name rather than leaving the
				// name to the server.
				AddColumnIfNotExists(Objects.Databases.ObjectName, "guid",
					"uniqueidentifier", "CONSTRAINT [DF_Databases_guid] DEFAULT (newid()) NOT NULL", internalTransaction);
			}, transaction);
		}

		public void AddColumnsForModulesTable(DbTransaction transaction = null)
		{
			RunTransactionally(internalTransaction =>
			{
				// The named default supplies N'EXTERNAL_ENTITIES_ONLY' for rows inserted without a
				// value, while the column itself stays nullable.
				AddColumnIfNotExists(Objects.Modules.ObjectName, 
					"display_documentation_name_mode", "nvarchar(25)", 
					"CONSTRAINT [DF_Modules_display_documentation_name_mode] DEFAULT (N'EXTERNAL_ENTITIES_ONLY') NULL", 
					internalTransaction);
			}, transaction);
		}

		public void AddCustomFieldColumns(DbTransaction transaction = null)
		{
			RunTransactionally(internalTransaction =>
			{
				// Numbers run from 1 to 40 inclusive on each of nine tables, which makes 360
				// columns. For example, customFieldNumber 7 gives every listed table a field7
				// column.
				for (int customFieldNumber = 1; customFieldNumber <= 40; customFieldNumber++)
				{
					AddCustomFieldColumn(Objects.Databases.ObjectName, customFieldNumber, internalTransaction);
					AddCustomFieldColumn(Objects.Modules.ObjectName, customFieldNumber, internalTransaction);
					AddCustomFieldColumn(Objects.Tables.ObjectName, customFieldNumber, internalTransaction);
					AddCustomFieldColumn(Objects.Columns.ObjectName, customFieldNumber, internalTransaction);
					AddCustomFieldColumn(Objects.TablesRelations.ObjectName, customFieldNumber, internalTransaction);
					AddCustomFieldColumn(Objects.UniqueConstraints.ObjectName, customFieldNumber, internalTransaction);
					AddCustomFieldColumn(Objects.Triggers.ObjectName, customFieldNumber, internalTransaction);
					AddCustomFieldColumn(Objects.Procedures.ObjectName, customFieldNumber, internalTransaction);
					AddCustomFieldColumn(Objects.Parameters.ObjectName, customFieldNumber, internalTransaction);
				}
			}, transaction);
		}

		public void AddCustomFieldColumn(string tableName, int customFieldColumnNumber, DbTransaction transaction = null)
		{
			// The name is "field" plus the number, so 12 gives field12, always typed
			// nvarchar(4000) NULL. This method opens no transaction of its own and uses whatever
			// transaction it is given.
			AddColumnIfNotExists(tableName, $"field{customFieldColumnNumber}", 
				"nvarchar(4000)", "NULL", transaction);
		}

		public void AlterCreatedByAndModifiedByColumns(DbTransaction transaction = null)
		{
			// Both audit columns of each of 19 tables are altered in one transaction through the
			// private string overload below.
			RunTransactionally(internalTransaction =>
			{
				AlterCreatedByAndModifiedByColumns(Objects.Columns.ObjectName, internalTransaction);
				AlterCreatedByAndModifiedByColumns(Objects.Databases.ObjectName, internalTransaction);
				AlterCreatedByAndModifiedByColumns(Objects.Dependencies.ObjectName, internalTransaction);
				AlterCreatedByAndModifiedByColumns(Objects.DependenciesDescriptions.ObjectName, internalTransaction);
				AlterCreatedByAndModifiedByColumns(Objects.ErdLinks.ObjectName, internalTransaction);
				AlterCreatedByAndModifiedByColumns(Objects.ErdNodes.ObjectName, internalTransaction);
				AlterCreatedByAndModifiedByColumns(Objects.IgnoredObjects.ObjectName, internalTransaction);
				AlterCreatedByAndModifiedByColumns(Objects.Modules.ObjectName, internalTransaction);
				AlterCreatedByAndModifiedByColumns(Objects.Parameters.ObjectName, internalTransaction);
				AlterCreatedByAndModifiedByColumns(Objects.Procedures.ObjectName, internalTransaction);
				AlterCreatedByAndModifiedByColumns(Objects.ProceduresModules.ObjectName, internalTransaction);
				AlterCreatedByAndModifiedByColumns(Objects.Tables.ObjectName, internalTransaction);
				AlterCreatedByAndModifiedByColumns(Objects.TablesModules.ObjectName, internalTransaction);
				AlterCreatedByAndModifiedByColumns(Objects.TablesRelations.ObjectName, internalTransaction);
				AlterCreatedByAndModifiedByColumns(Objects.TablesRelationsColumns.ObjectName, internalTransaction);
				AlterCreatedByAndModifiedByColumns(Objects.Triggers.ObjectName, internalTransaction);
				AlterCreatedByAndModifiedByColumns(Objects.UniqueConstraints.ObjectName, internalTransaction);
				AlterCreatedByAndModifiedByColumns(Objects.UniqueConstraintsColumns.ObjectName, internalTransaction);
				AlterCreatedByAndModifiedByColumns(Objects.Version.ObjectName, internalTransaction);
			}, transaction);
		}

		private void AlterCreatedByAndModifiedByColumns(string tableName, DbTransaction transaction = null)
		{
			// Both columns get NVARCHAR (1024) NULL, the same width the 5.2 step set.
			AlterColumnWithChecking(tableName, "created_by", "NVARCHAR (1024) NULL", transaction);
			AlterColumnWithChecking(tableName, "modified_by", "NVARCHAR (1024) NULL", transaction);
		}

		public void AlterColumnsForErdLinksTable(DbTransaction transaction = null)
		{
			// This uses the literal table name and the caller's transaction directly, without
			// RunTransactionally. The definition text BIT NOT NULL carries no DEFAULT clause.
			AlterColumnWithChecking("erd_links", "show_join_condition", 
				"BIT NOT NULL", transaction);
		}

		public void CreateNewTables(DbTransaction transaction = null)
		{
			RunTransactionally(internalTransaction =>
			{
				// The three tables are created in this order inside one transaction. Each helper
				// skips its table when CheckIfTableExists reports that the table is already
				// present.
				CreateCustomFieldsTable(internalTransaction);
				CreateDocumentationCustomFieldsTable(internalTransaction);
				CreateGuidTable(internalTransaction);
			}, transaction);
		}

		private void CreateCustomFieldsTable(DbTransaction transaction = null)
		{
			if (!CheckIfTableExists(Objects.CustomFields.ObjectName, transaction))
			{
				// GetCommand receives this method's own MethodBase, so the command is tied to
				// CreateCustomFieldsTable. Moving this line into a shared helper would pass the
				// helper's MethodBase instead.
				var command = GetCommand(MethodBase.GetCurrentMethod(), transaction, false);
				command.ExecuteNonQueryManaged();
			}
		}

		private void CreateDocumentationCustomFieldsTable(DbTransaction transaction = null)
		{
			if (!CheckIfTableExists(Objects.DocumentationCustomFields.ObjectName, transaction))
			{
				// Same pattern as above, keyed on this method's own MethodBase.
				var command = GetCommand(MethodBase.GetCurrentMethod(), transaction, false);
				command.ExecuteNonQueryManaged();
			}
		}

		private void CreateGuidTable(DbTransaction transaction = null)
		{
			if (!CheckIfTableExists(Objects.Guid.ObjectName, transaction))
			{
				// Same pattern again, keyed on CreateGuidTable's MethodBase.
				var command = GetCommand(MethodBase.GetCurrentMethod(), transaction, false);
				command.ExecuteNonQueryManaged();
			}
		}
	}
}
