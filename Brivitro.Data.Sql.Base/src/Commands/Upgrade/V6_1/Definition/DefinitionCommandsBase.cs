/*
 * Defines the 6.1 schema-definition command set. It adds no commands of its own and only gives the
 * inherited common upgrade helpers the configuration and the name string
 * "Upgrade.V6_1.Definition".
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V6_1.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V6_1.Definition
{
    public class DefinitionCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IDefinitionCommands where ConnectionType : DbConnection, new()
    {
        public DefinitionCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V6_1.Definition")
        {
        }
    }
}
