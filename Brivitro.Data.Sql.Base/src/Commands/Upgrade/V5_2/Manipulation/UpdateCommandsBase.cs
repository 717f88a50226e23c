/*
 * Data-side steps of the V5_2 upgrade. The version bookkeeping methods pass major 5 and minor 2 to
 * inherited checked helpers. Each Update method looks up its own SQL through its MethodBase under
 * the "Upgrade.V5_2.Manipulation" key and executes it as a non-query.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V5_2.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V5_2.Manipulation
{
	public class UpdateCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IUpdateCommands where ConnectionType : DbConnection, new()
	{
		public UpdateCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V5_2.Manipulation") { }
		/// <summary>
		/// Records version 5.2 through the checked helper. UpgradeCommandsBase calls this first,
		/// before any schema change.
		/// </summary>
		public void AddVersionRow(DbTransaction transaction)
		{
			AddVersionRowWithChecking(5, 2, transaction);
		}

		/// <summary>
		/// Marks 5.2 stable. UpgradeCommandsBase calls this last, inside the same transaction as
		/// every other step.
		/// </summary>
		public void SetVersionAsStable(DbTransaction transaction)
		{
			SetVersionAsStableWithChecking(5, 2, transaction);
		}

		public virtual void UpdateShowJoinCondition(DbTransaction transaction = null)
		{
			// MethodBase identifies which stored command GetCommand returns. A null transaction is
			// passed through unchanged.
			MethodBase method = MethodBase.GetCurrentMethod();
			GetCommand(method, transaction).ExecuteNonQueryManaged();
		}

		public virtual void UpdateShowLabel(DbTransaction transaction = null)
		{
			MethodBase method = MethodBase.GetCurrentMethod();
			GetCommand(method, transaction).ExecuteNonQueryManaged();
		}
	}
}
