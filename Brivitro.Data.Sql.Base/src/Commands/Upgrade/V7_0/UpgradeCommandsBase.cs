/*
 * Runs the whole 7.0 upgrade as one unit. The constructor takes the three 7.0 command sets and
 * points each at this object's connection. Upgrade then calls them inside one RunTransactionally
 * scope: the version row is added first, the nine schema steps follow, and the release is marked
 * stable last. If any step throws, the stable call is never reached.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V7_0;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_0
{
    public class UpgradeCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IUpgradeCommands where ConnectionType : DbConnection, new()
    {
        public UpgradeCommandsBase(V7_0.Definition.DefinitionCommandsBase<ConnectionType> definitionCommands, V7_0.Select.GetCommandsBase<ConnectionType> getCommands, V7_0.Manipulation.UpdateCommandsBase<ConnectionType> updateCommands, ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V7_0")
        {
            // An ADO.NET transaction belongs to a single connection, so all three command sets
            // must share this Connection to work with the one transaction passed to them.
            definitionCommands.SetConnection(Connection);
            getCommands.SetConnection(Connection);
            updateCommands.SetConnection(Connection);
            DefinitionCommands = definitionCommands;
            GetCommands = getCommands;
            UpdateCommands = updateCommands;
        }
        protected Brivitro.Data.Base.Interfaces.Upgrade.V7_0.Definition.IDefinitionCommands DefinitionCommands { get; set; }
        protected Brivitro.Data.Base.Interfaces.Upgrade.V7_0.Select.IGetCommands GetCommands { get; set; }
        protected Brivitro.Data.Base.Interfaces.Upgrade.V7_0.Manipulation.IUpdateCommands UpdateCommands { get; set; }

        public virtual void Upgrade(DbTransaction transaction = null)
        {
            // The caller's transaction, or null, goes to RunTransactionally, and every step
            // receives the internalTransaction that it yields.
            RunTransactionally(internalTransaction =>
            {
                // The version row is written before any schema change, so the row already exists
                // when a later step fails.
                UpdateCommands.AddVersionWithReleaseRow(internalTransaction);

                DefinitionCommands.AddSourceColumns(internalTransaction);
                DefinitionCommands.AddSortColumnInColumnsTable(internalTransaction);
                DefinitionCommands.AlterOrdinalPositionColumnInColumnsTable(internalTransaction);
                DefinitionCommands.AddPrimaryKeyColumnDefaultConstraint(internalTransaction);
                DefinitionCommands.AddStatusColumnDefaultConstraint(internalTransaction);
                DefinitionCommands.AddSubtypeColumns(internalTransaction);
                DefinitionCommands.AddTypeColumnInTriggersTable(internalTransaction);
                DefinitionCommands.AddLanguageColumnInProceduresTable(internalTransaction);
                DefinitionCommands.AddTypeColumnInCustomFieldsTable(internalTransaction);

                // The release is marked stable only after all nine definition steps have returned
                // without throwing.
                UpdateCommands.SetVersionWithReleaseAsStable(internalTransaction);
            }, transaction);
        }
    }
}
