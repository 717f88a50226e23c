/*
 * Adds the 7.4 business glossary storage and a visibility flag on custom fields. Five create
 * methods each call CheckIfTableExists for one glossary table and, only when it is missing, run
 * the SQL that GetCommand finds for the calling method, so reruns skip existing tables.
 * CreateBusinessGlossaryIndexes builds six nonclustered indexes on glossary_mappings,
 * glossary_term_relationships and glossary_terms inside RunTransactionally, so those tables must
 * already exist when it runs. The term_visibility column touches only custom fields and does not
 * depend on the glossary steps.
 */
using Brivitro.Data.Base.Interfaces.Upgrade.V7_4.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using DatabaseHelper = Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.DatabaseDefinition;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V7_4.Definition
{
    /// <summary>
    /// Definition steps for 7.4; table creation is skipped when the table already exists.
    /// </summary>
    public class DefinitionCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IDefinitionCommands
        where ConnectionType : DbConnection, new()
    {
        // constructor
        public DefinitionCommandsBase(ConfigurationDataBase configurationData,
            string connectionString)
            : base(configurationData, "Upgrade.V7_4.Definition")
        {
        }

        /// <summary>
        /// Stands alone: it changes only the custom fields table and can run before or after the
        /// glossary steps.
        /// </summary>
        public void AddTermVisibilityCustomFieldsTableColumn(DbTransaction transaction = null)
        {
            // The column is NOT NULL with default 1, so existing custom fields get term_visibility
            // set to true.
            AddColumnIfNotExists(DatabaseHelper.Objects.CustomFields.ObjectName,
                    "term_visibility",
                    "bit",
                    "DEFAULT (1) NOT NULL",
                    transaction);
        }

        public void CreateGlossaryTermTypesTable(DbTransaction transaction = null)
        {
            // If the table already exists, nothing is created; its structure is not checked
            // against the expected one.
            if (!CheckIfTableExists(DatabaseHelper.Objects.GlossaryTermTypes.ObjectName, transaction))
            {
                // MethodBase.GetCurrentMethod yields this method, so the SQL fetched is the one
                // stored for CreateGlossaryTermTypesTable; renaming the method breaks that lookup.
                GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .ExecuteNonQueryManaged();
            }
        }

        /// <summary>
        /// Uses the same check-then-create pattern, here for the GlossaryTerms object.
        /// </summary>
        public void CreateGlossaryTermsTable(DbTransaction transaction = null)
        {
            // When the table exists, the method returns without running any SQL, so a second run
            // does nothing.
            if (!CheckIfTableExists(DatabaseHelper.Objects.GlossaryTerms.ObjectName, transaction))
            {
                GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .ExecuteNonQueryManaged();
            }
        }

        public void CreateGlossaryMappingsTable(DbTransaction transaction = null)
        {
            // The existence check covers only the table name, as in the other create methods.
            if (!CheckIfTableExists(DatabaseHelper.Objects.GlossaryMappings.ObjectName, transaction))
            {
                GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .ExecuteNonQueryManaged();
            }
        }

        public void CreateGlossaryTermRelationshipTypesTable(DbTransaction transaction = null)
        {
            if (!CheckIfTableExists(DatabaseHelper.Objects.GlossaryTermRelationshipTypes.ObjectName, transaction))
            {
                GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .ExecuteNonQueryManaged();
            }
        }

        public void CreateGlossaryTermRelationshipsTable(DbTransaction transaction = null)
        {
            // This SQL is looked up under CreateGlossaryTermRelationshipsTable, the name of the
            // method that encloses it.
            if (!CheckIfTableExists(DatabaseHelper.Objects.GlossaryTermRelationships.ObjectName, transaction))
            {
                GetCommand(MethodBase.GetCurrentMethod(), transaction)
                    .ExecuteNonQueryManaged();
            }
        }

        /// <summary>
        /// Indexes the glossary lookup columns: mappings by term, object, element and type,
        /// relationships by destination term, and terms by parent.
        /// </summary>
        public void CreateBusinessGlossaryIndexes(DbTransaction transaction)
        {
            // The six index creations run as one unit, so a failure on one leaves none of them
            // built.
            RunTransactionally(internalTransaction =>
            {
                // Column lists here are plain single names with no brackets or sort order, unlike
                // the multi-column 7.1 and 7.2 indexes.
                CreateNonclusteredIndexIfNotExists("ix_glossary_mappings_term_id",
                    "glossary_mappings",
                    "term_id",
                    internalTransaction);

                CreateNonclusteredIndexIfNotExists("ix_glossary_mappings_object_id",
                    "glossary_mappings",
                    "object_id",
                    internalTransaction);

                CreateNonclusteredIndexIfNotExists("ix_glossary_mappings_element_id",
                    "glossary_mappings",
                    "element_id",
                    internalTransaction);

                CreateNonclusteredIndexIfNotExists("ix_glossary_mappings_object_type",
                    "glossary_mappings",
                    "object_type",
                    internalTransaction);

                // On the relationships table only destination_term_id is indexed in this step.
                CreateNonclusteredIndexIfNotExists("ix_glossary_term_relationships_destination_term_id",
                    "glossary_term_relationships",
                    "destination_term_id",
                    internalTransaction);

                // The parent_id column must come from the CreateGlossaryTermsTable SQL; this step
                // creates no columns.
                CreateNonclusteredIndexIfNotExists("ix_glossary_terms_parent_id",
                    "glossary_terms",
                    "parent_id",
                    internalTransaction);
            }, transaction);
        }
    }
}
