/*
 * A select command set for the 8.0 upgrade with no queries of its own. It derives from
 * CommandsBase so the upgrade class can give it its shared connection.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V8_0.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V8_0.Select
{
    public class GetCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IGetCommands
        where ConnectionType : DbConnection, new()
    {
        public GetCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V8_0.Select")
        {
        }
    }
}
