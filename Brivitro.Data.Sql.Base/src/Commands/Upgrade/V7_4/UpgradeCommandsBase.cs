/*
 * Runs the 7.4 upgrade. The constructor gives this object's Connection to the definition, select
 * and update command sets. Upgrade then performs thirteen steps in one transaction: it records the
 * 7.4.0 version, adds a custom-field column, creates the glossary tables with their seed rows and
 * indexes, updates table and procedure schemas, and marks the version stable. The order matters:
 * each seed insert directly follows the table creation it belongs to.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V7_4;
using Brivitro.Data.Base.Interfaces.Upgrade.V7_4.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V7_4.Manipulation;
using Brivitro.Data.Base.Interfaces.Upgrade.V7_4.Select;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V7_4.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V7_4.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V7_4.Select;
using Brivitro.Data.Sql.Base.Configuration;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_4
{
    public class UpgradeCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IUpgradeCommands
        where ConnectionType : DbConnection, new()
    {
        // properties
        protected IDefinitionCommands DefinitionCommands { get; set; }
        /// <summary>
        /// The select set is given the connection but is not called by Upgrade.
        /// </summary>
        protected IGetCommands GetCommands { get; set; }
        protected IUpdateCommands UpdateCommands { get; set; }

        // constructor
        public UpgradeCommandsBase(DefinitionCommandsBase<ConnectionType> definitionCommands,
            GetCommandsBase<ConnectionType> getCommands,
            UpdateCommandsBase<ConnectionType> updateCommands,
            ConfigurationDataBase configurationData,
            string connectionString)
        : base(configurationData, "Upgrade.V7_4")
        {
            // IMPORTANT: Set every directory with the same connection string as the connection
            definitionCommands.SetConnection(Connection);
            getCommands.SetConnection(Connection);
            updateCommands.SetConnection(Connection);

            // The instances are stored only after SetConnection, so the calls made by Upgrade all
            // use the shared Connection.
            DefinitionCommands = definitionCommands;
            GetCommands = getCommands;
            UpdateCommands = updateCommands;
        }

        // methods
        public virtual void Upgrade(DbTransaction transaction = null)
        {
            // Definition and update calls are interleaved, and every step receives the same
            // internalTransaction.
            RunTransactionally((internalTransaction) =>
            {
                // The version row comes first, and the stable flag is set in the last step.
                UpdateCommands.AddVersionWithReleaseRow(internalTransaction);
                DefinitionCommands.AddTermVisibilityCustomFieldsTableColumn(internalTransaction);
                DefinitionCommands.CreateGlossaryTermTypesTable(internalTransaction);
                // Term types are seeded right after their table is created and before the glossary
                // terms table.
                UpdateCommands.InsertGlossaryTermTypesValues(internalTransaction);
                DefinitionCommands.CreateGlossaryTermsTable(internalTransaction);
                DefinitionCommands.CreateGlossaryMappingsTable(internalTransaction);
                // The relationship types table is created, and seeded by the next step, before the
                // relationships table.
                DefinitionCommands.CreateGlossaryTermRelationshipTypesTable(internalTransaction);
                UpdateCommands.InsertGlossaryTermRelationshipTypesValues(internalTransaction);
                DefinitionCommands.CreateGlossaryTermRelationshipsTable(internalTransaction);
                // Indexes are created only after all glossary tables exist.
                DefinitionCommands.CreateBusinessGlossaryIndexes(internalTransaction);
                // Table and procedure schema updates run after every glossary step.
                UpdateCommands.UpdateTablesSchemas(internalTransaction);
                UpdateCommands.UpdateProceduresSchemas(internalTransaction);
                // Runs last, so it is reached only if no earlier step in this transaction has
                // thrown.
                UpdateCommands.SetVersionWithReleaseAsStable(internalTransaction);
            }, transaction);
        }
    }
}
