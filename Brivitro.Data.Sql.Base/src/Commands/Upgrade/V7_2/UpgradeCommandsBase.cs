/*
 * Runs the whole 7.2 upgrade as one unit. The constructor binds the three 7.2 command sets to this
 * object's connection. Upgrade adds the version row, runs four definition steps, fills null
 * subtypes and marks the release stable, all within one RunTransactionally scope. A throw at any
 * step leaves the stable call unreached.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V7_2;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V7_2.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V7_2.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V7_2.Select;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;


namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_2
{
    public class UpgradeCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IUpgradeCommands where ConnectionType : DbConnection, new()
    {
        public UpgradeCommandsBase(V7_2.Definition.DefinitionCommandsBase<ConnectionType> definitionCommands, V7_2.Select.GetCommandsBase<ConnectionType> getCommands, V7_2.Manipulation.UpdateCommandsBase<ConnectionType> updateCommands, ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V7_2")
        {
            // The command sets must share this Connection, because the one transaction handed to
            // each step is bound to a single connection.
            definitionCommands.SetConnection(Connection);
            getCommands.SetConnection(Connection);
            updateCommands.SetConnection(Connection);
            DefinitionCommands = definitionCommands;
            GetCommands = getCommands;
            UpdateCommands = updateCommands;
        }
        protected Brivitro.Data.Base.Interfaces.Upgrade.V7_2.Definition.IDefinitionCommands DefinitionCommands { get; set; }
        protected Brivitro.Data.Base.Interfaces.Upgrade.V7_2.Select.IGetCommands GetCommands { get; set; }
        protected Brivitro.Data.Base.Interfaces.Upgrade.V7_2.Manipulation.IUpdateCommands UpdateCommands { get; set; }

        public virtual void Upgrade(DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // The version row is added before any schema or data change.
                UpdateCommands.AddVersionWithReleaseRow(internalTransaction);

                // The four definition steps run in this fixed order, each with the same
                // internalTransaction.
                DefinitionCommands.CreateSchemaUpdatesTable(internalTransaction);
                DefinitionCommands.AddUpdateIdColumns(internalTransaction);
                DefinitionCommands.AddCustomFieldsValuesTableForeignKey(internalTransaction);
                DefinitionCommands.ModifyColumnsIndex(internalTransaction);

                // The subtype fill runs only after all four definition steps have returned.
                UpdateCommands.SetSubtypesWhereNull(internalTransaction);

                // The release is marked stable last, so it is reached only when every earlier step
                // has succeeded.
                UpdateCommands.SetVersionWithReleaseAsStable(internalTransaction);
            }, transaction);

        }
    }
}
