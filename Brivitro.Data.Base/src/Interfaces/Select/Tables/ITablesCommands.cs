/*
 * Declares the query operations for documented database objects such as tables. It covers
 * single-object lookups by id or by database, schema, name and type, and lists of objects by
 * database, by module or without a module. It also supplies data for menus, documentation, trees,
 * feedback widgets and deleted-object reports. Every method ends with an optional DbTransaction
 * that defaults to null, so a caller can run the query inside its open transaction or leave it
 * out.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.FeedbackWidgetData;
using Brivitro.Model.Data.Modules;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Base.Interfaces.Select.Tables
{
    public interface ITablesCommands
    {
        /// <summary>
        /// Returns int? rather than int, so callers must treat a null result separately from a
        /// count of zero.
        /// </summary>
        int? GetCountOfObjectsWithoutModule(int databaseId, DbTransaction transaction = null);
        TableObject GetObject(int tableId, DbTransaction transaction = null);
        /// <summary>
        /// Takes schema before name, but GetObjectsByName and GetIdAndColumnsCountByName take name
        /// before schema, so positional string arguments are easy to swap between these methods.
        /// </summary>
        TableObject GetObjectByName(int databaseId, string schema, string name, string objectType, DbTransaction transaction = null);
        List<int> GetObjectModules(int tableId, DbTransaction transaction = null);
        /// <summary>
        /// The table, id column, join table and join column are passed as strings next to
        /// fieldName, so the caller chooses which tables the suggestion lookup runs against.
        /// </summary>
        List<SuggestedDescriptionObject> GetSuggestedDescriptionByColumnName(int objectId, string fieldName, string tableName, string objectIdName, string joinTableName, string joinColumnName, DbTransaction transaction = null);
        /// <summary>
        /// Object type is a nullable enum here and in the other list methods, while the by-name
        /// lookups take it as a plain string; notWithStatus is optional and defaults to null.
        /// </summary>
        List<TableByDatabaseIdObject> GetObjectsByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null);
        List<int> GetObjectsIdsByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null);
        List<ObjectForMenuObject> GetObjectsByDatabaseForMenu(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null);
        List<ObjectWithModulesObject> GetObjectsByDatabaseWithModulesWithoutDescription(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null);
        List<ObjectByModuleObject> GetObjectsByModule(int moduleId, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null);
        List<int> GetObjectsIdsByModule(int moduleId, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null);
        List<ObjectDocObject> GetObjectsByModuleDoc(int moduleId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null);
        List<ObjectForMenuObject> GetObjectsByModuleForMenu(int moduleId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null);
        List<ObjectForMenuObjectWithModuleId> GetObjectsForMenuByDatabaseForModules(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null);
        FeedbackWidgetDataObject GetObjectsFeedbackWidgetData(int objectId, DbTransaction transaction = null);
        List<ObjectWithModulesObject> GetObjectsByModuleWithModulesWithoutDescription(int moduleId, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null);
        /// <summary>
        /// The id comes back nullable, so callers must check for null before using it as a key.
        /// </summary>
        int? GetObjectIdByName(int databaseId, string schema, string name, string objectType, DbTransaction transaction = null);
        BaseDataObject GetObjectsByName(int databaseId, string name, string schema, string subtype, DbTransaction transaction = null);
        bool HasMultipleLevelColumns(int tableId, DbTransaction transaction = null);
        /// <summary>
        /// Returns a list, so one database, name, schema and type combination can yield several
        /// id-and-count entries.
        /// </summary>
        List<IdAndColumnsCountByByName> GetIdAndColumnsCountByName(int databaseId, string name, string schema, string objectType, DbTransaction transaction = null);
        List<ObjectDeletedFromDatabaseObject> GetObjectsDeletedFromDatabase(int databaseId, string objectType, string filter, DbTransaction transaction = null);
        /// <summary>
        /// Has the same parameter list as GetObjectsDeletedFromDatabase, including filter, so only
        /// the method chosen tells the two calls apart.
        /// </summary>
        List<ObjectDeletedFromDatabaseObject> GetObjectsDeletedFromDatabaseWithoutFilter(int databaseId, string objectType, string filter, DbTransaction transaction = null);
        List<ObjectByModuleObject> GetObjectsWithoutModule(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null);
        List<ObjectDocObject> GetObjectsWithoutModuleDoc(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null);
        List<TableWithSchemaByDatabaseObject> GetObjectsWithSchemaByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, bool? contextShowSchema, DbTransaction transaction = null);
        List<TableAndColumnForTree> GetTablesAndColumnsForTree(int databaseId, DbTransaction transaction = null);
        /// <summary>
        /// tableRecordId defaults to -1 and sits before transaction, so passing a transaction
        /// positionally also requires passing an id, unless a named argument is used.
        /// </summary>
        bool CheckIfTableRecordAlreadyExists(int databaseId, string name, string schema, string objectType, int tableRecordId = -1, DbTransaction transaction = null);
        List<ModuleTitleWithDatabaseTitle> GetObjectsTop5ModulesNamesWithDatabase(int tableId, DbTransaction transaction = null);
    }
}
