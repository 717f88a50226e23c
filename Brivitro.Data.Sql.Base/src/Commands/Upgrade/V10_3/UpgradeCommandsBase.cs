/*
 * Runs the 10.3 upgrade in one transaction. It records the version row, applies the four schema
 * steps from the definition helper, calls DeleteIncorrectErdNodesColumns on the update helper, and
 * finally marks the version as stable. The constructor receives the three helpers and binds each
 * one to this instance's connection. Because of that binding, their commands can join the
 * transaction that Upgrade opens or receives.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V10_3;
using Brivitro.Data.Base.Interfaces.Upgrade.V10_3.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V10_3.Manipulation;
using Brivitro.Data.Base.Interfaces.Upgrade.V10_3.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V10_3.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V10_3.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V10_3.Select;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V10_3
{
    public class UpgradeCommandsBase<ConnectionType>
        : CommandsBase<ConnectionType>,
        IUpgradeCommands
        where ConnectionType : DbConnection, new()
    {
        #region Constructor

        public UpgradeCommandsBase(DefinitionCommandsBase<ConnectionType> definitionCommands,
            GetCommandsBase<ConnectionType> getCommands,
            UpdateCommandsBase<ConnectionType> updateCommands,
            ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V10_3")
        {
            // The helpers are bound to this connection so every step runs inside the one
            // transaction started by Upgrade.
            definitionCommands.SetConnection(Connection);
            getCommands.SetConnection(Connection);
            updateCommands.SetConnection(Connection);

            // The helpers are stored through their interfaces in protected properties, so a
            // subclass that overrides Upgrade can call them or swap them out.
            DefinitionCommands = definitionCommands;
            GetCommands = getCommands;
            UpdateCommands = updateCommands;
        }

        #endregion

        #region Upgrade

        protected IDefinitionCommands DefinitionCommands { get; set; }
        protected IGetCommands GetCommands { get; set; }
        protected IUpdateCommands UpdateCommands { get; set; }

        /// <summary>
        /// The version row comes first and the stable mark last; the ERD node cleanup runs after
        /// the schema additions, within the same transaction.
        /// </summary>
        public virtual void Upgrade(DbTransaction transaction = null)
        {
            RunTransactionally(
                internalTransaction => {
                    // The version row is written before any schema change. If a later step throws,
                    // the stable mark at the end never runs.
                    UpdateCommands.AddVersionWithReleaseRow(internalTransaction);
                    DefinitionCommands.CreateErdPostItsTable(internalTransaction);
                    DefinitionCommands.CreateDataColumnsFlowsTable(internalTransaction);
                    DefinitionCommands.AddErdShowNullableInModulesTable(internalTransaction);
                    // The table this step alters is created by the 10.1 step, so this upgrade
                    // depends on 10.1 having run first.
                    DefinitionCommands.AddScriptColumnInDataProcesses(internalTransaction);
                    // This cleanup runs after the column and table additions and uses the same
                    // internal transaction.
                    UpdateCommands.DeleteIncorrectErdNodesColumns(internalTransaction);
                    // This receives the internal transaction, like every other step here.
                    UpdateCommands.SetVersionWithReleaseAsStable(internalTransaction);
                },
                transaction
            );
        }

        #endregion
    }
}
