using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.FeedbackWidgetData;
using Brivitro.Model.Data.Modules;
using Brivitro.Model.Data.Procedures;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.Procedures
{
    /// <summary>
    /// Reads procedure-like objects of one database or module. Every method ends with an optional
    /// DbTransaction that defaults to null; pass the shared transaction to run the read inside it.
    /// The nullable getProcedures flag accepts null as well as true or false, and notWithStatus
    /// defaults to null, so callers may leave both unset. GetCountOfObjectsWithoutModule returns
    /// int?, so callers must handle a null count. GetObject spells out
    /// Brivitro.Model.Data.Procedures.Procedures.ProcedureObject in full because inside this
    /// namespace the bare name Procedures resolves to the enclosing Select.Procedures namespace,
    /// not to the model type.
    /// </summary>
    public interface IProceduresCommands
    {
        /// <summary>
        /// Gets a number of objects without modules
        /// </summary>
        /// <param name="databaseId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        int? GetCountOfObjectsWithoutModule(int databaseId, DbTransaction transaction = null);
        /// <summary>
        /// Gets object
        /// </summary>
        /// <param name="procedureId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        Brivitro.Model.Data.Procedures.Procedures.ProcedureObject GetObject(int procedureId, DbTransaction transaction = null);
        /// <summary>
        /// Gets modules for object
        /// </summary>
        /// <param name="procedureId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<int> GetObjectModules(int procedureId, DbTransaction transaction = null);
        /// <summary>
        /// Gets objects' Id by database
        /// </summary>
        /// <param name="databaseId"></param>
        /// <param name="getProcedures"></param>
        /// <param name="notWithStatus"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<int> GetObjectsIdsByDatabase(int databaseId, bool? getProcedures, string notWithStatus = null, DbTransaction transaction = null);
        /// <summary>
        /// Gets objects for menu by database
        /// </summary>
        /// <param name="databaseId"></param>
        /// <param name="getProcedures"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ObjectForMenuObject> GetObjectsByDatabaseForMenu(int databaseId, bool? getProcedures, DbTransaction transaction = null);
        /// <summary>
        /// Gets objects for menu by database for objects in modules
        /// </summary>
        /// <param name="databaseId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ObjectForMenuObjectWithModuleId> GetObjectsForMenuByDatabaseForModules(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null);
        /// <summary>
        /// Gets all objects (with modules) that have no description
        /// </summary>
        /// <param name="databaseId"></param>
        /// <param name="getProcedures"></param>
        /// <param name="notWithStatus"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ObjectWithModulesObject> GetObjectsByDatabaseWithModulesWithoutDescription(int databaseId, bool? getProcedures, string notWithStatus = null, DbTransaction transaction = null);
        /// <summary>
        /// Gets objects by module
        /// </summary>
        /// <param name="moduleId"></param>
        /// <param name="getProcedures"></param>
        /// <param name="notWithStatus"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ObjectByModuleObject> GetObjectsByModule(int moduleId, bool? getProcedures, string notWithStatus = null, DbTransaction transaction = null);
        /// <summary>
        /// Gets objects Ids for module
        /// </summary>
        /// <param name="moduleId"></param>
        /// <param name="getProcedures"></param>
        /// <param name="notWithStatus"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>

        List<int> GetObjectsIdsByModule(int moduleId, bool? getProcedures, string notWithStatus = null, DbTransaction transaction = null);
        /// <summary>
        /// Gets objecst that belong to a module (without columns) for doc export
        /// </summary>
        /// <param name="moduleId"></param>
        /// <param name="getProcedures"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ObjectDocObject> GetObjectsByModuleDoc(int moduleId, bool? getProcedures, DbTransaction transaction = null);
        /// <summary>
        /// Gets objects by module for menu
        /// </summary>
        /// <param name="moduleId"></param>
        /// <param name="getProcedures"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ObjectForMenuObject> GetObjectsByModuleForMenu(int moduleId, bool? getProcedures, DbTransaction transaction = null);
        /// <summary>
        /// Gets all objects (with modules) that have no description
        /// </summary>
        /// <param name="moduleId"></param>
        /// <param name="getProcedures"></param>
        /// <param name="notWithStatus"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ObjectWithModulesObject> GetObjectsByModuleWithModulesWithoutDescription(int moduleId, bool? getProcedures, string notWithStatus = null, DbTransaction transaction = null);

        /// <summary>
        /// Gets object by name
        /// </summary>
        /// <param name="databaseId"></param>
        /// <param name="name"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        BaseDataObject GetObjectsByName(int databaseId, string name, string schema, string subtype, DbTransaction transaction = null);
        /// <summary>
        /// Gets objects deleted from database
        /// </summary>
        /// <param name="databaseId"></param>
        /// <param name="objectType"></param>
        /// <param name="filter"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ObjectDeletedFromDatabaseObject> GetObjectsDeletedFromDatabase(int databaseId, string objectType, string filter, DbTransaction transaction = null);
        /// <summary>
        /// Gets objects deleted from database, without any filter
        /// </summary>
        /// <param name="databaseId"></param>
        /// <param name="objectType"></param>
        /// <param name="filter"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ObjectDeletedFromDatabaseObject> GetObjectsDeletedFromDatabaseWithoutFilter(int databaseId, string objectType, string filter, DbTransaction transaction = null);
        /// <summary>
        /// Gets objecst that doesn't have module assigned to them
        /// </summary>
        /// <param name="databaseId"></param>
        /// <param name="getProcedures"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ObjectByModuleObject> GetObjectsWithoutModule(int databaseId, bool? getProcedures, DbTransaction transaction = null);
        /// <summary>
        /// Gets objecst that doesn't have module assigned to them for doc export
        /// </summary>
        /// <param name="databaseId"></param>
        /// <param name="getProcedures"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ObjectDocObject> GetObjectsWithoutModuleDoc(int databaseId, bool? getProcedures, DbTransaction transaction = null);
        /// <summary>
        /// Gets data for procedure feedback widget
        /// </summary>
        /// <param name="procedureId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        FeedbackWidgetDataObject GetObjectsFeedbackWidgetData(int procedureId, DbTransaction transaction = null);

        /// <summary>
        /// Checks whether a record with this database, name, schema and objectType already exists.
        /// procedureRecordId defaults to -1 when omitted. Because it comes before transaction, a
        /// positional caller that wants to pass a transaction must also supply procedureRecordId;
        /// otherwise name the argument, as in transaction: tx.
        /// </summary>
        bool CheckIfProcedureRecordAlreadyExists(int databaseId, string name, string schema, string objectType, int procedureRecordId = -1, DbTransaction transaction = null);
        /// <summary>
        /// Gets module topmost information about those modules in which this procedure is present. Limited to 5 records. Descendent descriptive coverage
        /// </summary>
        /// <param name="procedureId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ModuleTitleWithDatabaseTitle> GetObjectsTop5ModulesNamesWithDatabase(int procedureId, DbTransaction transaction = null);
    }
}
