/*
 * Holds no queries of its own for the 10.3 upgrade; it only passes the configuration and the name
 * "Upgrade.V10_3.Select" to CommandsBase.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V10_3.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using System.Data.Common;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V10_3.Select
{
    public class GetCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IGetCommands
        where ConnectionType : DbConnection, new()
    {
        #region Constructor

        public GetCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V10_3.Select") { }

        #endregion
    }
}
