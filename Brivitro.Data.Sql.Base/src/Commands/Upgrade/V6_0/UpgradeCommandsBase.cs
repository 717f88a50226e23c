/*
 * Drives the whole 6.0 upgrade by combining the definition, select and update command objects on
 * one shared connection and calling their steps in a single transaction.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0;
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0.Manipulation;
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0.Select;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0
{
	public class UpgradeCommandsBase<ConnectionType> :
		CommandsBase<ConnectionType>,
		IUpgradeCommands
		where ConnectionType : DbConnection, new()
	{
		public UpgradeCommandsBase(DefinitionCommandsBase<ConnectionType> definitionCommands,
			GetCommandsBase<ConnectionType> getCommands,
			UpdateCommandsBase<ConnectionType> updateCommands,
			ConfigurationDataBase configurationData, string connectionString) :
			base(configurationData, "Upgrade.V6_0")
		{
			// Each of the three command objects receives this instance's Connection before being
			// stored. As a result, every step of Upgrade works over the same connection as the
			// transaction passed to it.
			definitionCommands.SetConnection(Connection);
			getCommands.SetConnection(Connection);
			updateCommands.SetConnection(Connection);
			this.DefinitionCommands = definitionCommands;
			this.GetCommands = getCommands;
			this.UpdateCommands = updateCommands;
		}

		protected IDefinitionCommands DefinitionCommands { get; set; }
		protected IGetCommands GetCommands { get; set; }
		protected IUpdateCommands UpdateCommands { get; set; }

		public virtual void Upgrade(DbTransaction transaction = null)
		{
			RunTransactionally(internalTransaction =>
			{
				// The version row is added before any schema change and marked stable only after
				// the last one, all inside the same transaction. If any step throws,
				// SetVersionAsStable is never reached.
				UpdateCommands.AddVersionRow(internalTransaction);

				DefinitionCommands.AddColumnsForDatabasesTable(internalTransaction);
				DefinitionCommands.AddColumnsForModulesTable(internalTransaction);
				DefinitionCommands.AlterColumnsForErdLinksTable(internalTransaction);
				DefinitionCommands.AddCustomFieldColumns(internalTransaction);
				DefinitionCommands.AlterCreatedByAndModifiedByColumns(internalTransaction);
				// CreateNewTables runs last among the schema steps, after all column additions and
				// alterations.
				DefinitionCommands.CreateNewTables(internalTransaction);

				UpdateCommands.SetVersionAsStable(internalTransaction);
			}, transaction);
		}
	}
}
