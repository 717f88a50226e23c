/*
 * Holds the V5_2 select commands and defines no queries of its own. It only binds CommandsBase to
 * the "Upgrade.V5_2.Select" key so UpgradeCommandsBase can share its connection.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V5_2.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V5_2.Select
{
	public class GetCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IGetCommands where ConnectionType : DbConnection, new()
	{
		public GetCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V5_2.Select") { }
	}
}
