/*
 * Restricts the base V7_2_2 upgrade to SQL Server CE connections. RunTransactionally gets the
 * caller's transaction, and the base Upgrade runs on internalTransaction only when the type test
 * on Connection succeeds; otherwise the lambda does nothing.
 */
using System.Data.Common;
using Brivitro.Data.Base.Interfaces;
using Brivitro.Data.Base.Interfaces.Upgrade.V7_2_2;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V7_2_2.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V7_2_2.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V7_2_2.Select;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Sql.SqlServerCe.Commands.Upgrade.V7_2_2
{
	public class UpgradeCommandsBase<ConnectionType> : Brivitro.Data.Sql.Base.Commands.Upgrade.V7_2_2.UpgradeCommandsBase<ConnectionType>, IUpgradeCommands
		where ConnectionType : DbConnection, new()
	{
		public UpgradeCommandsBase(DefinitionCommandsBase<ConnectionType> definitionCommands, GetCommandsBase<ConnectionType> getCommands, UpdateCommandsBase<ConnectionType> updateCommands, ConfigurationDataBase configurationData, string connectionString) : base(definitionCommands, getCommands, updateCommands, configurationData, @"Upgrade.V7_2_2")
		{ }

		public override void Upgrade(DbTransaction transaction = null)
		{
			RunTransactionally((internalTransaction) => {
				// The base call is the lambda's only effect, so a SqlClient connection leaves this
				// version's upgrade unapplied.
				if (this.Connection is System.Data.SqlServerCe.SqlCeConnection)
				{
					
						base.Upgrade(internalTransaction);
					
				}
			}, transaction);
		}
	}
}
