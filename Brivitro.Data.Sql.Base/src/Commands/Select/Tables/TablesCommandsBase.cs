/*
 * Answers read-only questions about tables and other database objects (lookups by id or by name,
 * lists per database or per module, existence checks and counts) by building one command per
 * public method and shaping its rows into model objects. Every method follows the same path: it
 * calls GetCommand with its own MethodInfo and the caller's optional transaction, binds its
 * arguments with AddParameter or AddCustomParameter, and then picks an executor for a scalar, a
 * boolean, a value list, one object or many objects. The only shared state is what the base class
 * holds from the constructor. The two "WithModulesWithoutDescription" methods differ from the
 * rest: they run inside RunTransactionally and fold repeated rows for one object into a single
 * object with a comma-joined module list.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Brivitro.Data.Base.Interfaces.Select.Tables;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Modules;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Data.FeedbackWidgetData;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Sql.Base.Commands.Select.Tables
{
    /// <summary>
    /// Generic over the connection type so one implementation serves any ADO.NET provider whose
    /// connection derives from DbConnection and has a parameterless constructor, as the constraint
    /// requires.
    /// </summary>
    public class TablesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ITablesCommands
    where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Hands the configuration and the fixed group key "Select.Tables.Tables" to CommandsBase;
        /// the connectionString argument is not forwarded to the base here.
        /// </summary>
        public TablesCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Select.Tables.Tables")
        {
        }

        /// <summary>
        /// ExecuteScalarManaged is asked for a plain int, which is then widened to the int? return
        /// type, so a result from this path always has a value.
        /// </summary>
        public int? GetCountOfObjectsWithoutModule(int databaseId, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("database_id", databaseId)
                    .ExecuteScalarManaged<int>();
        }

        /// <summary>
        /// The "tables" and "CUSTOM_FIELDS" arguments to SetCustomFieldsForSelect are the same as
        /// in GetObjectByName and GetObjectsByDatabaseWithModulesWithoutDescription; module-based
        /// methods pass "t" instead.
        /// </summary>
        public TableObject GetObject(int tableId, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("table_id", tableId)
                    .SetCustomFieldsForSelect("tables", "CUSTOM_FIELDS")
                    .ExecuteForObject<TableObject>();
        }

        /// <summary>
        /// Takes objectType as a raw string rather than the enum, so the caller must supply text in
        /// the form the stored query compares against; it is not passed through
        /// SharedObjectTypeEnum.TypeToString.
        /// </summary>
        public TableObject GetObjectByName(int databaseId, string schema, string name, string objectType, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("schema", schema)
                    .AddParameter("name", name)
                    .AddParameter("object_type", objectType)
                    .SetCustomFieldsForSelect("tables", "CUSTOM_FIELDS")
                    .ExecuteForObject<TableObject>();
        }

        /// <summary>
        /// Returns one entry per result row, taken from the "module_id" column that
        /// ExecuteForValues is asked for.
        /// </summary>
        public List<int> GetObjectModules(int tableId, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("table_id", tableId)
                    .ExecuteForValues<int>("module_id");
        }

        /// <summary>
        /// The enum filter is converted with SharedObjectTypeEnum.TypeToString before binding, and
        /// notWithStatus defaults to null when the caller does not give a status to exclude.
        /// </summary>
        public List<TableByDatabaseIdObject> GetObjectsByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType))
                    .AddParameter("not_status", notWithStatus)
                    .ExecuteForObjects<TableByDatabaseIdObject>();
        }

        /// <summary>
        /// Takes the same filters as GetObjectsByDatabase but returns only the "table_id" values,
        /// which avoids building full objects when the caller needs ids alone.
        /// </summary>
        public List<int> GetObjectsIdsByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType))
                    .AddParameter("not_status", notWithStatus)
                    .ExecuteForValues<int>("table_id");
        }

        public List<ObjectForMenuObject> GetObjectsByDatabaseForMenu(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType))
                    .ExecuteForObjects<ObjectForMenuObject>();
        }

        /// <summary>
        /// The MethodInfo is captured here, outside the lambda, because inside the lambda
        /// GetCurrentMethod would report the lambda's own method rather than this one, and
        /// GetCommand would receive the wrong method.
        /// </summary>
        public List<ObjectWithModulesObject> GetObjectsByDatabaseWithModulesWithoutDescription(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null)
        {
            var method = System.Reflection.MethodInfo.GetCurrentMethod();
            // The query and the grouping run inside the delegate given to RunTransactionally
            // together with the caller's transaction; the command uses the internalTransaction
            // handed to that delegate, not the caller's argument directly.
            return RunTransactionally(internalTransaction =>
            {
                List<ObjectWithModulesObject> objects =
                    GetCommand(method, internalTransaction)
                        .AddParameter("database_id", databaseId)
                        .AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType))
                        .AddParameter("not_status", notWithStatus)
                        .SetCustomFieldsForSelect("tables", "CUSTOM_FIELDS")
                        .ExecuteForObjects<ObjectWithModulesObject>();

                // The query yields one row per object and module pair; this step collapses them so
                // each object Id appears once. An empty list skips the grouping and is returned as
                // it is.
                if (objects.Count > 0)
                {
                    // GroupBy keeps keys in order of first appearance and rows in their original
                    // order, so rows (Id 7, module 2), (Id 7, module 5), (Id 9, module 3) become
                    // object 7 with ModulesId "2,5" followed by object 9 with "3".
                    objects = objects.AsEnumerable()
                        .GroupBy(x => x.Id)
                        .Select(x =>
                     {
                         // The first row of each group is reused and changed in place; other
                         // fields of the later rows in the group are dropped, and only their
                         // ModuleId values survive through the join.
                         ObjectWithModulesObject o = x.First();
                         o.ModulesId = string.Join(",", x.Select(y => y.ModuleId));
                         return o;
                     })
                     .ToList();
                }
                return objects;
            }, transaction);
        }

        /// <summary>
        /// Filters by module rather than by database and passes "t" as the first argument to
        /// SetCustomFieldsForSelect.
        /// </summary>
        public List<ObjectByModuleObject> GetObjectsByModule(int moduleId, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("module_id", moduleId)
                    .AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType))
                    .AddParameter("not_status", notWithStatus)
                    .SetCustomFieldsForSelect("t", "CUSTOM_FIELDS")
                    .ExecuteForObjects<ObjectByModuleObject>();
        }

        /// <summary>
        /// The id-only counterpart of GetObjectsByModule, with the same module, type and status
        /// filters, reading "table_id".
        /// </summary>
        public List<int> GetObjectsIdsByModule(int moduleId, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("module_id", moduleId)
                    .AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType))
                    .AddParameter("not_status", notWithStatus)
                    .ExecuteForValues<int>("table_id");
        }

        /// <summary>
        /// Unlike GetObjectsByModule it takes no status filter and maps rows to ObjectDocObject.
        /// </summary>
        public List<ObjectDocObject> GetObjectsByModuleDoc(int moduleId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("module_id", moduleId)
                    .AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType))
                    .SetCustomFieldsForSelect("t", "CUSTOM_FIELDS")
                    .ExecuteForObjects<ObjectDocObject>();
        }

        public List<ObjectForMenuObject> GetObjectsByModuleForMenu(int moduleId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("module_id", moduleId)
                    .AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType))
                    .ExecuteForObjects<ObjectForMenuObject>();
        }

        /// <summary>
        /// Queries by database yet maps to ObjectForMenuObjectWithModuleId, so each row carries a
        /// module id beside the menu fields.
        /// </summary>
        public List<ObjectForMenuObjectWithModuleId> GetObjectsForMenuByDatabaseForModules(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType))
                    .ExecuteForObjects<ObjectForMenuObjectWithModuleId>();
        }

        /// <summary>
        /// The values of fieldName, tableName, objectIdName, joinTableName and joinColumnName go to
        /// AddCustomParameter rather than AddParameter, and only objectId is bound as an ordinary
        /// parameter; GetCommand gets a third argument of true here, unlike every other method.
        /// </summary>
        public List<SuggestedDescriptionObject> GetSuggestedDescriptionByColumnName(int objectId, string fieldName, string tableName, string objectIdName, string joinTableName, string joinColumnName, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction, true)
                    .AddParameter("obj_id", objectId)
                    .AddCustomParameter("FIELD_NAME", fieldName)
                    .AddCustomParameter("TABLE_NAME", tableName)
                    .AddCustomParameter("OBJECT_ID", objectIdName)
                    .AddCustomParameter("CAST_LENGTH", fieldName.Equals("title") ? "250" : "3750")
                    .AddCustomParameter("JOIN_TABLE_NAME", joinTableName)
                    .AddCustomParameter("JOIN_COLUMN_NAME", joinColumnName)
                    .ExecuteForObjects<SuggestedDescriptionObject>();
        }

        public List<ObjectWithModulesObject> GetObjectsByModuleWithModulesWithoutDescription(int moduleId, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null)
        {
            // Same reason as in the database variant: the MethodInfo must be taken before entering
            // the lambda.
            var method = System.Reflection.MethodInfo.GetCurrentMethod();
            return RunTransactionally(internalTransaction =>
            {
                List<ObjectWithModulesObject> objects =
                    GetCommand(method, internalTransaction)
                        .AddParameter("module_id", moduleId)
                        .AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType))
                        .AddParameter("not_status", notWithStatus)
                        .SetCustomFieldsForSelect("t", "CUSTOM_FIELDS")
                        .ExecuteForObjects<ObjectWithModulesObject>();

                // Uses the LINQ Count() extension where the database variant reads the Count
                // property; on a List both give the same number, and the folding that follows
                // works the same way.
                if (objects.Count() > 0)
                {
                    objects = objects.AsEnumerable()
                        .GroupBy(x => x.Id)
                        .Select(x =>
                        {
                            ObjectWithModulesObject o = x.First();
                            o.ModulesId = string.Join(",", x.Select(y => y.ModuleId));
                            return o;
                        })
                        .ToList();
                }
                return objects;
            }, transaction);
        }

        /// <summary>
        /// Same inputs as GetObjectByName but returns only the id; the executor is asked for int?,
        /// so an empty result can come back as null rather than a value.
        /// </summary>
        public int? GetObjectIdByName(int databaseId, string schema, string name, string objectType, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("schema", schema)
                    .AddParameter("name", name)
                    .AddParameter("object_type", objectType)
                    .ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// The parameter order here is name before schema, unlike GetObjectByName, and it filters
        /// on a subtype string instead of an object type.
        /// </summary>
        public BaseDataObject GetObjectsByName(int databaseId, string name, string schema, string subtype, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("name", name)
                    .AddParameter("schema", schema)
                    .AddParameter("subtype", subtype)
                    .ExecuteForObject<BaseDataObject>();
        }

        /// <summary>
        /// The boolean comes from the "has_multiple_level_columns" column given to
        /// ExecuteForBoolean.
        /// </summary>
        public bool HasMultipleLevelColumns(int tableId, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("table_id", tableId)
                    .ExecuteForBoolean("has_multiple_level_columns");
        }

        /// <summary>
        /// Returns a list rather than a single object, so several matches for the same name, schema
        /// and type can all be returned.
        /// </summary>
        public List<IdAndColumnsCountByByName> GetIdAndColumnsCountByName(int databaseId, string name, string schema, string objectType, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("name", name)
                    .AddParameter("schema", schema)
                    .AddParameter("object_type", objectType).ExecuteForObjects<IdAndColumnsCountByByName>();
        }

        /// <summary>
        /// The same filter text is bound unchanged to three custom placeholders, FILTER, AND_FILTER
        /// and OR_NOT_FILTER; no "AND " prefix is added here, unlike
        /// GetObjectsDeletedFromDatabaseWithoutFilter.
        /// </summary>
        public List<ObjectDeletedFromDatabaseObject> GetObjectsDeletedFromDatabase(int databaseId, string objectType, string filter, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("object_type", objectType)
                    .AddCustomParameter("FILTER", filter)
                    .AddCustomParameter("AND_FILTER", filter)
                    .AddCustomParameter("OR_NOT_FILTER", filter)
                    .ExecuteForObjects<ObjectDeletedFromDatabaseObject>();
        }

        public List<ObjectDeletedFromDatabaseObject> GetObjectsDeletedFromDatabaseWithoutFilter(int databaseId, string objectType, string filter, DbTransaction transaction = null)
        {
            // A null, empty or whitespace filter becomes an empty string; anything else gets "AND
            // " prepended, so "schema = 'x'" is bound as "AND schema = 'x'". The caller therefore
            // passes a bare condition without its own leading AND.
            filter = string.IsNullOrWhiteSpace(filter) ? string.Empty : "AND " + filter;
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("object_type", objectType)
                    .AddCustomParameter("FILTER", filter)
                    .ExecuteForObjects<ObjectDeletedFromDatabaseObject>();
        }

        /// <summary>
        /// Looks up by database instead of module, yet maps to the same ObjectByModuleObject type
        /// and the same "t" custom-field argument as GetObjectsByModule.
        /// </summary>
        public List<ObjectByModuleObject> GetObjectsWithoutModule(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType))
                    .SetCustomFieldsForSelect("t", "CUSTOM_FIELDS")
                    .ExecuteForObjects<ObjectByModuleObject>();
        }

        /// <summary>
        /// The documentation-shaped counterpart of GetObjectsWithoutModule, taking the same
        /// database and type filters and mapping to ObjectDocObject.
        /// </summary>
        public List<ObjectDocObject> GetObjectsWithoutModuleDoc(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType))
                    .SetCustomFieldsForSelect("t", "CUSTOM_FIELDS")
                    .ExecuteForObjects<ObjectDocObject>();
        }

        /// <summary>
        /// contextShowSchema is cast to object before binding; a bool? without a value boxes to a
        /// null reference, while true or false box to an ordinary bool.
        /// </summary>
        public List<TableWithSchemaByDatabaseObject> GetObjectsWithSchemaByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, bool? contextShowSchema, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType))
                    .AddParameter("context_show_schema", (object)contextShowSchema)
                    .ExecuteForObjects<TableWithSchemaByDatabaseObject>();
        }

        /// <summary>
        /// Maps the tri-state flag to a type string: null gives null, false gives "VIEW" and true
        /// gives "TABLE".
        /// </summary>
        private string GetObjectTypeString(bool? isTable)
        {
            if (!isTable.HasValue)
                return null;
            if (!isTable.Value)
                return "VIEW";
            return "TABLE";
        }

        public FeedbackWidgetDataObject GetObjectsFeedbackWidgetData(int tableId, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("table_id", tableId)
                    .ExecuteForObject<FeedbackWidgetDataObject>();
        }

        /// <summary>
        /// Takes only the database id, with no type or status filter, and maps rows to
        /// TableAndColumnForTree.
        /// </summary>
        public List<TableAndColumnForTree> GetTablesAndColumnsForTree(int databaseId, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("database_id", databaseId)
                    .ExecuteForObjects<TableAndColumnForTree>();
        }

        /// <summary>
        /// tableRecordId defaults to -1, which is bound as "table_id" whenever the caller gives no
        /// record id; the answer comes from the "table_exists" column.
        /// </summary>
        public bool CheckIfTableRecordAlreadyExists(int databaseId, string name, string schema, string objectType, int tableRecordId = -1, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("name", name)
                    .AddParameter("schema", schema)
                    .AddParameter("object_type", objectType)
                    .AddParameter("table_id", tableRecordId)
                    .ExecuteForBoolean("table_exists");
        }

        /// <summary>
        /// Keyed by a single table id, it maps each row to ModuleTitleWithDatabaseTitle.
        /// </summary>
        public List<ModuleTitleWithDatabaseTitle> GetObjectsTop5ModulesNamesWithDatabase(int tableId, DbTransaction transaction = null)
        {
            return
                GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                    .AddParameter("table_id", tableId)
                    .ExecuteForObjects<ModuleTitleWithDatabaseTitle>();
        }
    }
}
