/*
 * Declares the V6_0 schema-definition steps for the databases, ERD links and modules tables,
 * custom field columns, created-by and modified-by columns, and new tables, each with an optional
 * transaction.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V6_0.Definition
{
    public interface IDefinitionCommands
    {
        void AddColumnsForDatabasesTable(DbTransaction transaction = null);

        void AlterColumnsForErdLinksTable(DbTransaction transaction = null);

        void AddColumnsForModulesTable(DbTransaction transaction = null);

        void AddCustomFieldColumns(DbTransaction transaction = null);

        void AlterCreatedByAndModifiedByColumns(DbTransaction transaction = null);

        void CreateNewTables(DbTransaction transaction = null);
    }
}
