/*
 * Declares operations over the import interface tables of a named database. They clear import
 * errors, validate the tables, columns, key columns, foreign key columns, procedures, parameters
 * and triggers import tables, and insert errors into the import errors table. All take the
 * database name and an optional DbTransaction, and none returns a value.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.InterfaceTables
{
	public interface IInterfaceTablesCommands
    {
        void ClearInterfaceTablesImportErrors(string databaseName, DbTransaction transaction = null);
        void ValidateImportTablesTable(string databaseName, DbTransaction transaction = null);
        void ValidateImportColumnsTable(string databaseName, DbTransaction transaction = null);
        void ValidateImportTablesKeysColumnsTable(string databaseName, DbTransaction transaction = null);
        void ValidateImportTablesForeignKeysColumnsTable(string databaseName, DbTransaction transaction = null);
        void ValidateImportProceduresTable(string databaseName, DbTransaction transaction = null);
        void ValidateImportProceduresParametersTable(string databaseName, DbTransaction transaction = null);
        void ValidateImportTriggersTable(string databaseName, DbTransaction transaction = null);
        void InsertErrorsIntoImportErrorsTable(string databaseName, DbTransaction transaction = null);
    }
}
