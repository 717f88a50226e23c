/*
 * Applies the schema changes of the 7.2 upgrade. It creates the schema-updates table, adds a
 * nullable int update_id column to nine definition tables, adds a cascading foreign key from
 * custom field values to custom fields, and replaces an index on the columns table. Every change
 * goes through an existence check or an IfExists/IfNotExists helper inherited from the base
 * classes. The multi-step methods hand one internal transaction from RunTransactionally to each of
 * their steps.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V7_2.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using DatabaseHelper = Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.DatabaseDefinition;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_2.Definition
{
    /// <summary>
    /// ConnectionType must be a DbConnection with a parameterless constructor. The string passed to
    /// the base matches the tail of this namespace.
    /// </summary>
    public class DefinitionCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IDefinitionCommands
        where ConnectionType : DbConnection, new()
    {
        // constructor
        public DefinitionCommandsBase(ConfigurationDataBase configurationData,
            string connectionString)
            : base(configurationData, "Upgrade.V7_2.Definition")
        {
        }

        /// <summary>
        /// Unlike the other methods here, this one is not wrapped in RunTransactionally; it uses
        /// whatever transaction the caller passes, or null by default.
        /// </summary>
        public void CreateSchemaUpdatesTable(DbTransaction transaction = null)
        {
            // The explicit check means the create command is built and run only when the table is
            // missing.
            if (!CheckIfTableExists(DatabaseHelper.Objects.SchemaUpdates.ObjectName, transaction))
            {
                // Keep this call directly in the method body. Inside a lambda, GetCurrentMethod
                // would report the lambda and not CreateSchemaUpdatesTable.
                GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .ExecuteNonQueryManaged();
            }
        }

        public void AddUpdateIdColumns(DbTransaction transaction = null)
        {
            // All nine additions receive the same internalTransaction, so they are written as one
            // unit of work.
            RunTransactionally(internalTransaction =>
            {
                // Each call passes the type "int" and "NULL" as separate arguments. The same
                // column name, update_id, is repeated for every table.
                AddColumnIfNotExists(DatabaseHelper.Objects.Columns.ObjectName,
                    "update_id",
                    "int",
                    "NULL",
                    internalTransaction);

                AddColumnIfNotExists(DatabaseHelper.Objects.Parameters.ObjectName,
                    "update_id",
                    "int",
                    "NULL",
                    internalTransaction);

                AddColumnIfNotExists(DatabaseHelper.Objects.Procedures.ObjectName,
                    "update_id",
                    "int",
                    "NULL",
                    internalTransaction);

                AddColumnIfNotExists(DatabaseHelper.Objects.Tables.ObjectName,
                    "update_id",
                    "int",
                    "NULL",
                    internalTransaction);

                AddColumnIfNotExists(DatabaseHelper.Objects.TablesRelations.ObjectName,
                    "update_id",
                    "int",
                    "NULL",
                    internalTransaction);

                AddColumnIfNotExists(DatabaseHelper.Objects.TablesRelationsColumns.ObjectName,
                    "update_id",
                    "int",
                    "NULL",
                    internalTransaction);

                AddColumnIfNotExists(DatabaseHelper.Objects.Triggers.ObjectName,
                    "update_id",
                    "int",
                    "NULL",
                    internalTransaction);

                AddColumnIfNotExists(DatabaseHelper.Objects.UniqueConstraints.ObjectName,
                    "update_id",
                    "int",
                    "NULL",
                    internalTransaction);

                AddColumnIfNotExists(DatabaseHelper.Objects.UniqueConstraintsColumns.ObjectName,
                    "update_id",
                    "int",
                    "NULL",
                    internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// The transaction has no default here, unlike the neighbouring methods, so callers must
        /// pass one, even if it is null.
        /// </summary>
        public void AddCustomFieldsValuesTableForeignKey(DbTransaction transaction)
        {
            RunTransactionally(internalTransaction =>
            {
                // By standard SQL, ON DELETE CASCADE removes the custom_fields_values rows whose
                // custom_field_id matches a deleted custom_fields row, and ON UPDATE NO ACTION
                // blocks key changes that would leave values orphaned.
                AddForeignKeyConstraintIfNotExists(DatabaseHelper.Objects.CustomFieldsValues.ObjectName,
                    "FK_custom_fields_values_custom_fields",
                    "custom_field_id",
                    "custom_fields",
                    "custom_field_id",
                    "ON DELETE CASCADE ON UPDATE NO ACTION",
                    internalTransaction);
            }, transaction);
        }

        public void ModifyColumnsIndex(DbTransaction transaction)
        {
            RunTransactionally(internalTransaction =>
            {
                // The old index is dropped before the new one is created, inside the same
                // transaction. Both steps are guarded, so rerunning the method skips what is
                // already done.
                DropIndexIfExists("ix_columns_table_id", "columns", internalTransaction);

                // The new index leads with table_id, so lookups by table_id alone can still use
                // it. The bracketed names are SQL Server-style identifier quoting.
                CreateNonclusteredIndexIfNotExists("ix_columns_desc",
                    "columns",
                    "[table_id],[name],[title]",
                    internalTransaction);
            }, transaction);
        }
    }
}
