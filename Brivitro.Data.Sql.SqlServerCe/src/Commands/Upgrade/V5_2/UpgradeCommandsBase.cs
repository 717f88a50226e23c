/*
 * Runs the base V5_2 upgrade through RunTransactionally, passing on the caller's transaction, but
 * only for a SQL Server CE connection; for any other connection the lambda does nothing. Unlike
 * V5_1, there is no UpgradeDescriptionFunction check.
 */
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Upgrade.V5_2;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V5_2.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V5_2.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V5_2.Select;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Sql.SqlServerCe.Commands.Upgrade.V5_2
{
	public class UpgradeCommandsBase<ConnectionType> :
		Brivitro.Data.Sql.Base.Commands.Upgrade.V5_2.UpgradeCommandsBase<ConnectionType>, IUpgradeCommands
		where ConnectionType : DbConnection, new()
	{
		public UpgradeCommandsBase(
			DefinitionCommandsBase<ConnectionType> definitionCommands,
			GetCommandsBase<ConnectionType> getCommands,
			UpdateCommandsBase<ConnectionType> updateCommands,
			ConfigurationDataBase configurationData,
			string connectionString) : base(definitionCommands, getCommands, updateCommands, configurationData,
			@"Upgrade.V5_2")
		{ }

		public override void Upgrade(DbTransaction transaction = null) =>
			RunTransactionally(
				(internalTransaction) => {
					// SqlConnection and SqlCeConnection are separate types, so this condition
					// holds exactly when Connection is a SqlCeConnection.
					if (!(this.Connection is Microsoft.Data.SqlClient.SqlConnection)
					    && this.Connection is System.Data.SqlServerCe.SqlCeConnection)
					    base.Upgrade(internalTransaction);
				},
				transaction);
	}
}
