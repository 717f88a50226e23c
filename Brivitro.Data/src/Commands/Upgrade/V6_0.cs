/*
 * Chooses an upgrade command set for the given database kind and exposes it through the Upgrade
 * property inherited from V6_0Base. The constructor first derives a configuration from the
 * database kind and connection string. It then wraps definition, select and update command
 * objects, all built from that same configuration and connection string, in one of two
 * UpgradeCommandsBase classes. ConnectionType must be a DbConnection with a parameterless
 * constructor so the commands can create their own connections.
 */
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0;

using BaseUpgradeClass = Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0.Select;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0.Manipulation;
using SqlServerCeUpgradeClass = Brivitro.Data.Sql.SqlServerCe.Commands.Upgrade.V6_0;
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Commands.Upgrade
{
    public class V6_0<ConnectionType> : V6_0Base where ConnectionType : DbConnection, new()
    {
        public V6_0(DatabaseType databaseType, string connectionString)
        {
            // Resolved before branching because every command object and both upgrade classes take
            // this configuration.
            ConfigurationDataBase configuration = CommandsSetBase.GetConfigutrationData(databaseType, connectionString);
            // The four SQL Server family kinds get the SqlServerCe upgrade class. Every other
            // kind, Oracle or Odbc for example, falls to the base class with the same arguments.
            if (databaseType == DatabaseType.SqlServer || databaseType == DatabaseType.SqlServerCe || databaseType == DatabaseType.AzureSQLDatabase || databaseType == DatabaseType.AzureSQLDataWarehouse)
                Upgrade = new SqlServerCeUpgradeClass.UpgradeCommandsBase<ConnectionType>(new DefinitionCommandsBase<ConnectionType>(configuration, connectionString), new GetCommandsBase<ConnectionType>(configuration, connectionString)
                    , new UpdateCommandsBase<ConnectionType>(configuration, connectionString), configuration, connectionString);
            else
                Upgrade = new BaseUpgradeClass.UpgradeCommandsBase<ConnectionType>(new DefinitionCommandsBase<ConnectionType>(configuration, connectionString), new GetCommandsBase<ConnectionType>(configuration, connectionString)
                    , new UpdateCommandsBase<ConnectionType>(configuration, connectionString), configuration, connectionString);
        }
    }
}
