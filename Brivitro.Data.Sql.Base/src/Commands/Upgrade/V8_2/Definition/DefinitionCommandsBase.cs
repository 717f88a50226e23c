/*
 * Adds the V8_2 schema changes. These are a datatypes table, sort and code columns for glossary
 * term relationship types, and schema display, class, multi-host, authentication, replica set and
 * SSL type columns for databases. They also add a code for glossary term types, a language for
 * tables, a web portal flag, and unique constraints on glossary terms and on ERD links and nodes.
 * Most methods make one or two inherited calls that name a table from the statically imported
 * DatabaseHelper and pass the optional transaction through. Additions take the type and a separate
 * default or nullability clause, while alterations take the full new type text.
 */
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Upgrade.V8_2.Definition;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using Brivitro.Data.Sql.Base.Support.Extensions;
using DatatypesDefinition = Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper.Datatypes;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V8_2.Definition
{
    public class DefinitionCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, IDefinitionCommands
        where ConnectionType : DbConnection, new()
    {
        public DefinitionCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(
            configurationData, "Upgrade.V8_2.Definition")
        {
        }

        public void CreateDatatypesTable(DbTransaction transaction = null)
        {
            // The create command runs only when the datatypes table is absent, so a repeated run
            // leaves an existing table untouched.
            if (!CheckIfTableExists(DatatypesDefinition.ObjectName, transaction))
            {
                // Unlike the V8_1 definition class, GetCommand gets no third argument here, so its
                // default value applies.
                GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction).ExecuteNonQueryManaged();
            }
        }

        public void AddSortInGlossaryTermRelationshipTypesTable(DbTransaction transaction = null)
        {
            // Nullable so existing relationship type rows need no value; in the V8_2 upgrade, the
            // relationship type update runs after all three of these columns are added.
            AddColumnIfNotExists(GlossaryTermRelationshipTypes.ObjectName, "sort", "int", "NULL", transaction);
        }

        public void AddSortReverseInGlossaryTermRelationshipTypesTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(GlossaryTermRelationshipTypes.ObjectName, "sort_reverse", "int", "NULL", transaction);
        }

        public void AddCodeInGlossaryTermRelationshipTypesTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(GlossaryTermRelationshipTypes.ObjectName, "code", "nvarchar(255)", "NULL", transaction);
        }

        public void AddTitleUniqueConstraintInGlossaryTermsTable(DbTransaction transaction = null)
        {
            // Delegates to the inherited glossary terms unique constraint helper; the constraint
            // cannot be added while rows break it, which is why the upgrade handles repeated terms
            // first.
            AddUniqueConstraintInGlossaryTermsTable(transaction);
        }

        public void AddShowSchemaInDatabasesTable(DbTransaction transaction = null)
        {
            // show_schema defaults to 1 and show_schema_override to 0, so existing database rows
            // get those values when the NOT NULL columns are added.
            AddColumnIfNotExists(Databases.ObjectName, "show_schema", "bit", "DEFAULT ((1)) NOT NULL", transaction);
        }

        public void AddShowSchemaOverrideInDatabasesTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Databases.ObjectName, "show_schema_override", "bit", "DEFAULT ((0)) NOT NULL", transaction);
        }

        public void AddClassInDatabasesTable(DbTransaction transaction = null)
        {
            // Added as NOT NULL with a default; the upgrade then runs the class update and
            // afterwards relaxes the column to nullable through AlterClassColumnInDatabasesTable.
            AddColumnIfNotExists(Databases.ObjectName, "class", "uniqueidentifier", "DEFAULT ((0)x) NOT NULL", transaction);
        }

        public void AlterClassColumnInDatabasesTable(DbTransaction transaction = null)
        {
            // Relaxes class so it accepts NULL once existing rows have been handled.
            AlterColumnWithChecking(Databases.ObjectName, "class", "uniqueidentifier NULL", transaction);
        }

        public void AddMultihostInDatabasesTable(DbTransaction transaction = null)
        {
            // nvarchar(MAX) leaves the multi-host value without a length bound, unlike the
            // 255-character columns around it.
            AddColumnIfNotExists(Databases.ObjectName, "multi_host", "nvarchar(MAX)", "NULL", transaction);
        }

        public void AddAuthenticationDatabaseInDatabasesTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Databases.ObjectName, "auth_database", "nvarchar(255)", "NULL", transaction);
        }

        public void AddReplicaSetInDatabasesTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Databases.ObjectName, "replica_set", "nvarchar(255)", "NULL", transaction);
        }

        public void AddSslTypeInDatabasesTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Databases.ObjectName, "ssl_type", "nvarchar(255)", "NULL", transaction);
        }

        public void AlterSslColumnsInDatabasesTable(DbTransaction transaction = null)
        {
            // Both SSL columns become nullable, so rows may leave them unset now that ssl_type
            // exists.
            AlterColumnWithChecking(Databases.ObjectName, "ssl", "bit NULL", transaction);
            AlterColumnWithChecking(Databases.ObjectName, "trust_server_certificate", "bit NULL", transaction);
        }

        public void AddCodeInGlossaryTermTypesTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(GlossaryTermTypes.ObjectName, "code", "nvarchar(255)", "NULL", transaction);
        }

        public void AddLanguageInTablesTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Tables.ObjectName, "language", "nvarchar(255)", "NULL", transaction);
        }

        public void AddIsWebPortalConnectedInGuidTable(DbTransaction transaction = null)
        {
            AddColumnIfNotExists(Guid.ObjectName, "is_web_portal_connected", "bit", "NULL", transaction);
        }

        public void AlterColumnsInCustomFieldClassesTable(DbTransaction transaction = null)
        {
            // Both changes set NOT NULL, so they succeed only if no custom field class row holds
            // NULL in name or sort.
            AlterColumnWithChecking(CustomFieldClasses.ObjectName, "name", "nvarchar(255) NOT NULL", transaction);
            AlterColumnWithChecking(CustomFieldClasses.ObjectName, "sort", "int NOT NULL", transaction);
        }

        public void AddUniqueConstraintInErdLinksTable(DbTransaction transaction = null)
        {
            // The constraint covers the combination of relation id, source node and target node,
            // so each link between two nodes can appear only once per relation.
            AddUniqueConstraint(ERDLinks.ObjectName, ERDLinks.ErdRelationIdColumnName, ERDLinks.SourceErdNodeIdColumnName,
                ERDLinks.TargetErdNodeIdColumnName, transaction);
        }

        public void AddUniqueConstraintInErdNodesTable(DbTransaction transaction = null)
        {
            // Covers two columns, so a given object name value can appear only once per relation
            // id.
            AddUniqueConstraint(ERDNodes.ObjectName, ERDNodes.ErdRelationIdColumnName, ERDNodes.ObjectNameColumnName, transaction);
        }
    }
}
