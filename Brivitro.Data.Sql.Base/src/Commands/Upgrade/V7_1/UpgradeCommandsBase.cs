/*
 * Runs the whole 7.1 upgrade as one unit. The three 7.1 command sets are bound to this object's
 * connection. Upgrade then adds the version row, runs the six definition steps in order and marks
 * the release stable, all inside one RunTransactionally scope that wraps the caller's transaction
 * when one is given.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V7_1;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_1
{
    public class UpgradeCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IUpgradeCommands where ConnectionType : DbConnection, new()
    {
        public UpgradeCommandsBase(V7_1.Definition.DefinitionCommandsBase<ConnectionType> definitionCommands, V7_1.Select.GetCommandsBase<ConnectionType> getCommands, V7_1.Manipulation.UpdateCommandsBase<ConnectionType> updateCommands, ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V7_1")
        {
            // All three command sets share this Connection, because the single transaction handed
            // to them is tied to one connection.
            definitionCommands.SetConnection(Connection);
            getCommands.SetConnection(Connection);
            updateCommands.SetConnection(Connection);
            DefinitionCommands = definitionCommands;
            GetCommands = getCommands;
            UpdateCommands = updateCommands;
        }
        protected Brivitro.Data.Base.Interfaces.Upgrade.V7_1.Definition.IDefinitionCommands DefinitionCommands { get; set; }
        protected Brivitro.Data.Base.Interfaces.Upgrade.V7_1.Select.IGetCommands GetCommands { get; set; }
        protected Brivitro.Data.Base.Interfaces.Upgrade.V7_1.Manipulation.IUpdateCommands UpdateCommands { get; set; }

        public virtual void Upgrade(DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                UpdateCommands.AddVersionWithReleaseRow(internalTransaction);

                // Several of these steps open their own RunTransactionally scope, and each is
                // handed internalTransaction rather than null.
                DefinitionCommands.AddSourceColumns(internalTransaction);
                DefinitionCommands.AddTemporarySynchronizationStatusColumns(internalTransaction);
                // CreateIndexes already creates the custom field values table, so the later
                // CreateCustomFieldsValuesTableWithIndexes step finds it and only adds that
                // table's two indexes.
                DefinitionCommands.CreateIndexes(internalTransaction);
                DefinitionCommands.AddTypeColumnInCustomFieldsTable(internalTransaction);
                DefinitionCommands.AddDefinitionColumnInCustomFieldsTable(internalTransaction);
                DefinitionCommands.CreateCustomFieldsValuesTableWithIndexes(internalTransaction);

                // Reached only when all six definition steps have returned without throwing.
                UpdateCommands.SetVersionWithReleaseAsStable(internalTransaction);
            }, transaction);
        }
    }
}
