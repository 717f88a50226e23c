/*
 * Defines the 6.1 read-only query set. It has no queries and derives from CommandsBase rather than
 * from the common upgrade helpers, so it supplies only the "Upgrade.V6_1.Select" name.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V6_1.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V6_1.Select
{
    public class GetCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IGetCommands where ConnectionType : DbConnection, new()
    {
        public GetCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V6_1.Select")
        {
        }
    }
}
