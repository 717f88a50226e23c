/*
 * Binds CommonCommands to the "Upgrade.V7_2_2.Definition" group without adding any commands, so
 * the 7.2.2 upgrade class has a definition member like the other versions.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V7_2_2.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_2_2.Definition
{
    public class DefinitionCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IDefinitionCommands
        where ConnectionType : DbConnection, new()
    {
        public DefinitionCommandsBase(ConfigurationDataBase configurationData,
            string connectionString)
            : base(configurationData, "Upgrade.V7_2_2.Definition")
        {
        }
    }
}
