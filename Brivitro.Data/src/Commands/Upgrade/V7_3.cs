/*
 * Sets up the upgrade commands for this version step and publishes them as Upgrade. Configuration
 * is looked up once and handed, with the connection string, to the definition, select and update
 * commands and to their wrapping upgrade object.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V7_3;
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V7_3.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V7_3.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V7_3.Select;
using Brivitro.Data.Sql.SqlServerCe.Commands.Upgrade.V7_3;
using System.Data.Common;

namespace Brivitro.Data.Commands.Upgrade
{
    public class V7_3<ConnectionType> : V7_3Base
        where ConnectionType : DbConnection, new()
    {
        public V7_3(DatabaseType databaseType, string connectionString)
        {
            var configuration = CommandsSetBase.GetConfigutrationData(databaseType, connectionString);
            // SQL Server and SQL Server Compact choose the wrapper bound by the using directives;
            // the Azure SQL types now take the else branch.
            if (databaseType == DatabaseType.SqlServer || databaseType == DatabaseType.SqlServerCe)
            {
                Upgrade = new UpgradeCommandsBase<ConnectionType>(
                    new DefinitionCommandsBase<ConnectionType>(configuration, connectionString),
                    new GetCommandsBase<ConnectionType>(configuration, connectionString),
                    new UpdateCommandsBase<ConnectionType>(configuration, connectionString),
                    configuration, connectionString);
            }
            else
            {
                Upgrade = new Sql.Base.Commands.Upgrade.V7_3.UpgradeCommandsBase<ConnectionType>(
                    new DefinitionCommandsBase<ConnectionType>(configuration, connectionString),
                    new GetCommandsBase<ConnectionType>(configuration, connectionString),
                    new UpdateCommandsBase<ConnectionType>(configuration, connectionString),
                    configuration, connectionString);
            }
        }
    }

    public abstract class V7_3Base
    {
        /// <summary>
        /// Filled in by the constructor only, through the protected setter.
        /// </summary>
        public IUpgradeCommands Upgrade { get; protected set; }
    }

}
