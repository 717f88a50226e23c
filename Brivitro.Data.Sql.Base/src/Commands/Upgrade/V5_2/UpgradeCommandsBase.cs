/*
 * Runs the V5_2 upgrade by composing three command objects. The constructor points the definition,
 * select and update objects at this instance's Connection and stores them behind their interfaces.
 * Upgrade then calls them in a fixed sequence inside one RunTransactionally call. The sequence
 * adds the 5.2 version row, applies column size changes and new columns, runs two data updates,
 * and ends by marking the version stable. All definition steps finish before either data update
 * runs.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V5_2;
using Brivitro.Data.Base.Interfaces.Upgrade.V5_2.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V5_2.Manipulation;
using Brivitro.Data.Base.Interfaces.Upgrade.V5_2.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V5_2.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V5_2.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V5_2.Select;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V5_2
{
	public class UpgradeCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IUpgradeCommands where ConnectionType : DbConnection, new()
	{
		public UpgradeCommandsBase(DefinitionCommandsBase<ConnectionType> definitionCommands,
			GetCommandsBase<ConnectionType> getCommands, UpdateCommandsBase<ConnectionType> updateCommands,
			ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V5_2")
		{
			// The helpers must share this Connection because the transaction handed to their
			// methods is tied to a single connection.
			definitionCommands.SetConnection(Connection);
			getCommands.SetConnection(Connection);
			updateCommands.SetConnection(Connection);

			DefinitionCommands = definitionCommands;
			GetCommands = getCommands;
			UpdateCommands = updateCommands;
		}

		protected IDefinitionCommands DefinitionCommands { get; set; }
		protected IGetCommands GetCommands { get; set; }
		protected IUpdateCommands UpdateCommands { get; set; }

		public virtual void Upgrade(DbTransaction transaction = null)
		{
			// One transaction covers every step, the caller's if given, so the version row and the
			// stable flag are written together with the schema and data changes.
			RunTransactionally((internalTransaction) =>
			{
				UpdateCommands.AddVersionRow(internalTransaction);
				DefinitionCommands.ChangeDatabasesTableColumnsSize(internalTransaction);
				DefinitionCommands.ChangeCreatedAndModifiedByColumnsSize(internalTransaction);
				DefinitionCommands.AddDatabasesTableColumns(internalTransaction);
				DefinitionCommands.AddTablesRelationsTableColumns(internalTransaction);
				DefinitionCommands.AddErdLinksTableColumns(internalTransaction);
				DefinitionCommands.AddColumnsTableColumns(internalTransaction);
				// The data updates run only after every column change above has been applied.
				UpdateCommands.UpdateShowJoinCondition(internalTransaction);
				UpdateCommands.UpdateShowLabel(internalTransaction);
				UpdateCommands.SetVersionAsStable(internalTransaction);
			}, transaction);
		}

	}
}
