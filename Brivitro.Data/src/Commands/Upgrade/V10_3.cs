/*
 * Builds the V10_3 upgrade command and exposes it through V10_3Base.Upgrade. Definition, get and
 * update helpers are created on one configuration and connection string and passed into an
 * UpgradeCommandsBase. PostgreSQL and SqlServerCe use the first branch, and every other database
 * type uses the fully qualified Sql.Base upgrade and update classes.
 */
using System.Data.Common;
using Brivitro.Data.Sql.SqlServerCe.Commands.Upgrade.V10_3;
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V10_3.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V10_3.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V10_3.Select;

namespace Brivitro.Data.Commands.Upgrade
{
    public class V10_3<ConnectionType> : V10_3Base
         where ConnectionType : DbConnection, new()
    {
        public V10_3(DatabaseType databaseType, string connectionString)
        {
            var configurationData = CommandsSetBase.GetConfigutrationData(databaseType, connectionString);
            if (databaseType == DatabaseType.PostgreSQL ||
                databaseType == DatabaseType.SqlServerCe)
            {
                // DefinitionCommandsBase and GetCommandsBase are written unqualified in both
                // branches, so both branches construct the same helper classes for definition and
                // get.
                Upgrade = new UpgradeCommandsBase<ConnectionType>(new DefinitionCommandsBase<ConnectionType>(configurationData, connectionString), new GetCommandsBase<ConnectionType>(configurationData, connectionString), new UpdateCommandsBase<ConnectionType>(configurationData, connectionString), configurationData, connectionString);
            }
            else
            {
                Upgrade = new Sql.Base.Commands.Upgrade.V10_3.UpgradeCommandsBase<ConnectionType>(new DefinitionCommandsBase<ConnectionType>(configurationData, connectionString), new GetCommandsBase<ConnectionType>(configurationData, connectionString), new Sql.Base.Commands.Upgrade.V10_3.Manipulation.UpdateCommandsBase<ConnectionType>(configurationData, connectionString), configurationData, connectionString);
            }
        }
    }

    public abstract class V10_3Base
    {
        public Base.Interfaces.Upgrade.V10_3.IUpgradeCommands Upgrade { get; protected set; }
    }
}
