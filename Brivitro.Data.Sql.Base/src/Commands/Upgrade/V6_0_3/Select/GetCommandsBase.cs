/*
 * Gives the 6.0.3 upgrade a select command set with no queries. The upgrade class still binds it
 * to the shared connection through SetConnection, so it fits the same constructor shape as the
 * versions that do read.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0_3.Select;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_3.Select
{
    /// <summary>
    /// Has no queries of its own; 6.0.3 needs no reads.
    /// </summary>
    public class GetCommandsBase<ConnectionType> : Commands.Common.CommandsBase<ConnectionType>, IGetCommands
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        /// <summary>
        /// Passes the configuration and this set's name, Upgrade.V6_0_3.Select, to the base
        /// constructor, as the other command sets do with their own names.
        /// </summary>
        public GetCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V6_0_3.Select")
        {
        }
    }
}
