/*
 * Adds the schema pieces the 6.0.1 upgrade needs: a nullable release column on the version table,
 * a description_plain column on four element tables, and two unique constraints on the custom
 * fields table. Each public method wraps its additions in RunTransactionally and passes on the
 * caller's transaction, so every statement of one call runs under that transaction. The private
 * helper fixes the column's name, type and nullability, so all four tables get the same
 * definition.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0_1.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper.Objects;
using Objects = Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper.Objects;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_1.Definition
{
    /// <summary>
    /// Schema changes for 6.0.1. Every addition checks for existence first, so running it again on
    /// an upgraded database adds nothing.
    /// </summary>
    public class DefinitionCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IDefinitionCommands
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        public DefinitionCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V6_0_1.Definition")
        {
        }
        
        public void AddReleaseColumnForVersionTable(System.Data.Common.DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // Nullable, so rows already in the version table stay valid without a value.
                AddColumnIfNotExists(Version.ObjectName, "release", "int", "NULL", internalTransaction);
            }, transaction);
        }

        public void AddDescriptionPlainColumns(System.Data.Common.DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                AddDescriptionPlainColumn(Objects.Databases.ObjectName, internalTransaction);
                AddDescriptionPlainColumn(Objects.Modules.ObjectName, internalTransaction);
                // Tables here is one of the four element tables, not a list of every table in the
                // database.
                AddDescriptionPlainColumn(Objects.Tables.ObjectName, internalTransaction);
                AddDescriptionPlainColumn(Objects.Procedures.ObjectName, internalTransaction);
            }, transaction);
        }

        public void AddCustomFieldsTableConstraints(System.Data.Common.DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // A unique constraint cannot be created while existing rows already repeat a value
                // in that column, so duplicate field_name values make this step fail.
                AddUniqueConstraintIfNotExists(Objects.CustomFields.ObjectName, "UK_custom_fields_field_name", "field_name", internalTransaction);
                // Each constraint covers a single column, so field_name and code must each be
                // unique on their own, not only as a pair.
                AddUniqueConstraintIfNotExists(Objects.CustomFields.ObjectName, "UK_custom_fields_code", "code", internalTransaction);
            }, transaction);
        }
        
        // PRIVATE METHODS
        private void AddDescriptionPlainColumn(string tableName, System.Data.Common.DbTransaction transaction = null)
        {
            // Nullable NTEXT so existing rows need no value until the upgrade fills them.
            AddColumnIfNotExists(tableName, "description_plain", "NTEXT", "NULL", transaction);
        }
    }
}
