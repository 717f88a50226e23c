/*
 * Adds columns and widens text columns on the repository's tables for the 5.2 schema step, with
 * one public method per group of changes. Each method wraps its work in RunTransactionally and
 * passes along the caller's optional transaction. Each inner call receives the transaction the
 * lambda is given, so the calls inside one method share it. The column work itself goes through
 * the inherited AddColumnIfNotExists and AlterColumnWithChecking. This class supplies only table
 * names from Objects, column names and SQL type text. No method calls another, so callers may
 * invoke them in any order.
 */
using System.Data.Common;

using Brivitro.Data.Base.Interfaces.Upgrade.V5_2.Definition;
using Brivitro.Data.Sql.Base.Configuration;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V5_2.Definition
{
	/// <summary>
	/// Construction passes configurationData and the fixed name "Upgrade.V5_2.Definition" to the
	/// base class. That name separates this command set from the same-named 6.0 class in the other
	/// namespace.
	/// </summary>
	public class DefinitionCommandsBase<ConnectionType> :
		CommonCommands<ConnectionType>,
		IDefinitionCommands
		where ConnectionType : DbConnection, new()
	{
		public DefinitionCommandsBase(ConfigurationDataBase configurationData,
			string connectionString) : base(configurationData, "Upgrade.V5_2.Definition")
		{
		}

		public void AddDatabasesTableColumns(DbTransaction transaction = null)
		{
			// The optional transaction goes to RunTransactionally, not to the helpers directly.
			// Inside the lambda, internalTransaction must be the one handed to every helper call
			// so they all run on the transaction the wrapper supplies.
			RunTransactionally(internalTransaction =>
			{
				// Nullable ntext lets the column be added to a table that already holds rows
				// without supplying any values.
				AddColumnIfNotExists(Objects.Databases.ObjectName, "filter", "ntext", "NULL", internalTransaction);
			}, transaction);
		}

		public void AddTablesRelationsTableColumns(DbTransaction transaction = null)
		{
			RunTransactionally(internalTransaction =>
			{
				// title is a nullable nvarchar(250), so relations that already exist simply get no
				// title.
				AddColumnIfNotExists(Objects.TablesRelations.ObjectName, "title", "nvarchar(250)", "NULL", internalTransaction);
			}, transaction);
		}

		public void AddErdLinksTableColumns(DbTransaction transaction = null)
		{
			RunTransactionally(internalTransaction =>
			{
				// Unlike the nullable additions, show_join_condition is NOT NULL, so its
				// definition carries DEFAULT (0) to give existing rows a value. The 6.0 step later
				// alters this same column with the text BIT NOT NULL.
				AddColumnIfNotExists(Objects.ErdLinks.ObjectName, "show_join_condition", "bit", "DEFAULT (0) NOT NULL", internalTransaction);
			}, transaction);
		}

		public void AddColumnsTableColumns(DbTransaction transaction = null)
		{
			RunTransactionally(internalTransaction =>
			{
				// Four columns are added in one transaction. The two bit flags use DEFAULT (0) NOT
				// NULL, while default_value and computed_formula are nullable ntext.
				AddColumnIfNotExists(Objects.Columns.ObjectName, "default_value", "ntext", "NULL", internalTransaction);
				AddColumnIfNotExists(Objects.Columns.ObjectName, "is_identity", "bit", "DEFAULT (0) NOT NULL", internalTransaction);
				AddColumnIfNotExists(Objects.Columns.ObjectName, "is_computed", "bit", "DEFAULT (0) NOT NULL", internalTransaction);
				AddColumnIfNotExists(Objects.Columns.ObjectName, "computed_formula", "ntext", "NULL", internalTransaction);
			}, transaction);
		}

		public void ChangeDatabasesTableColumnsSize(DbTransaction transaction = null)
		{
			RunTransactionally(internalTransaction =>
			{
				// The definition text names both size and nullability, so name, host, user and
				// password all get the same target of nvarchar(1024) NULL.
				AlterColumnWithChecking(Objects.Databases.ObjectName, "name", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.Databases.ObjectName, "host", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.Databases.ObjectName, "user", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.Databases.ObjectName, "password", "[nvarchar](1024) NULL", internalTransaction);
			}, transaction);
		}

		public void ChangeCreatedAndModifiedByColumnsSize(DbTransaction transaction = null)
		{
			RunTransactionally(internalTransaction =>
			{
				// The same pair of changes, created_by and modified_by to nvarchar(1024) NULL, is
				// repeated for 19 tables, 38 calls in all, in one transaction. A new audited table
				// needs its own pair of lines here to match the others.
				AlterColumnWithChecking(Objects.Columns.ObjectName, "created_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.Columns.ObjectName, "modified_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.Databases.ObjectName, "created_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.Databases.ObjectName, "modified_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.Dependencies.ObjectName, "created_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.Dependencies.ObjectName, "modified_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.DependenciesDescriptions.ObjectName, "created_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.DependenciesDescriptions.ObjectName, "modified_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.ErdLinks.ObjectName, "created_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.ErdLinks.ObjectName, "modified_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.ErdNodes.ObjectName, "created_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.ErdNodes.ObjectName, "modified_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.IgnoredObjects.ObjectName, "created_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.IgnoredObjects.ObjectName, "modified_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.Modules.ObjectName, "created_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.Modules.ObjectName, "modified_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.Parameters.ObjectName, "created_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.Parameters.ObjectName, "modified_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.Procedures.ObjectName, "created_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.Procedures.ObjectName, "modified_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.ProceduresModules.ObjectName, "created_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.ProceduresModules.ObjectName, "modified_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.Tables.ObjectName, "created_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.Tables.ObjectName, "modified_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.TablesModules.ObjectName, "created_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.TablesModules.ObjectName, "modified_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.TablesRelations.ObjectName, "created_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.TablesRelations.ObjectName, "modified_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.TablesRelationsColumns.ObjectName, "created_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.TablesRelationsColumns.ObjectName, "modified_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.Triggers.ObjectName, "created_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.Triggers.ObjectName, "modified_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.UniqueConstraints.ObjectName, "created_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.UniqueConstraints.ObjectName, "modified_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.UniqueConstraintsColumns.ObjectName, "created_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.UniqueConstraintsColumns.ObjectName, "modified_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.Version.ObjectName, "created_by", "[nvarchar](1024) NULL", internalTransaction);
				AlterColumnWithChecking(Objects.Version.ObjectName, "modified_by", "[nvarchar](1024) NULL", internalTransaction);
			}, transaction);
		}
	}
}
