/*
 * Runs the 6.0.2 upgrade with the definition, select and update command objects given to its
 * constructor, all switched onto this object's connection so they share it. Upgrade performs three
 * steps in one RunTransactionally call: it adds the version row, adds the source id columns, and
 * marks the version stable. No description conversion is involved, so no function has to be set
 * before calling Upgrade.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0_2.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0_2.Manipulation;
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0_2.Select;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_2.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V6_0_2;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_2.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_2.Select;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V6_0_2
{
    public class UpgradeCommandsBase<ConnectionType> : Commands.Common.CommandsBase<ConnectionType>, IUpgradeCommands
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        public UpgradeCommandsBase(DefinitionCommandsBase<ConnectionType> definitionCommands, GetCommandsBase<ConnectionType> getCommands, UpdateCommandsBase<ConnectionType> updateCommands,
            ConfigurationDataBase configurationData, string connectionString) : base(configurationData, $"Upgrade.V6_0_2")
        {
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
            // Marking the version stable comes last, so it runs only once the column step has
            // returned without error. The caller's transaction, if given, is passed on to
            // RunTransactionally.
            RunTransactionally(internalTransaction =>
            {
                UpdateCommands.AddVersionWithReleaseRow(internalTransaction);
                DefinitionCommands.AddSourceIdColumns(internalTransaction);
                UpdateCommands.SetVersionWithReleaseAsStable(internalTransaction);
            }, transaction);
        }
    }
}
