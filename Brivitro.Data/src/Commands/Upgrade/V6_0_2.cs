/*
 * Assembles the upgrade commands for this version step and exposes them as Upgrade. The
 * constructor fetches configuration once, builds definition, select and update commands from it
 * and the connection string, and passes all of them into one upgrade object.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0_2;
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_2.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_2.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_2.Select;
using Brivitro.Data.Sql.SqlServerCe.Commands.Upgrade.V6_0_2;
using System.Data.Common;

namespace Brivitro.Data.Commands.Upgrade
{
    public class V6_0_2<ConnectionType> : V6_0_2Base
        where ConnectionType : DbConnection, new()
    {
        public V6_0_2(DatabaseType databaseType, string connectionString)
        {
            var configuration = CommandsSetBase.GetConfigutrationData(databaseType, connectionString);
            // Both SQL Server editions and both Azure SQL types land here; because the else branch
            // takes every other value, Upgrade is never left unset.
            if (databaseType == DatabaseType.SqlServer || databaseType == DatabaseType.SqlServerCe
                 || databaseType == DatabaseType.AzureSQLDatabase || databaseType == DatabaseType.AzureSQLDataWarehouse)
            {
                Upgrade = new UpgradeCommandsBase<ConnectionType>(
                    new DefinitionCommandsBase<ConnectionType>(configuration, connectionString),
                    new GetCommandsBase<ConnectionType>(configuration, connectionString),
                    new UpdateCommandsBase<ConnectionType>(configuration, connectionString),
                    configuration, connectionString);
            }
            else
            {
                // Same inner command objects as above, but wrapped in the explicitly qualified
                // Sql.Base upgrade class.
                Upgrade = new Sql.Base.Commands.Upgrade.V6_0_2.UpgradeCommandsBase<ConnectionType>(
                    new DefinitionCommandsBase<ConnectionType>(configuration, connectionString),
                    new GetCommandsBase<ConnectionType>(configuration, connectionString),
                    new UpdateCommandsBase<ConnectionType>(configuration, connectionString),
                    configuration, connectionString);
            }
        }
    }

    public abstract class V6_0_2Base
    {
        public IUpgradeCommands Upgrade { get; protected set; }
    }

}
