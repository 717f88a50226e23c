/*
 * Applies the 7.1 schema changes: source and temporary synchronization status columns, custom
 * field type and definition columns, a custom field values table, and a set of nonclustered
 * indexes. Methods that touch several objects wrap their calls in RunTransactionally, so the calls
 * form one unit whether they run alone or under the caller's transaction. Single-column methods
 * pass the transaction straight on. Every change goes through an IfNotExists helper or the
 * CheckIfTableExists test, so each step is written to be repeatable. The private
 * CreateCustomFieldsValuesTable is shared by two public methods and runs its SQL only when the
 * table is absent.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V7_1.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper.Objects;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_1.Definition
{
    public class DefinitionCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IDefinitionCommands where ConnectionType : DbConnection, new()
    {
        public DefinitionCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V7_1.Definition")
        {
        }

        public void AddSourceColumns(DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // The defaults are written inline in the type string and the constraint argument
                // is empty, so SQL Server names these constraints itself. Existing rows get
                // 'DBMS'.
                AddColumnIfNotExists(Parameters.ObjectName, "source", "nvarchar(50) DEFAULT ('DBMS') NOT NULL", string.Empty, internalTransaction);
                AddColumnIfNotExists(Procedures.ObjectName, "source", "nvarchar(50) DEFAULT ('DBMS') NOT NULL", string.Empty, internalTransaction);
                AddColumnIfNotExists(Triggers.ObjectName, "source", "nvarchar(50) DEFAULT ('DBMS') NOT NULL", string.Empty, internalTransaction);
            }, transaction);
        }

        public void AddTemporarySynchronizationStatusColumns(DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // Ten tables receive the same bit column with a default of 0, so every existing
                // row starts at 0. Here the default sits in the constraint argument rather than in
                // the type string.
                AddColumnIfNotExists(Columns.ObjectName, "temp_sync_status", "bit", "DEFAULT (0) NOT NULL", internalTransaction);
                AddColumnIfNotExists(Dependencies.ObjectName, "temp_sync_status", "bit", "DEFAULT (0) NOT NULL", internalTransaction);
                AddColumnIfNotExists(Parameters.ObjectName, "temp_sync_status", "bit", "DEFAULT (0) NOT NULL", internalTransaction);
                AddColumnIfNotExists(Procedures.ObjectName, "temp_sync_status", "bit", "DEFAULT (0) NOT NULL", internalTransaction);
                AddColumnIfNotExists(Tables.ObjectName, "temp_sync_status", "bit", "DEFAULT (0) NOT NULL", internalTransaction);
                AddColumnIfNotExists(TablesRelations.ObjectName, "temp_sync_status", "bit", "DEFAULT (0) NOT NULL", internalTransaction);
                AddColumnIfNotExists(TablesRelationsColumns.ObjectName, "temp_sync_status", "bit", "DEFAULT (0) NOT NULL", internalTransaction);
                AddColumnIfNotExists(Triggers.ObjectName, "temp_sync_status", "bit", "DEFAULT (0) NOT NULL", internalTransaction);
                AddColumnIfNotExists(UniqueConstraints.ObjectName, "temp_sync_status", "bit", "DEFAULT (0) NOT NULL", internalTransaction);
                AddColumnIfNotExists(UniqueConstraintsColumns.ObjectName, "temp_sync_status", "bit", "DEFAULT (0) NOT NULL", internalTransaction);
            }, transaction);
        }

        public void AddTypeColumnInCustomFieldsTable(DbTransaction transaction = null)
        {
            // The 7.0 definition commands add this same column, and the IfNotExists helper is
            // named to skip a column that already exists, so both steps can run in sequence.
            AddColumnIfNotExists(CustomFields.ObjectName, "type", "nvarchar(100) DEFAULT ('TEXT') NOT NULL", string.Empty, transaction);
        }

        public void AddDefinitionColumnInCustomFieldsTable(DbTransaction transaction = null)
        {
            // The column is a nullable ntext with no default, so existing rows stay valid and hold
            // NULL.
            AddColumnIfNotExists(CustomFields.ObjectName, "definition", "ntext NULL", string.Empty, transaction);
        }

        public void CreateCustomFieldsValuesTableWithIndexes(DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // The table has to exist before indexes can be built on it, so creation runs first
                // within the same transaction.
                CreateCustomFieldsValuesTable(internalTransaction);
                // The key order is custom_field_id, object_type, object_id. A query can use this
                // index only when it filters on custom_field_id first.
                CreateNonclusteredIndexIfNotExists("IX_custom_fields_values", "custom_fields_values", "[custom_field_id] ASC,[object_type] ASC,[object_id] ASC", internalTransaction);
                // Pairs custom_field_id with value, the order in which values for one field are
                // grouped together.
                CreateNonclusteredIndexIfNotExists("IX_custom_fields_values_distinct", "custom_fields_values", "[custom_field_id] ASC,[value] ASC", internalTransaction);
            }, transaction);
        }

        public void CreateIndexes(DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // Creates the custom field values table if it is absent. In the 7.1 upgrade this
                // runs before CreateCustomFieldsValuesTableWithIndexes, whose own creation check
                // then finds the table and skips.
                CreateCustomFieldsValuesTable(internalTransaction);
                // Single-column indexes cover each dependency server, type and database column for
                // both the referencing and referenced sides. Two composite indexes then pair
                // schema with name.
                CreateNonclusteredIndexIfNotExists("ix_dependencies_referencing_server", "dependencies", "[referencing_server]", internalTransaction);
                CreateNonclusteredIndexIfNotExists("ix_dependencies_referenced_server", "dependencies", "[referenced_server]", internalTransaction);
                CreateNonclusteredIndexIfNotExists("ix_dependencies_referencing_type", "dependencies", "[referencing_type]", internalTransaction);
                CreateNonclusteredIndexIfNotExists("ix_dependencies_referenced_type", "dependencies", "[referenced_type]", internalTransaction);
                CreateNonclusteredIndexIfNotExists("ix_dependencies_referencing_database", "dependencies", "[referencing_database]", internalTransaction);
                CreateNonclusteredIndexIfNotExists("ix_dependencies_referenced_database", "dependencies", "[referenced_database]", internalTransaction);
                CreateNonclusteredIndexIfNotExists("ix_dependencies_referencing_schema_name", "dependencies", "[referencing_schema],[referencing_name]", internalTransaction);
                CreateNonclusteredIndexIfNotExists("ix_dependencies_referenced_schema_name", "dependencies", "[referenced_schema],[referenced_name]", internalTransaction);
                CreateNonclusteredIndexIfNotExists("ix_modules_database_id", "modules", "[database_id]", internalTransaction);
                // The key order is database_id, object_type, status, which serves filters on
                // database_id alone, on database_id with object_type, or on all three.
                CreateNonclusteredIndexIfNotExists("ix_tables_database_type_status", "tables", "[database_id],[object_type],[status]", internalTransaction);
                CreateNonclusteredIndexIfNotExists("ix_procedures_database_type_status", "procedures", "[database_id],[object_type],[status]", internalTransaction);
                CreateNonclusteredIndexIfNotExists("ix_columns_table_id", "columns", "[table_id]", internalTransaction);
                CreateNonclusteredIndexIfNotExists("ix_parameters_procedure_id", "parameters", "[procedure_id]", internalTransaction);
                CreateNonclusteredIndexIfNotExists("ix_triggers_table_id", "triggers", "[table_id]", internalTransaction);
                CreateNonclusteredIndexIfNotExists("ix_tables_relations_pk_table_id", "tables_relations", "[pk_table_id]", internalTransaction);
                CreateNonclusteredIndexIfNotExists("ix_tables_relations_fk_table_id", "tables_relations", "[fk_table_id]", internalTransaction);
                CreateNonclusteredIndexIfNotExists("ix_tables_relations_columns_column_fk_id", "tables_relations_columns", "[column_fk_id]", internalTransaction);
                CreateNonclusteredIndexIfNotExists("ix_tables_relations_columns_column_pk_id", "tables_relations_columns", "[column_pk_id]", internalTransaction);
                CreateNonclusteredIndexIfNotExists("ix_tables_relations_columns_table_relation_id", "tables_relations_columns", "[table_relation_id]", internalTransaction);
                // Keyed on table_id, then status.
                CreateNonclusteredIndexIfNotExists("ix_unique_constraints_table_id", "unique_constraints", "[table_id],[status]", internalTransaction);
                CreateNonclusteredIndexIfNotExists("ix_unique_constraints_columns_uc_id", "unique_constraints_columns", "[unique_constraint_id]", internalTransaction);
                CreateNonclusteredIndexIfNotExists("ix_unique_constraints_columns_column_id", "unique_constraints_columns", "[column_id]", internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Runs the creation SQL only when CheckIfTableExists reports the table missing, so both
        /// public callers can invoke it in the same upgrade.
        /// </summary>
        private void CreateCustomFieldsValuesTable(DbTransaction transaction = null)
        {
            if (!CheckIfTableExists(CustomFieldsValues.ObjectName, transaction))
            {
                // The SQL is not written in this class. GetCommand receives this method's
                // MethodBase and the transaction, and the resulting command is run as a non-query.
                GetCommand(MethodBase.GetCurrentMethod(), transaction).ExecuteNonQueryManaged();
            }
        }
    }
}
