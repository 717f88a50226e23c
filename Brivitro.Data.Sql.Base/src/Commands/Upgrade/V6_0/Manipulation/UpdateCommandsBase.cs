/*
 * Runs the 6.0 data changes. It records a version row for 6.0, marks that version stable, and
 * executes two update commands that GetCommand resolves from each method's own MethodBase.
 */
using System.Data.Common;

using Brivitro.Data.Base.Interfaces.Upgrade.V6_0.Manipulation;
using Brivitro.Data.Sql.Base.Configuration;
using System.Reflection;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0.Manipulation
{
	public class UpdateCommandsBase<ConnectionType> :
		CommonCommands<ConnectionType>,
		IUpdateCommands
		where ConnectionType : DbConnection, new()
	{
		public UpdateCommandsBase(ConfigurationDataBase configurationData,
			string connectionString) : base(configurationData, "Upgrade.V6_0.Manipulation")
		{
		}

		public void AddVersionRow(DbTransaction transaction)
		{
			// The version is fixed at major 6, minor 0. UpgradeCommandsBase calls AddVersionRow
			// first and SetVersionAsStable last.
			AddVersionRowWithChecking(6, 0, transaction);
		}

		public void SetVersionAsStable(DbTransaction transaction)
		{
			SetVersionAsStableWithChecking(6, 0, transaction);
		}

		public virtual void UpdateShowJoinCondition(DbTransaction transaction = null)
		{
			// Because this method is virtual, a subclass can replace the step. The base version
			// passes its own MethodBase to GetCommand.
			var command = GetCommand(MethodBase.GetCurrentMethod(), transaction, false);
			command.ExecuteNonQueryManaged();
		}

		public virtual void UpdateShowLabel(DbTransaction transaction = null)
		{
			var command = GetCommand(MethodBase.GetCurrentMethod(), transaction, false);
			command.ExecuteNonQueryManaged();
		}
	}
}
