/*
 * Records release 6.1 without any schema change. The constructor binds the definition, select and
 * update command sets to this object's Connection, wired the same way as in the versions that do
 * change the schema. Upgrade calls only the update set: it adds the version row and then marks it
 * stable, both inside RunTransactionally with the caller's transaction if one is given.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V6_1.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V6_1.Manipulation;
using Brivitro.Data.Base.Interfaces.Upgrade.V6_1.Select;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_1.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V6_1;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_1.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_1.Select;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V6_1
{
    /// <summary>
    /// Runs the 6.1 upgrade, which changes no schema and only records version 6.1 as stable.
    /// </summary>
    public class UpgradeCommandsBase<ConnectionType> : Commands.Common.CommandsBase<ConnectionType>, IUpgradeCommands
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        /// <summary>
        /// Receives the concrete 6.1 command sets and binds each one before storing it as an
        /// interface.
        /// </summary>
        public UpgradeCommandsBase(DefinitionCommandsBase<ConnectionType> definitionCommands, GetCommandsBase<ConnectionType> getCommands, UpdateCommandsBase<ConnectionType> updateCommands,
            ConfigurationDataBase configurationData, string connectionString) : base(configurationData, $"Upgrade.V6_1")
        {
            // Binding happens before the properties are assigned, so any later call through them
            // already uses the shared connection.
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
        
        public virtual void Upgrade(System.Data.Common.DbTransaction transaction = null)
        {
            // The pending row and the stable mark share one transaction, so nothing is recorded if
            // marking fails.
            RunTransactionally(internalTransaction =>
            {
                // The row is added first and marked stable second, and both steps get the same
                // internalTransaction.
                UpdateCommands.AddVersionWithReleaseRow(internalTransaction);
                UpdateCommands.SetVersionWithReleaseAsStable(internalTransaction);
            }, transaction);
        }
    }
}
