/*
 * Declares the V5_2 schema-definition steps: resizing columns in the databases table and the
 * created-by and modified-by columns, and adding columns to the databases, tables relations, ERD
 * links and columns tables.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V5_2.Definition
{
    public interface IDefinitionCommands
    {
        void ChangeDatabasesTableColumnsSize(DbTransaction transaction = null);

        void ChangeCreatedAndModifiedByColumnsSize(DbTransaction transaction = null);

        void AddDatabasesTableColumns(DbTransaction transaction = null);

        void AddTablesRelationsTableColumns(DbTransaction transaction = null);

        void AddErdLinksTableColumns(DbTransaction transaction = null);

        void AddColumnsTableColumns(DbTransaction transaction = null);
    }
}
