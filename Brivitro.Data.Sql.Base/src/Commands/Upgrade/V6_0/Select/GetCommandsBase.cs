/*
 * Declares no members of its own. It only binds CommandsBase to the "Upgrade.V6_0.Select" name so
 * UpgradeCommandsBase can hold it as IGetCommands.
 */
using System.Data.Common;

using Brivitro.Data.Base.Interfaces.Upgrade.V6_0.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0.Select
{
	public class GetCommandsBase<ConnectionType> :
		CommandsBase<ConnectionType>,
		IGetCommands
		where ConnectionType : DbConnection, new()
	{
		public GetCommandsBase(ConfigurationDataBase configurationData,
			string connectionString) : base(configurationData, "Upgrade.V6_0.Select")
		{
		}
	}
}
