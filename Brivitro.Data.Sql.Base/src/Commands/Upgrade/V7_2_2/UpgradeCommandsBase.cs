/*
 * Runs the 7.2.2 upgrade by composing three command sets (definition, select and update) behind
 * their interfaces. The constructor points all three at this object's Connection before storing
 * them. Upgrade then calls only the update set: it adds the 7.2.2 version row and then marks it
 * stable. Both steps run inside one transaction obtained from RunTransactionally, and a caller's
 * transaction is passed through to it.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V7_2_2;
using Brivitro.Data.Base.Interfaces.Upgrade.V7_2_2.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V7_2_2.Manipulation;
using Brivitro.Data.Base.Interfaces.Upgrade.V7_2_2.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V7_2_2.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V7_2_2.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V7_2_2.Select;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_2_2
{
    public class UpgradeCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IUpgradeCommands
        where ConnectionType : DbConnection, new()
    {
        // properties
        protected IDefinitionCommands DefinitionCommands { get; set; }
        /// <summary>
        /// The select and definition sets are held but not called by Upgrade in this version.
        /// </summary>
        protected IGetCommands GetCommands { get; set; }
        protected IUpdateCommands UpdateCommands { get; set; }

        // constructor
        public UpgradeCommandsBase(DefinitionCommandsBase<ConnectionType> definitionCommands,
            GetCommandsBase<ConnectionType> getCommands,
            UpdateCommandsBase<ConnectionType> updateCommands,
            ConfigurationDataBase configurationData,
            string connectionString)
        : base(configurationData, "Upgrade.V7_2_2")
        {
            // IMPORTANT: Set every directory with the same connection string as the connection
            definitionCommands.SetConnection(Connection);
            getCommands.SetConnection(Connection);
            updateCommands.SetConnection(Connection);

            // The concrete instances are stored only after their connection has been set, so every
            // later call through these interfaces uses the shared Connection.
            DefinitionCommands = definitionCommands;
            GetCommands = getCommands;
            UpdateCommands = updateCommands;
        }

        // methods
        public virtual void Upgrade(DbTransaction transaction = null)
        {
            // Both steps receive the same internalTransaction, so the version row and its stable
            // flag are written together.
            RunTransactionally((internalTransaction) =>
            {
                #region SQL queries

                #region Insert row into versions
                UpdateCommands.AddVersionWithReleaseRow(internalTransaction);
                #endregion

                #region Update versions with set existing version's with_release value as true
                // Comes after the insert, the same order as the other versions' Upgrade methods:
                // the row is added first and marked stable last.
                UpdateCommands.SetVersionWithReleaseAsStable(internalTransaction);
                #endregion
                #endregion
            }, transaction);
        }
    }
}
