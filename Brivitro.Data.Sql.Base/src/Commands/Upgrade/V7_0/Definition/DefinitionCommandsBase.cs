/*
 * Holds the 7.0 schema changes to the repository tables. Each method adds a column, relaxes a
 * column or adds a default constraint through an inherited helper whose name marks it as
 * conditional. The class keeps no fields of its own. Every method hands its optional transaction
 * on unchanged, so a step can run alone or inside the 7.0 orchestrator's single transaction, which
 * calls the steps in a fixed order.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V7_0.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper.Objects;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_0.Definition
{
    public class DefinitionCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IDefinitionCommands where ConnectionType : DbConnection, new()
    {
        public DefinitionCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V7_0.Definition")
        {
        }

        public void AddSourceColumns(DbTransaction transaction = null)
        {
            // On SQL Server, adding a NOT NULL column with a default fills the existing rows with
            // that default. Here every existing column and table row gets 'DBMS', and the
            // constraint gets an explicit name.
            AddColumnIfNotExists(Columns.ObjectName, "source", "NVARCHAR(50)", "CONSTRAINT [DF_columns_source] DEFAULT ('DBMS') NOT NULL", transaction);
            AddColumnIfNotExists(Tables.ObjectName, "source", "NVARCHAR(50)", "CONSTRAINT [DF_tables_source] DEFAULT ('DBMS') NOT NULL", transaction);
        }

        public void AddSortColumnInColumnsTable(DbTransaction transaction = null)
        {
            // Existing rows receive 99999, so they sort after any row that is given a smaller
            // explicit value.
            AddColumnIfNotExists(Columns.ObjectName, "sort", "INT", "CONSTRAINT [DF_columns_sort] DEFAULT 99999 NOT NULL", transaction);
        }

        public void AlterOrdinalPositionColumnInColumnsTable(DbTransaction transaction = null)
        {
            // Only the type and its nullability are passed, which leaves ordinal_position a
            // nullable INT.
            AlterColumnWithChecking(Columns.ObjectName, "ordinal_position", "INT NULL", transaction);
        }

        public void AddPrimaryKeyColumnDefaultConstraint(DbTransaction transaction = null)
        {
            // The argument order differs from AddColumnIfNotExists: table, constraint name,
            // default expression, then column. The expression '0' is a quoted SQL literal.
            AddConstraintIfNotExists(Columns.ObjectName, "DF_columns_primary_key", "'0'", "primary_key", transaction);
        }

        public void AddStatusColumnDefaultConstraint(DbTransaction transaction = null)
        {
            AddConstraintIfNotExists(Columns.ObjectName, "DF_columns_status", "'A'", "status", transaction);
        }

        public void AddSubtypeColumns(DbTransaction transaction = null)
        {
            // The whole column definition goes in the type argument and the constraint argument is
            // empty. The tables column states NULL, while the procedures column states no
            // nullability.
            AddColumnIfNotExists(Tables.ObjectName, "subtype", "NVARCHAR(100) NULL", string.Empty, transaction);
            AddColumnIfNotExists(Procedures.ObjectName, "subtype", "NVARCHAR(100)", string.Empty, transaction);
        }

        public void AddTypeColumnInTriggersTable(DbTransaction transaction = null)
        {
            // The default is written inline in the type string without a constraint name, so it
            // differs from the named defaults on source and sort.
            AddColumnIfNotExists(Triggers.ObjectName, "type", "NVARCHAR(100) DEFAULT ('TRIGGER') NOT NULL", string.Empty, transaction);
        }

        public void AddLanguageColumnInProceduresTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Procedures.ObjectName, "language", "NVARCHAR(100) NULL", string.Empty, transaction);
        }

        public void AddTypeColumnInCustomFieldsTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(CustomFields.ObjectName, "type", "NVARCHAR(100) DEFAULT ('TEXT') NOT NULL", string.Empty, transaction);
        }
    }
}
