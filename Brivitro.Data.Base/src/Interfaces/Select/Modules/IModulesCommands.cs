/*
 * Declares queries over modules in a database: a containment check, a module count, module and id
 * lists, title lookups, and modules without a description. Most members are keyed by a database
 * id, some of them nullable. Each member ends with an optional DbTransaction that defaults to
 * null.
 */
using Brivitro.Model.Data.Modules;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.Modules
{
    public interface IModulesCommands
    {
        bool IsModuleContainsTable(int moduleId, int databaseId, DbTransaction transaction = null);
        /// <summary>
        /// The count comes back as int?, so callers must handle a null result.
        /// </summary>
        int? GetCountOfModulesInDatabase(int databaseId, DbTransaction transaction = null);
        List<ModuleObject> GetModules(int? databaseId, int? moduleId, DbTransaction transaction = null);
        List<int?> GetModulesIds(int databaseId, DbTransaction transaction = null);
        List<ModuleForMenuObject> GetModulesForMenu(int databaseId, DbTransaction transaction = null);
        /// <summary>
        /// titleTextToCheck is optional and sits before transaction, so passing a transaction needs
        /// either a title argument or a named argument.
        /// </summary>
        List<string> GetTitleExistingNumbers(int databaseId, string titleTextToCheck = null, DbTransaction transaction = null);
        bool CheckIfTitleExists(int databaseId, string titleTextToCheck = null, DbTransaction transaction = null);
        List<ModuleWithoutDescriptionObject> GetModulesWithoutDescription(int? databaseId, DbTransaction transaction = null);
        List<ModuleWithoutDescriptionObject> GetAllModulesWithoutDescription(DbTransaction transaction = null);

        /// <summary>
        /// Takes an object id plus table and column name strings and returns nullable ids.
        /// </summary>
        List<int?> GetModulesIdByObjectId(int objectId, string tableName, string columnName, DbTransaction transaction = null);

        /// <summary>
        /// Differs from GetModulesIds by accepting a nullable database id.
        /// </summary>
        List<int?> GetModulesIdsByDatabase(int? databaseId, DbTransaction transaction = null);
    }
}
