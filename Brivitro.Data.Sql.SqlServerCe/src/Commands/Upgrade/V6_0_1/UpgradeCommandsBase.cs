/*
 * Runs the V6_0_1 upgrade in one transaction when UpgradeDescriptionFunction is set, dispatching
 * on the runtime type of Connection. SqlClient runs four per-object upgrades itself, SQL Server CE
 * hands over to the base Upgrade, and other connections leave the transaction without work.
 */
using System.Data.Common;
using Brivitro.Data.Base.Interfaces;
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0_1;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_1.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_1.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_1.Select;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Sql.SqlServerCe.Commands.Upgrade.V6_0_1
{
	public class UpgradeCommandsBase<ConnectionType> : Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_1.UpgradeCommandsBase<ConnectionType>, IUpgradeCommands
		where ConnectionType : DbConnection, new()
	{
		public UpgradeCommandsBase(DefinitionCommandsBase<ConnectionType> definitionCommands, GetCommandsBase<ConnectionType> getCommands, UpdateCommandsBase<ConnectionType> updateCommands, ConfigurationDataBase configurationData, string connectionString) : base(definitionCommands, getCommands, updateCommands, configurationData, @"Upgrade.V6_0_1")
		{ }

		public override void Upgrade(DbTransaction transaction = null)
		{

			// A null UpgradeDescriptionFunction skips everything, including the transaction.
			if (UpgradeDescriptionFunction != null)
				RunTransactionally((internalTransaction) => {
				// SQL Server
				if (this.Connection is Microsoft.Data.SqlClient.SqlConnection)
				{
					// These four steps share internalTransaction and run in the order
					// documentations, modules, tables, procedures; the base Upgrade is not called
					// on this path.
					UpgradeDocumentations(internalTransaction);
					UpgradeModules(internalTransaction);
					UpgradeTables(internalTransaction);
					UpgradeProcedures(internalTransaction);
				}
				// SQL Server CE
				else if (this.Connection is System.Data.SqlServerCe.SqlCeConnection)
				{
					base.Upgrade(internalTransaction); // trying to perform upgrade of description for tables, columns, parameters, modules
				}
			}, transaction);
		}
	}
}
