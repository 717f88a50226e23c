/*
 * Builds the V10_2 upgrade command and stores it in V10_2Base.Upgrade. The constructor wires three
 * helpers (definition, get and update) into an UpgradeCommandsBase, all built on the same
 * configuration and connection string. Which upgrade and update classes are used depends on
 * whether the database is PostgreSQL or SqlServerCe.
 */
using System.Data.Common;
using Brivitro.Data.Sql.SqlServerCe.Commands.Upgrade.V10_2;
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V10_2.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V10_2.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V10_2.Select;

namespace Brivitro.Data.Commands.Upgrade
{
    public class V10_2<ConnectionType> : V10_2Base
         where ConnectionType : DbConnection, new()
    {
        public V10_2(DatabaseType databaseType, string connectionString)
        {
            var configurationData = CommandsSetBase.GetConfigutrationData(databaseType, connectionString);
            if (databaseType == DatabaseType.PostgreSQL ||
                databaseType == DatabaseType.SqlServerCe)
            {
                // Arguments go in this order: definition helper, get helper, update helper, then
                // configuration and connection string. The else branch keeps the same order with
                // the Sql.Base upgrade and update classes.
                Upgrade = new UpgradeCommandsBase<ConnectionType>(new DefinitionCommandsBase<ConnectionType>(configurationData, connectionString), new GetCommandsBase<ConnectionType>(configurationData, connectionString), new UpdateCommandsBase<ConnectionType>(configurationData, connectionString), configurationData, connectionString);
            }
            else
            {
                Upgrade = new Sql.Base.Commands.Upgrade.V10_2.UpgradeCommandsBase<ConnectionType>(new DefinitionCommandsBase<ConnectionType>(configurationData, connectionString), new GetCommandsBase<ConnectionType>(configurationData, connectionString), new Sql.Base.Commands.Upgrade.V10_2.Manipulation.UpdateCommandsBase<ConnectionType>(configurationData, connectionString), configurationData, connectionString);
            }
        }
    }

    public abstract class V10_2Base
    {
        public Base.Interfaces.Upgrade.V10_2.IUpgradeCommands Upgrade { get; protected set; }
    }
}
