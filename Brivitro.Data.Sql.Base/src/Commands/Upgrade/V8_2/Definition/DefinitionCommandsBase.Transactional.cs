/*
 * Adds the 8.2 schema changes: it creates the datatypes table, adds and alters columns on the
 * databases, glossary and ERD tables, and adds unique constraints. Each public method is one
 * upgrade step that takes an optional caller transaction. Most steps pass straight to base-class
 * helpers such as AddColumnIfNotExists, AlterColumnWithChecking and
 * AddUniqueConstraintIfNotExists. Steps with more than one statement run them in a
 * RunTransactionally delegate, so every statement gets the same internalTransaction. Data for the
 * new columns and the datatypes table is filled by the matching 8.2 update commands.
 */
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Upgrade.V8_2.Definition;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Reflection;


namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V8_2.Definition
{
    public class DefinitionCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IDefinitionCommands where ConnectionType : DbConnection, new()
    {
        public DefinitionCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Upgrade.V8_2.Definition")
        {
        }

        public void CreateDatatypesTable(DbTransaction transaction = null)
        {
            // The method is captured here, outside the delegate, because inside the anonymous
            // method GetCurrentMethod would return that anonymous method and not
            // CreateDatatypesTable, and GetCommand would then be handed the wrong method.
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(delegate (DbTransaction internalTransaction)
            {
                // The existence check makes the step safe to repeat: when the table already
                // exists, both the CREATE command and the constraint are skipped, and the check
                // sees earlier work on the same internalTransaction.
                if (!CheckIfTableExists(Objects.Datatypes.ObjectName, internalTransaction))
                {
                    GetCommand(method, internalTransaction)
                        .ExecuteNonQueryManaged();
                    // The unique key on datatype is added right after creation in the same branch,
                    // so the insert step that follows holds one row per datatype name.
                    AddUniqueConstraintIfNotExists(Objects.Datatypes.ObjectName, "UK_datatype", "datatype", internalTransaction);
                }
            }, transaction);
        }

        public void AddSortInGlossaryTermRelationshipTypesTable(DbTransaction transaction = null)
        {
            // The default of 99 keeps NOT NULL valid when the column is added, and it sits above
            // the 1–18 values that UpdateGlossaryTermRelationshipTypesTable writes for known
            // titles.
            AddColumnIfNotExists(Objects.GlossaryTermRelationshipTypes.ObjectName, "sort", "int", "DEFAULT (99) NOT NULL", transaction);
        }

        public void AddSortReverseInGlossaryTermRelationshipTypesTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.GlossaryTermRelationshipTypes.ObjectName, "sort_reverse", "int", "DEFAULT (99) NOT NULL", transaction);
        }

        public void AddCodeInGlossaryTermRelationshipTypesTable(DbTransaction transaction = null)
        {
            // Code is nullable because UpdateGlossaryTermRelationshipTypesTable fills it by title
            // after the column exists.
            AddColumnIfNotExists(Objects.GlossaryTermRelationshipTypes.ObjectName, "code", "nvarchar(250)", "NULL", transaction);
        }

        public void AddTitleUniqueConstraintInGlossaryTermsTable(DbTransaction transaction = null)
        {
            // A unique key on title cannot hold over duplicate titles, and
            // UpdateRepeatedGlossaryTerms renames the extra copies with numbered suffixes.
            AddUniqueConstraintIfNotExists(Objects.GlossaryTerms.ObjectName, "UK_glossary_terms_title", "title", transaction);
        }

        public void AddShowSchemaInDatabasesTable(DbTransaction transaction = null)
        {
            // show_schema starts at 1, and UpdateDatabasesTableForShowShema then sets it per
            // documentation from its schema count.
            AddColumnIfNotExists(Objects.Databases.ObjectName, "show_schema", "bit", "DEFAULT (1) NULL", transaction);
        }

        public void AddShowSchemaOverrideInDatabasesTable(DbTransaction transaction = null)
        {
            // The override column starts as NULL and has no value of its own until something
            // writes one.
            AddColumnIfNotExists(Objects.Databases.ObjectName, "show_schema_override", "bit", "DEFAULT (NULL) NULL", transaction);
        }

        public void AddClassInDatabasesTable(DbTransaction transaction = null)
        {
            // The 'DATABASE' default covers rows that UpdateDatabasesTableForClasses does not
            // reclassify.
            AddColumnIfNotExists(Objects.Databases.ObjectName, "class", "nvarchar(50)", "DEFAULT ('DATABASE') NULL", transaction);
        }

        public void AlterClassColumnInDatabasesTable(DbTransaction transaction = null)
        {
            // Turning class into NOT NULL needs every row to hold a value, so this step belongs
            // after AddClassInDatabasesTable and the class updates have filled the column.
            AlterColumnWithChecking(Objects.Databases.ObjectName, "class", "nvarchar(50) NOT NULL", transaction);
        }

        public void AddMultihostInDatabasesTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Databases.ObjectName, "multihost", "nvarchar(4000)", "NULL", transaction);
        }

        public void AddAuthenticationDatabaseInDatabasesTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Databases.ObjectName, "authentication_database", "nvarchar(250)", "NULL", transaction);
        }

        public void AddReplicaSetInDatabasesTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Databases.ObjectName, "replica_set", "nvarchar(250)", "NULL", transaction);
        }

        public void AddSslTypeInDatabasesTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.Databases.ObjectName, "ssl_type", "nvarchar(50)", "NULL", transaction);
        }

        public void AlterSslColumnsInDatabasesTable(DbTransaction transaction = null)
        {
            RunTransactionally(delegate (DbTransaction internalTransaction)
            {
                // These three alters call AlterColumn rather than AlterColumnWithChecking, and
                // they run in order on one internalTransaction.
                AlterColumn(Objects.Databases.ObjectName, "ssl_key_path", "nvarchar(500) NULL", internalTransaction);
                AlterColumn(Objects.Databases.ObjectName, "ssl_cert_path", "nvarchar(500) NULL", internalTransaction);
                AlterColumn(Objects.Databases.ObjectName, "ssl_ca_path", "nvarchar(500) NULL", internalTransaction);
            }, transaction);
        }

        public void AddCodeInGlossaryTermTypesTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Objects.GlossaryTermTypes.ObjectName, "code", "nvarchar(250)", "NULL", transaction);
        }

        public void AddLanguageInTablesTable(DbTransaction transaction = null)
        {
            // Existing tables get 'SQL' as their language through the default, which lets the
            // column be NOT NULL.
            AddColumnIfNotExists(Objects.Tables.ObjectName, "language", "nvarchar(100)", "DEFAULT ('SQL') NOT NULL", transaction);
        }

        public void AddIsWebPortalConnectedInGuidTable(DbTransaction transaction = null)
        {
            // The definition gives only a default of 0 and no NULL or NOT NULL clause, so
            // nullability is left to the database default.
            AddColumnIfNotExists(Objects.Guid.ObjectName, "is_web_portal_connected", "bit", "DEFAULT (0)", transaction);
        }

        public void AlterColumnsInCustomFieldClassesTable(DbTransaction transaction = null)
        {
            RunTransactionally(delegate (DbTransaction internalTransaction) {
                AlterColumnWithChecking(Objects.CustomFieldClasses.ObjectName, "code", "nvarchar(100) NOT NULL", internalTransaction);
                AlterColumnWithChecking(Objects.CustomFieldClasses.ObjectName, "name", "nvarchar(100) NOT NULL", internalTransaction);
            }, transaction);
        }

        public void AddUniqueConstraintInErdLinksTable(DbTransaction transaction = null)
        {
            // This is one constraint over the pair (module_id, relation_id), not one per column,
            // so the same relation may appear in several modules.
            AddUniqueConstraintIfNotExists(Objects.ErdLinks.ObjectName, "UK_erd_links_relation", new[] { "module_id", "relation_id" }, transaction);
        }

        public void AddUniqueConstraintInErdNodesTable(DbTransaction transaction = null)
        {
            // This pairs module_id with table_id through AddUniqueMulticolumnConstraint, which is
            // a different helper from the link constraint above.
            AddUniqueMulticolumnConstraint(Objects.ErdNodes.ObjectName, "UK_erd_nodes_table", new[] { "module_id", "table_id" }, transaction);
        }
    }
}
