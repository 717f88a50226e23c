/*
 * Runs the V8_2 upgrade as one ordered sequence in a single transaction, using definition, select
 * and update helpers that the constructor points at this object's Connection. Upgrade records a
 * version row at the start and marks it stable at the end. Each data update sits between the
 * schema change it depends on and the change that depends on it. Select methods are passed to
 * update methods as delegates, so lookups such as repeated glossary terms or schema counts run
 * from inside the update.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V8_2;
using Brivitro.Data.Base.Interfaces.Upgrade.V8_2.Definition;
using Brivitro.Data.Base.Interfaces.Upgrade.V8_2.Manipulation;
using Brivitro.Data.Base.Interfaces.Upgrade.V8_2.Select;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V8_2.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V8_2.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Upgrade.V8_2.Select;
using System.Data.Common;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V8_2
{
    public class UpgradeCommandsBase<ConnectionType> : Commands.Common.CommandsBase<ConnectionType>, IUpgradeCommands
        where ConnectionType : DbConnection, new()
    {
        public UpgradeCommandsBase(DefinitionCommandsBase<ConnectionType> definitionCommands,
            GetCommandsBase<ConnectionType> getCommands,
            UpdateCommandsBase<ConnectionType> updateCommands,
            ConfigurationDataBase configurationData, string connectionString): base(configurationData, "Upgrade.V8_2")
        {
            // internalTransaction belongs to this connection, so each helper is pointed at it
            // before any call.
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


        /// <summary>
        /// Virtual, so provider subclasses can change the order; the caller's transaction, possibly
        /// null, goes to RunTransactionally, and every step uses the internalTransaction it
        /// supplies.
        /// </summary>
        public virtual void Upgrade(DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // add version
                UpdateCommands.AddVersionWithReleaseRow(internalTransaction);

                // The datatypes table is created before its values are inserted.
                DefinitionCommands.CreateDatatypesTable(internalTransaction);
                UpdateCommands.InsertDatatypesValues(internalTransaction);

                // All three relationship type columns are added before
                // UpdateGlossaryTermRelationshipTypesTable runs.
                DefinitionCommands.AddSortInGlossaryTermRelationshipTypesTable(internalTransaction);
                DefinitionCommands.AddSortReverseInGlossaryTermRelationshipTypesTable(internalTransaction);
                DefinitionCommands.AddCodeInGlossaryTermRelationshipTypesTable(internalTransaction);
                UpdateCommands.UpdateGlossaryTermRelationshipTypesTable(internalTransaction);

                // Repeated glossary terms are handled before the unique constraint on the next
                // line, since that constraint cannot be added while duplicates remain.
                UpdateCommands.UpdateRepeatedGlossaryTerms(GetCommands.GetRepeatedGlossaryTerms, internalTransaction);
                DefinitionCommands.AddTitleUniqueConstraintInGlossaryTermsTable(internalTransaction);    

                // schema selection
                DefinitionCommands.AddShowSchemaInDatabasesTable(internalTransaction);
                DefinitionCommands.AddShowSchemaOverrideInDatabasesTable(internalTransaction);
                // Both show-schema columns exist before this update, which receives documentation
                // ids and per-documentation schema counts through two lookup delegates.
                UpdateCommands.UpdateDatabasesTableForShowShema(GetCommands.GetDocumentationIds, GetCommands.GetDocumenationSchemasCount, internalTransaction);
                
                // classes
                DefinitionCommands.AddClassInDatabasesTable(internalTransaction);
                // Runs between adding class as NOT NULL with a default and altering it to
                // nullable, so the update works while every row still holds a value.
                UpdateCommands.UpdateDatabasesTableForClasses(internalTransaction);
                DefinitionCommands.AlterClassColumnInDatabasesTable(internalTransaction);

                // multihost
                DefinitionCommands.AddMultihostInDatabasesTable(internalTransaction);
                // authentication
                DefinitionCommands.AddAuthenticationDatabaseInDatabasesTable(internalTransaction);
                // replica set
                DefinitionCommands.AddReplicaSetInDatabasesTable(internalTransaction);
                // ssl mode
                DefinitionCommands.AddSslTypeInDatabasesTable(internalTransaction);
                // replace ssl with ssl mode
                DefinitionCommands.AlterSslColumnsInDatabasesTable(internalTransaction);


                // The code column is added before the glossary term types update that follows.
                DefinitionCommands.AddCodeInGlossaryTermTypesTable(internalTransaction);
                UpdateCommands.UpdateGlossaryTermTypesTable(internalTransaction);

                DefinitionCommands.AddLanguageInTablesTable(internalTransaction);
                DefinitionCommands.AddIsWebPortalConnectedInGuidTable(internalTransaction);

                // Sets name and sort to NOT NULL, which needs every existing custom field class
                // row to hold both values.
                DefinitionCommands.AlterColumnsInCustomFieldClassesTable(internalTransaction);

                // add unique constraint in erd_links
                DefinitionCommands.AddUniqueConstraintInErdLinksTable(internalTransaction);
                // add unique constraint in erd_nodes
                DefinitionCommands.AddUniqueConstraintInErdNodesTable(internalTransaction);

                // move version to stable
                UpdateCommands.SetVersionWithReleaseAsStable(internalTransaction);
            }, transaction);
        }
    }
}
