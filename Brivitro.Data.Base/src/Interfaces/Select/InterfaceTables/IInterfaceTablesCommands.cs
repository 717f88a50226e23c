/*
 * Declares one method that lists database names and several methods that return error objects from
 * import tables, one per imported object kind. Each error method is keyed by a database name
 * string, so names from the listing method fit their argument. Every member ends with an optional
 * DbTransaction that defaults to null.
 */
using Brivitro.Model.Data.InterfaceTables;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.InterfaceTables
{
    public interface IInterfaceTablesCommands
    {
        List<string> GetDatabaseNamesForImport(DbTransaction transaction = null);
        /// <summary>
        /// Every error query returns the same InterfaceTableErrorObject list type, so results for
        /// different object kinds can be merged into one list.
        /// </summary>
        List<InterfaceTableErrorObject> GetImportTablesTableErrors(string databaseName, DbTransaction transaction = null);
        List<InterfaceTableErrorObject> GetImportColumnsTableErrors(string databaseName, DbTransaction transaction = null);
        List<InterfaceTableErrorObject> GetImportTablesKeysColumnsTableErrors(string databaseName, DbTransaction transaction = null);
        List<InterfaceTableErrorObject> GetImportTablesForeignKeysColumnsTableErrors(string databaseName, DbTransaction transaction = null);
        List<InterfaceTableErrorObject> GetImportProceduresTableErrors(string databaseName, DbTransaction transaction = null);
        List<InterfaceTableErrorObject> GetImportProceduresParametersTableErrors(string databaseName, DbTransaction transaction = null);
        List<InterfaceTableErrorObject> GetImportTriggersTableErrors(string databaseName, DbTransaction transaction = null);
    }
}
