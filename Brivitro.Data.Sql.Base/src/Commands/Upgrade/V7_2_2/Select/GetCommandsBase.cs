/*
 * A select command set for the 7.2.2 upgrade with no queries of its own. It derives from
 * CommandsBase, not CommonCommands, and exists so the upgrade class can give it its connection.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V7_2_2.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_2_2.Select
{
    public class GetCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IGetCommands
        where ConnectionType : DbConnection, new()
    {
        public GetCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V7_2_2.Select")
        {
        }
    }
}
