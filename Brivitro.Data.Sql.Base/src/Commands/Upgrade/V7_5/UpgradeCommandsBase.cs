/*
 * Runs the 7.5 upgrade in one transaction. It adds the version row, creates the three
 * classificator tables, fills them with seed rows, adds the custom field columns, and marks the
 * version stable. The constructor gives this object's Connection to the definition, select and
 * update helpers, so each step uses the transaction that Upgrade passes down. The order matters,
 * because the inserts need the tables to exist.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V7_5;
using Brivitro.Data.Base.Interfaces.Upgrade.V7_5.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V7_5.Manipulation;
using Brivitro.Data.Base.Interfaces.Upgrade.V7_5.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V7_5.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V7_5.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V7_5.Select;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_5
{
    public class
        UpgradeCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IUpgradeCommands
        where ConnectionType : DbConnection, new()
    {
        public UpgradeCommandsBase(DefinitionCommandsBase<ConnectionType> definitionCommands,
            GetCommandsBase<ConnectionType> getCommands,
            UpdateCommandsBase<ConnectionType> updateCommands,
            ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V7_5")
        {
            // The helpers share this connection so that the internal transaction passed to them is
            // valid on their commands.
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
            RunTransactionally((internalTransaction) =>
            {
                UpdateCommands.AddVersionWithReleaseRow(internalTransaction);

                // The tables are created before any insert, and each create is skipped if its
                // table already exists.
                DefinitionCommands.CreateClassificatorsTable(internalTransaction);
                DefinitionCommands.CreateClassificatorRulesTable(internalTransaction);
                DefinitionCommands.CreateClassificatorMasksTable(internalTransaction);

                // The inserts follow table creation in the same order, classificators, then rules,
                // then masks.
                UpdateCommands.InsertClassificatorsValues(internalTransaction);
                UpdateCommands.InsertClassificatorRulesValues(internalTransaction);
                UpdateCommands.InsertClassificatorMasksValues(internalTransaction);

                DefinitionCommands.AddCustomFieldColumns(internalTransaction);
                // The version is marked stable only after the custom field columns have been
                // added.
                UpdateCommands.SetVersionWithReleaseAsStable(internalTransaction);
            }, transaction);
        }
    }
}
