/*
 * Applies the V5_1 schema changes to the metadata tables: description_search columns, dropping
 * numbered description columns, new ERD columns, the erd_nodes_columns table, and renaming all
 * primary and foreign keys. Each public method wraps its edits in one RunTransactionally call,
 * passing the optional caller transaction, so every step inside uses the transaction the lambda
 * receives. The edits go through the IfExists and IfNotExists variants of the helpers inherited
 * from CommonCommands. Table names come from DatabaseHelper.Objects in some methods and from
 * string literals in others. Methods that run a stored script capture their own MethodBase and
 * hand it to GetCommand, under the key "Upgrade.V5_1.Definition" given to the base constructor.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V5_1.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using DatabaseHelper = Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.DatabaseDefinition;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V5_1.Definition
{
	/// <summary>
	/// Generic over the provider's DbConnection type, which must have a parameterless constructor,
	/// so one set of upgrade steps serves any connection class that meets that constraint.
	/// </summary>
	public class DefinitionCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IDefinitionCommands where ConnectionType : DbConnection, new()
	{
		public DefinitionCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V5_1.Definition") { }

		/// <summary>
		/// Adds a nullable description_search column to four tables (databases, modules, tables,
		/// procedures) in one transaction, using the AddDescriptionSearchColumn helper.
		/// </summary>
		public void AddDescriptionSearchColumns(DbTransaction transaction = null)
		{
			RunTransactionally((internalTransaction) =>
			{
				AddDescriptionSearchColumn(DatabaseHelper.Objects.Databases.ObjectName, internalTransaction);
				AddDescriptionSearchColumn(DatabaseHelper.Objects.Modules.ObjectName, internalTransaction);
				AddDescriptionSearchColumn(DatabaseHelper.Objects.Tables.ObjectName, internalTransaction);
				AddDescriptionSearchColumn(DatabaseHelper.Objects.Procedures.ObjectName, internalTransaction);
			}, transaction);
		}

		/// <summary>
		/// Removes the numbered description columns from nine metadata tables in one transaction.
		/// </summary>
		public void DropDescriptionColumns(DbTransaction transaction = null)
		{
			RunTransactionally((internalTransaction) =>
			{
				// The bounds are inclusive, so i runs from 2 to 20. That is 19 passes over 9
				// tables, or 171 drop calls. Columns named "description" or "description1" are
				// never touched here.
				for (Int32 i = 2; i <= 20; i++)
				{
					DropDescriptionColumn(DatabaseHelper.Objects.Modules.ObjectName, i, internalTransaction);
					DropDescriptionColumn(DatabaseHelper.Objects.Tables.ObjectName, i, internalTransaction);
					DropDescriptionColumn(DatabaseHelper.Objects.Columns.ObjectName, i, internalTransaction);
					DropDescriptionColumn(DatabaseHelper.Objects.TablesRelations.ObjectName, i, internalTransaction);
					DropDescriptionColumn(DatabaseHelper.Objects.UniqueConstraints.ObjectName, i, internalTransaction);
					DropDescriptionColumn(DatabaseHelper.Objects.Triggers.ObjectName, i, internalTransaction);
					DropDescriptionColumn(DatabaseHelper.Objects.Procedures.ObjectName, i, internalTransaction);
					DropDescriptionColumn(DatabaseHelper.Objects.Parameters.ObjectName, i, internalTransaction);
					DropDescriptionColumn(DatabaseHelper.Objects.DependenciesDescriptions.ObjectName, i, internalTransaction);
				}
			}, transaction);
		}

		/// <summary>
		/// Adds two ERD display settings to modules. The fourth argument holds the DEFAULT and
		/// nullability text. Both columns are nullable, with defaults N'STRAIGHT' and 0.
		/// </summary>
		public void AddColumnsForModulesTable(DbTransaction transaction = null)
		{
			RunTransactionally((internalTransaction) =>
			{
				AddColumnIfNotExists(DatabaseHelper.Objects.Modules.ObjectName, "erd_link_style", "nvarchar(25)", "DEFAULT (N'STRAIGHT') NULL", internalTransaction);
				AddColumnIfNotExists(DatabaseHelper.Objects.Modules.ObjectName, "erd_show_types", "bit", "DEFAULT ((0)) NULL", internalTransaction);
			}, transaction);
		}
		/// <summary>
		/// Adds the hidden flag and link_style to erd_links. link_style is NOT NULL, so its DEFAULT
		/// 'STRAIGHT' is what gives rows already in the table a value.
		/// </summary>
		public void AddColumnsForErdLinksTable(DbTransaction transaction = null)
		{
			RunTransactionally((internalTransaction) =>
			{
				AddColumnIfNotExists(DatabaseHelper.Objects.ErdLinks.ObjectName, "hidden", "bit", "DEFAULT 0 NULL", internalTransaction);
				AddColumnIfNotExists(DatabaseHelper.Objects.ErdLinks.ObjectName, "link_style", "nvarchar(25)", "DEFAULT 'STRAIGHT' NOT NULL", internalTransaction);
			}, transaction);
		}

		/// <summary>
		/// Creates erd_nodes_columns from the script stored for this method, then adds its primary
		/// key and three foreign keys. MethodBase is read outside the lambda because inside it
		/// GetCurrentMethod would report the lambda rather than this method, and the wrong script
		/// would be looked up.
		/// </summary>
		public void CreateErdNodesColumnsTable(DbTransaction transaction = null)
		{
			MethodBase method = MethodBase.GetCurrentMethod();
			RunTransactionally((internalTransaction) =>
			{
				// Everything below runs only when the table is absent. If erd_nodes_columns
				// already exists, even its constraints are skipped here. RenameConstraints adds
				// them again later in any case.
				if (!CheckIfTableExists(DatabaseHelper.Objects.ErdNodesColumns.ObjectName, internalTransaction))
				{
					GetCommand(method, internalTransaction).ExecuteNonQueryManaged();

					// The primary key goes on node_column_id before the foreign keys are added to
					// columns, erd_nodes and modules. DefaultForeignKeyAdditional supplies the
					// extra clause that every foreign key in this class shares.
					AddPrimaryKeyConstraintIfNotExists(DatabaseHelper.Objects.ErdNodesColumns.ObjectName,"PK_erd_nodes_columns","node_column_id",internalTransaction);
					AddForeignKeyConstraintIfNotExists("erd_nodes_columns", "FK_erd_nodes_columns_columns", "column_id", "columns", "column_id", DefaultForeignKeyAdditional, internalTransaction);
					AddForeignKeyConstraintIfNotExists("erd_nodes_columns", "FK_erd_nodes_columns_erd_nodes", "node_id", "erd_nodes", "node_id", DefaultForeignKeyAdditional, internalTransaction);
					AddForeignKeyConstraintIfNotExists("erd_nodes_columns", "FK_erd_nodes_columns_modules", "module_id", "modules", "module_id", DefaultForeignKeyAdditional, internalTransaction);
				}
			}, transaction);
		}

		/// <summary>
		/// Normalises constraint names in three ordered phases: drop 27 foreign keys, rename or add
		/// 19 primary keys, then add 27 foreign keys under the new names. Dropping the foreign keys
		/// first means no key references a primary key while that key is renamed or rebuilt. Adding
		/// them last means each referenced primary key is already in place.
		/// </summary>
		public void RenameConstraints(DbTransaction transaction = null)
		{
			MethodBase method = MethodBase.GetCurrentMethod();
			RunTransactionally((internalTransaction) =>
			{
				// Drop all unwanted constraints.
				DropConstraintIfExists("FK__tables__000000000000050B", "tables", internalTransaction);
				// Each call takes the constraint name first and then the table that owns it.
				DropConstraintIfExists("FK__unique_constraints__00000000000005C1", "unique_constraints", internalTransaction);
				DropConstraintIfExists("FK__triggers__0000000000000619", "triggers", internalTransaction);
				DropConstraintIfExists("FK__tables_relations__0000000000000569", "tables_relations", internalTransaction);
				DropConstraintIfExists("FK__tables_relations__000000000000056D", "tables_relations", internalTransaction);
				DropConstraintIfExists("FK__procedures__000000000000064F", "procedures", internalTransaction);
				DropConstraintIfExists("FK__parameters__0000000000000679", "parameters", internalTransaction);
				DropConstraintIfExists("FK__modules__000000000000069B", "modules", internalTransaction);
				DropConstraintIfExists("FK__tables_modules__00000000000006B9", "tables_modules", internalTransaction);
				DropConstraintIfExists("FK__tables_modules__00000000000006BD", "tables_modules", internalTransaction);
				DropConstraintIfExists("FK__procedures_modules__00000000000006DB", "procedures_modules", internalTransaction);
				DropConstraintIfExists("FK__procedures_modules__00000000000006DF", "procedures_modules", internalTransaction);
				DropConstraintIfExists("FK__erd_nodes__00000000000004A2", "erd_nodes", internalTransaction);
				DropConstraintIfExists("FK__erd_nodes__00000000000004A6", "erd_nodes", internalTransaction);
				DropConstraintIfExists("FK__erd_links__00000000000004CC", "erd_links", internalTransaction);
				DropConstraintIfExists("FK__erd_links__00000000000004D0", "erd_links", internalTransaction);
				DropConstraintIfExists("FK__ignored_objects__00000000000004D7", "ignored_objects", internalTransaction);
				DropConstraintIfExists("FK__dependencies_descriptions__00000000000007D7", "dependencies_descriptions", internalTransaction);
				DropConstraintIfExists("FK__columns__000000000000053D", "columns", internalTransaction);
				DropConstraintIfExists("FK__unique_constraints_columns__00000000000005E3", "unique_constraints_columns", internalTransaction);
				DropConstraintIfExists("FK__unique_constraints_columns__00000000000005E7", "unique_constraints_columns", internalTransaction);
				DropConstraintIfExists("FK__tables_relations_columns__0000000000000591", "tables_relations_columns", internalTransaction);
				DropConstraintIfExists("FK__tables_relations_columns__0000000000000595", "tables_relations_columns", internalTransaction);
				DropConstraintIfExists("FK__tables_relations_columns__0000000000000599", "tables_relations_columns", internalTransaction);
				// These three were added under their final names by CreateErdNodesColumnsTable.
				// They are dropped here like the others and recreated at the end of this method,
				// so they also come after the primary key phase.
				DropConstraintIfExists("FK_erd_nodes_columns_columns", "erd_nodes_columns", internalTransaction);
				DropConstraintIfExists("FK_erd_nodes_columns_erd_nodes", "erd_nodes_columns", internalTransaction);
				DropConstraintIfExists("FK_erd_nodes_columns_modules", "erd_nodes_columns", internalTransaction);

				// Rename or create all necessary constraints.
				RenameOrAddPrimaryKeyConstraint("PK__version__0000000000000248", "version", "PK_version", "version_entry_id", internalTransaction);
				// Arguments are the old name, the table, the new name and the key column. The
				// helper either renames the old constraint or adds a new primary key on that
				// column.
				RenameOrAddPrimaryKeyConstraint("PK__dependencies__000000000000076B", "dependencies", "PK_dependencies", "dependency_id", internalTransaction);
				RenameOrAddPrimaryKeyConstraint("PK__databases__00000000000004B4", "databases", "PK_databases", "database_id", internalTransaction);
				RenameOrAddPrimaryKeyConstraint("PK__tables__0000000000000506", "tables", "PK_tables", "table_id", internalTransaction);
				RenameOrAddPrimaryKeyConstraint("PK__unique_constraints__00000000000005BC", "unique_constraints", "PK_unique_constraints", "unique_constraint_id", internalTransaction);
				RenameOrAddPrimaryKeyConstraint("PK__triggers__0000000000000614", "triggers", "PK_triggers", "trigger_id", internalTransaction);
				RenameOrAddPrimaryKeyConstraint("PK__tables_relations__0000000000000564", "tables_relations", "PK_tables_relations", "table_relation_id", internalTransaction);
				RenameOrAddPrimaryKeyConstraint("PK__procedures__000000000000064A", "procedures", "PK_procedures", "procedure_id", internalTransaction);
				RenameOrAddPrimaryKeyConstraint("PK__parameters__0000000000000674", "parameters", "PK_parameters", "parameter_id", internalTransaction);
				RenameOrAddPrimaryKeyConstraint("PK__modules__0000000000000696", "modules", "PK_modules", "module_id", internalTransaction);
				RenameOrAddPrimaryKeyConstraint("PK__tables_modules__00000000000006B4", "tables_modules", "PK_tables_modules", "table_module_id", internalTransaction);
				RenameOrAddPrimaryKeyConstraint("PK__procedures_modules__00000000000006D6", "procedures_modules", "PK_procedures_modules", "procedure_module_id", internalTransaction);
				RenameOrAddPrimaryKeyConstraint("PK__erd_nodes__000000000000049D", "erd_nodes", "PK_erd_nodes", "node_id", internalTransaction);
				RenameOrAddPrimaryKeyConstraint("PK__erd_links__00000000000004C7", "erd_links", "PK_erd_links", "link_id", internalTransaction);
				RenameOrAddPrimaryKeyConstraint("PK__ignored_objects__00000000000004D2", "ignored_objects", "PK_ignored_objects", "ignored_object_id", internalTransaction);
				RenameOrAddPrimaryKeyConstraint("PK__dependencies_descriptions__00000000000007D2", "dependencies_descriptions", "PK_dependencies_desrciptions", "dependency_descriptions_id", internalTransaction);
				RenameOrAddPrimaryKeyConstraint("PK__columns__0000000000000538", "columns", "PK_columns", "column_id", internalTransaction);
				RenameOrAddPrimaryKeyConstraint("PK__unique_constraints_columns__00000000000005DE", "unique_constraints_columns", "PK_unique_constraints_columns", "unique_constraint_column_id", internalTransaction);
				RenameOrAddPrimaryKeyConstraint("PK__tables_relations_columns__000000000000058C", "tables_relations_columns", "PK_tables_relations_columns", "table_relation_column_id", internalTransaction);

				// Argument order is the owning table, the constraint name, the local column, the
				// referenced table, the referenced column, the shared extra clause, and the
				// transaction.
				AddForeignKeyConstraintIfNotExists("tables", "FK_tables_database", "database_id", "databases", "database_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("unique_constraints", "FK_unique_constraints_tables", "table_id", "tables", "table_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("triggers", "FK_triggers_table", "table_id", "tables", "table_id", DefaultForeignKeyAdditional, internalTransaction);
				// tables_relations refers to tables twice, once through fk_table_id and once
				// through pk_table_id, so it gets two constraints with distinct names.
				AddForeignKeyConstraintIfNotExists("tables_relations", "FK_tables_relations_table_fk", "fk_table_id", "tables", "table_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("tables_relations", "FK_tables_relations_table_pk", "pk_table_id", "tables", "table_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("procedures", "FK_procedures_database", "database_id", "databases", "database_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("parameters", "FK_parameters_procedures", "procedure_id", "procedures", "procedure_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("modules", "FK_modules_database", "database_id", "databases", "database_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("tables_modules", "FK_tables_modules_module", "module_id", "modules", "module_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("tables_modules", "FK_tables_modules_tables", "table_id", "tables", "table_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("procedures_modules", "FK_procedures_modules_module", "module_id", "modules", "module_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("procedures_modules", "FK_procedures_modules_procedure", "procedure_id", "procedures", "procedure_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("erd_nodes", "FK_erd_nodes_modules", "module_id", "modules", "module_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("erd_nodes", "FK_erd_nodes_tables", "table_id", "tables", "table_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("erd_links", "FK_erd_links_modules", "module_id", "modules", "module_id", DefaultForeignKeyAdditional, internalTransaction);
				// Here the local and referenced column names differ: relation_id points at
				// tables_relations.table_relation_id.
				AddForeignKeyConstraintIfNotExists("erd_links", "FK_erd_links_tables_relations", "relation_id", "tables_relations", "table_relation_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("ignored_objects", "FK_ignored_objects_databases", "database_id", "databases", "database_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("dependencies_descriptions", "FK_dependencies_desrciptions_databases", "database_id", "databases", "database_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("columns", "FK_column_table", "table_id", "tables", "table_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("unique_constraints_columns", "FK_unique_constraints_columns_columns", "column_id", "columns", "column_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("unique_constraints_columns", "FK_unique_constraints_columns_unique_constraints", "unique_constraint_id", "unique_constraints", "unique_constraint_id", DefaultForeignKeyAdditional, internalTransaction);
				// tables_relations_columns gets three keys, two into columns (the fk and pk sides)
				// and one into tables_relations.
				AddForeignKeyConstraintIfNotExists("tables_relations_columns", "FK_tables_relations_columns_column_fk", "column_fk_id", "columns", "column_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("tables_relations_columns", "FK_tables_relations_columns_column_pk", "column_pk_id", "columns", "column_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("tables_relations_columns", "FK_tables_relations_columns_relation", "table_relation_id", "tables_relations", "table_relation_id", DefaultForeignKeyAdditional, internalTransaction);
				// These recreate the erd_nodes_columns keys dropped above. The table itself comes
				// from CreateErdNodesColumnsTable.
				AddForeignKeyConstraintIfNotExists("erd_nodes_columns", "FK_erd_nodes_columns_columns", "column_id", "columns", "column_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("erd_nodes_columns", "FK_erd_nodes_columns_erd_nodes", "node_id", "erd_nodes", "node_id", DefaultForeignKeyAdditional, internalTransaction);
				AddForeignKeyConstraintIfNotExists("erd_nodes_columns", "FK_erd_nodes_columns_modules", "module_id", "modules", "module_id", DefaultForeignKeyAdditional, internalTransaction);

			}, transaction);
		}

		/// <summary>
		/// NTEXT NULL means rows already in the table need no value when the column is added. The
		/// column name is the same for every table passed in.
		/// </summary>
		private void AddDescriptionSearchColumn(String tableName, DbTransaction transaction = null)
		{
			AddColumnIfNotExists(tableName, "description_search", "NTEXT", "NULL", transaction);
		}

		/// <summary>
		/// The column name is "description" followed by the number, so 7 becomes "description7".
		/// </summary>
		private void DropDescriptionColumn(String tableName, Int32 descriptionColumnNumber, DbTransaction transaction = null)
		{
			DropColumnIfExists(tableName, $"description{descriptionColumnNumber}", transaction);
		}
	}
}
