/*
 * Ties IGetCommands to CommandsBase under the "Upgrade.V10_0.Select" name with no queries of its
 * own, so UpgradeCommandsBase can take it alongside the other two command sets.
 */
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Upgrade.V10_0.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V10_0.Select
{
    public class GetCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IGetCommands
        where ConnectionType : DbConnection, new()
    {
        public GetCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V10_0.Select")
        {
        }
    }
}
