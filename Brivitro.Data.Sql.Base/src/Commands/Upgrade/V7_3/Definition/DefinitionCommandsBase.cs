/*
 * Holds the 7.3 definition steps for the databases table. One step widens the password column to
 * nvarchar(4000) through AlterColumnWithChecking. The other adds four nullable SSL columns, each
 * only when it is missing, inside RunTransactionally. Both accept an optional caller transaction.
 */
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Upgrade.V7_3.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using DatabaseHelper = Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.DatabaseDefinition;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_3.Definition
{
    /// <summary>
    /// Builds on CommonCommands, whose column helpers and RunTransactionally are called below
    /// without qualification.
    /// </summary>
    public class DefinitionCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IDefinitionCommands
        where ConnectionType : DbConnection, new()
    {
        public DefinitionCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V7_3.Definition")
        {
        }

        /// <summary>
        /// Sets databases.password to nvarchar(4000).
        /// </summary>
        public void AlterPasswordColumnInDatabasesTable(DbTransaction transaction = null)
        {
            AlterColumnWithChecking(DatabaseHelper.Objects.Databases.ObjectName, "password", "nvarchar(4000)", transaction);
        }

        /// <summary>
        /// All four SSL columns are nullable and added only if missing. The cipher column is wider
        /// than the three path columns.
        /// </summary>
        public void AddSslColumns(DbTransaction transaction = null)
        {
            // The four additions run as one unit, so a failure on one column leaves none of them
            // added.
            RunTransactionally((internalTransaction) =>
            {
                // NULL on each column keeps the ALTER valid on a databases table that already has
                // rows; those rows get no value.
                AddColumnIfNotExists(DatabaseHelper.Objects.Databases.ObjectName, "ssl_key_path", "nvarchar(255)", "NULL", internalTransaction);
                AddColumnIfNotExists(DatabaseHelper.Objects.Databases.ObjectName, "ssl_cert_path", "nvarchar(255)", "NULL", internalTransaction);
                AddColumnIfNotExists(DatabaseHelper.Objects.Databases.ObjectName, "ssl_ca_path", "nvarchar(255)", "NULL", internalTransaction);
                AddColumnIfNotExists(DatabaseHelper.Objects.Databases.ObjectName, "ssl_cipher", "nvarchar(4000)", "NULL", internalTransaction);
            }, transaction);
        }
    }
}
