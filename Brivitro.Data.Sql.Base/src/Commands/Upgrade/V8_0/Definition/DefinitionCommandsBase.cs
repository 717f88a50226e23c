/*
 * Applies the schema changes of the 8.0 upgrade. It adds a subtype column to triggers, sets the
 * databases name column and the schema updates connection_database_name column to nvarchar(4000),
 * and adds instance_identifier and oracle_sid columns to databases. Unlike the 7.2 definition
 * batches, these methods do not call RunTransactionally; each passes the caller's transaction
 * straight to the helpers.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V8_0.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using DatabaseHelper = Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.DatabaseDefinition;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V8_0.Definition
{
    public class DefinitionCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IDefinitionCommands
        where ConnectionType : DbConnection, new()
    {
        public DefinitionCommandsBase(ConfigurationDataBase configurationData,
            string connectionString)
            : base(configurationData, "Upgrade.V8_0.Definition")
        {
        }

        public void AddTriggerSubtypeColumn(DbTransaction transaction = null)
        {
            // Nullability is written into the type string here and the fourth argument is empty.
            // The 7.2 calls instead pass "int" and "NULL" separately.
            AddColumnIfNotExists(DatabaseHelper.Objects.Triggers.ObjectName,
                "subtype",
                "NVARCHAR(100) NULL",
                string.Empty,
                transaction);
        }

        public void AlterNameColumnInDatabasesTable(DbTransaction transaction = null)
        {
            // Only the new type is given. AlterColumnWithChecking takes no separate nullability
            // argument.
            AlterColumnWithChecking(DatabaseHelper.Objects.Databases.ObjectName,
                "name",
                "nvarchar(4000)",
                transaction);
        }

        public void AddInstanceIdentificatonColumns(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(DatabaseHelper.Objects.Databases.ObjectName,
                "instance_identifier",
                "NVARCHAR(50) NULL",
                string.Empty,
                transaction);

            // Each column has its own IfNotExists call, so one can be added when the other already
            // exists.
            AddColumnIfNotExists(DatabaseHelper.Objects.Databases.ObjectName,
                "oracle_sid",
                "NVARCHAR(50) NULL",
                string.Empty,
                transaction);
        }

        /// <summary>
        /// Mirrors AlterNameColumnInDatabasesTable with the same nvarchar(4000) type.
        /// </summary>
        public void AlterConnectionDatabaseNameColumnInSchamaUpdatesTable(DbTransaction transaction = null)
        {
            AlterColumnWithChecking(DatabaseHelper.Objects.SchemaUpdates.ObjectName,
                "connection_database_name",
                "nvarchar(4000)",
                transaction);
        }
    }
}
