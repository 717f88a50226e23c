/*
 * Defines the 7.0 read-only query set. It has no queries and derives from CommandsBase, so it
 * supplies only the "Upgrade.V7_0.Select" name.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V7_0.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_0.Select
{
    public class GetCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IGetCommands where ConnectionType : DbConnection, new()
    {
        public GetCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V7_0.Select")
        {
        }
    }
}
