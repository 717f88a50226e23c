/*
 * Runs the 8.0 upgrade. The constructor gives this object's Connection to the definition, select
 * and update sets before storing them. Upgrade then records version 8.0.0, applies four column
 * changes to the triggers, databases and schema updates tables, and marks the version stable, all
 * in one transaction from RunTransactionally. The select set is wired up but not called.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V8_0;
using Brivitro.Data.Base.Interfaces.Upgrade.V8_0.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V8_0.Manipulation;
using Brivitro.Data.Base.Interfaces.Upgrade.V8_0.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V8_0.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V8_0.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V8_0.Select;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V8_0
{
    public class UpgradeCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IUpgradeCommands
        where ConnectionType : DbConnection, new()
    {
        // properties
        protected IDefinitionCommands DefinitionCommands { get; set; }
        protected IGetCommands GetCommands { get; set; }
        protected IUpdateCommands UpdateCommands { get; set; }

        // constructor
        public UpgradeCommandsBase(DefinitionCommandsBase<ConnectionType> definitionCommands,
            GetCommandsBase<ConnectionType> getCommands,
            UpdateCommandsBase<ConnectionType> updateCommands,
            ConfigurationDataBase configurationData,
            string connectionString)
        : base(configurationData, "Upgrade.V8_0")
        {
            // IMPORTANT: Set every directory with the same connection string as the connection
            definitionCommands.SetConnection(Connection);
            // All three sets receive the same Connection object, not just the same connection
            // string, so they can take part in one transaction.
            getCommands.SetConnection(Connection);
            updateCommands.SetConnection(Connection);

            DefinitionCommands = definitionCommands;
            GetCommands = getCommands;
            UpdateCommands = updateCommands;
        }

        // methods
        public virtual void Upgrade(DbTransaction transaction = null)
        {
            // Each step receives the same internalTransaction, including the definition calls,
            // which do not open their own.
            RunTransactionally((internalTransaction) =>
            {
                #region SQL queries

                #region Insert row into versions
                // The version row comes first, and its stable flag is set at the end.
                UpdateCommands.AddVersionWithReleaseRow(internalTransaction);
                #endregion
                #region Add subtype column to triggers table
                // Adds a nullable NVARCHAR(100) column named subtype, through an IfNotExists
                // helper.
                DefinitionCommands.AddTriggerSubtypeColumn(internalTransaction);
                #endregion
                #region Change type of databases name column
                // Sets the databases name column to nvarchar(4000) through a checking helper.
                DefinitionCommands.AlterNameColumnInDatabasesTable(internalTransaction);
                #endregion
                #region Add instance identifier & oracle sid columns
                // Adds instance_identifier and oracle_sid to the databases table in a single step.
                DefinitionCommands.AddInstanceIdentificatonColumns(internalTransaction);
                #endregion
                #region Change type of schema updates connection_database_name column
                // Gives connection_database_name the same nvarchar(4000) type as the databases
                // name column.
                DefinitionCommands.AlterConnectionDatabaseNameColumnInSchamaUpdatesTable(internalTransaction);
                #endregion

                #region Update versions with set existing version's with_release value as true
                // Runs last, so it is reached only if every earlier step has completed without
                // throwing.
                UpdateCommands.SetVersionWithReleaseAsStable(internalTransaction);
                #endregion
                #endregion
            }, transaction);
        }
    }
}
