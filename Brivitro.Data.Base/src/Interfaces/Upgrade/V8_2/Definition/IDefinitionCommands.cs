/*
 * Declares twenty schema steps for this upgrade, each taking an optional transaction that defaults
 * to null. The interface itself fixes no order. The class column in the databases table is handled
 * by two separate calls, an add and a later alter, which leaves room for other work between them.
 */
using Brivitro.Data.Base.Commands.Parameters;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V8_2.Definition
{
    /// <summary>
    /// Defines commands for changing documenter table structure, etc. (ALTER TABLE, etc.)
    /// </summary>
    public interface IDefinitionCommands
    {
        void CreateDatatypesTable(DbTransaction transaction = null);
        void AddSortInGlossaryTermRelationshipTypesTable(DbTransaction transaction = null);
        void AddSortReverseInGlossaryTermRelationshipTypesTable(DbTransaction transaction = null);
        void AddCodeInGlossaryTermRelationshipTypesTable(DbTransaction transaction = null);
        /// <summary>
        /// SQL databases refuse a unique constraint while duplicate values exist. The update
        /// interface for this upgrade declares UpdateRepeatedGlossaryTerms, which is fed repeated
        /// terms and can be run before this step.
        /// </summary>
        void AddTitleUniqueConstraintInGlossaryTermsTable(DbTransaction transaction = null);
        void AddShowSchemaInDatabasesTable(DbTransaction transaction = null);
        void AddShowSchemaOverrideInDatabasesTable(DbTransaction transaction = null);
        void AddClassInDatabasesTable(DbTransaction transaction = null);
        /// <summary>
        /// The update interface for this upgrade declares UpdateDatabasesTableForClasses, which a
        /// caller can run between AddClassInDatabasesTable and this alter step.
        /// </summary>
        void AlterClassColumnInDatabasesTable(DbTransaction transaction = null);
        void AddMultihostInDatabasesTable(DbTransaction transaction = null);
        void AddAuthenticationDatabaseInDatabasesTable(DbTransaction transaction = null);
        void AddReplicaSetInDatabasesTable(DbTransaction transaction = null);
        void AddSslTypeInDatabasesTable(DbTransaction transaction = null);
        void AlterSslColumnsInDatabasesTable(DbTransaction transaction = null);
        void AddCodeInGlossaryTermTypesTable(DbTransaction transaction = null);
        void AddLanguageInTablesTable(DbTransaction transaction = null);
        void AddIsWebPortalConnectedInGuidTable(DbTransaction transaction = null);
        void AlterColumnsInCustomFieldClassesTable(DbTransaction transaction = null);
        /// <summary>
        /// Like the glossary title constraint, a unique constraint here cannot be applied while
        /// duplicate rows remain in the table.
        /// </summary>
        void AddUniqueConstraintInErdLinksTable(DbTransaction transaction = null);
        void AddUniqueConstraintInErdNodesTable(DbTransaction transaction = null);
    }
}
