/*
 * Runs the whole 10.2 upgrade as one ordered sequence of steps drawn from the definition and
 * update helpers. The constructor passes its own Connection to each helper's SetConnection before
 * storing it, so the steps work on the connection this object holds. Upgrade wraps the sequence in
 * RunTransactionally and hands the same internal transaction to every step. Each step then uses
 * that transaction as the outer transaction for its own work.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V10_2;
using Brivitro.Data.Base.Interfaces.Upgrade.V10_2.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V10_2.Manipulation;
using Brivitro.Data.Base.Interfaces.Upgrade.V10_2.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V10_2.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V10_2.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V10_2.Select;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V10_2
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
            : base(configurationData, "Upgrade.V10_2")
        {
            definitionCommands.SetConnection(Connection);
            getCommands.SetConnection(Connection);
            updateCommands.SetConnection(Connection);

            DefinitionCommands = definitionCommands;
            GetCommands = getCommands;
            UpdateCommands = updateCommands;
        }

        #endregion

        #region Upgrade

        /// <summary>
        /// These are protected and settable, so a subclass that overrides the virtual Upgrade can
        /// swap a helper.
        /// </summary>
        protected IDefinitionCommands DefinitionCommands { get; set; }
        protected IGetCommands GetCommands { get; set; }
        protected IUpdateCommands UpdateCommands { get; set; }

        public virtual void Upgrade(DbTransaction transaction = null)
        {
            RunTransactionally(
                internalTransaction => {
                    // The version row is added first and marked stable only in the last statement,
                    // so an exception thrown by any step in between leaves the lambda before the
                    // stable mark is reached.
                    UpdateCommands.AddVersionWithReleaseRow(internalTransaction);
                    DefinitionCommands.CreateChangesHistoryTable(internalTransaction);
                    DefinitionCommands.DropUKGlosaryTermsTitle(internalTransaction);
                    DefinitionCommands.InsertSaveHistoryOfChangesRow(internalTransaction);
                    // This runs in the same transaction as the other steps.
                    UpdateCommands.SetVersionWithReleaseAsStable(internalTransaction);
                },
                transaction
            );
        }

        #endregion
    }
}
