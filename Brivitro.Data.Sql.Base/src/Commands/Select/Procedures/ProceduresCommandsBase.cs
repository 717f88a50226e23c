/*
 * Runs read queries about the procedures and functions of a database or module, and maps the
 * results to model objects, id lists, a count or a flag. Each public method asks CommandsBase for
 * the command tied to the running method and the optional transaction. It then binds named
 * parameters and executes the command through extension methods. GetObjectTypeString turns the
 * nullable procedure/function switch that most queries share into the "type" value. The two
 * ...WithModulesWithoutDescription queries run inside RunTransactionally and fold repeated rows
 * with the same id into one object carrying a comma-joined module list.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Brivitro.Data.Base.Interfaces.Select.Procedures;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.FeedbackWidgetData;
using Brivitro.Model.Data.Procedures.Procedures;
using Brivitro.Model.Data.Modules;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Sql.Base.Commands.Select.Procedures
{
    /// <summary>
    /// Base class for creating new class with specific database.
    /// </summary>
    /// <seealso cref="IProceduresCommands" />
    public class ProceduresCommandsBase<ConnectionType> : Common.CommandsBase<ConnectionType>,
        IProceduresCommands
            where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// The base receives the configuration and the fixed string "Select.Procedures.Procedures".
        /// </summary>
        public ProceduresCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Select.Procedures.Procedures")
        {
        }

        #region Public methods
        /// <summary>
        /// The scalar is requested as int?, so a null result can be returned instead of a number.
        /// </summary>
        public int? GetCountOfObjectsWithoutModule(int databaseId, DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// Here and in the database-wide grouped query, SetCustomFieldsForSelect is given
        /// "procedures". The module-based and without-module queries give it "p" instead.
        /// </summary>
        public ProcedureObject GetObject(int procedureId, DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("procedure_id", procedureId)
                .SetCustomFieldsForSelect("procedures")
                .ExecuteForObject<ProcedureObject>();
        }

        /// <summary>
        /// Returns one int per row, read from the "module_id" column.
        /// </summary>
        public List<int> GetObjectModules(int procedureId, DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("procedure_id", procedureId)
                .ExecuteForValues<int>("module_id");
        }

        /// <summary>
        /// Ids are read from the "procedure_id" column. A null getProcedures binds a null "type".
        /// </summary>
        public List<int> GetObjectsIdsByDatabase(int databaseId, bool? getProcedures, string notWithStatus = null,
            DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
               .AddParameter("database_id", databaseId)
               .AddParameter("type", GetObjectTypeString(getProcedures))
               .AddParameter("not_status", notWithStatus)
               .ExecuteForValues<int>("procedure_id");
        }

        public List<ObjectForMenuObject> GetObjectsByDatabaseForMenu(int databaseId, bool? getProcedures,
            DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("type", GetObjectTypeString(getProcedures))
                .ExecuteForObjects<ObjectForMenuObject>();
        }

        /// <summary>
        /// Unlike its siblings, this method builds "type" with SharedObjectTypeEnum.TypeToString,
        /// so it takes an ObjectType value rather than the procedure/function switch.
        /// </summary>
        public List<ObjectForMenuObjectWithModuleId> GetObjectsForMenuByDatabaseForModules(int databaseId, 
            SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType))
                .ExecuteForObjects<ObjectForMenuObjectWithModuleId>();
        }

        public List<ObjectWithModulesObject> GetObjectsByDatabaseWithModulesWithoutDescription(int databaseId,
            bool? getProcedures, string notWithStatus = null, DbTransaction transaction = null)
        {
            // Captured before the lambda because a GetCurrentMethod call inside the lambda would
            // return the lambda's own method, and GetCommand would then get that method instead of
            // this one.
            var method = System.Reflection.MethodInfo.GetCurrentMethod();

            // RunTransactionally receives the caller's transaction and hands the lambda the
            // transaction that the query is built with.
            return RunTransactionally(internalTransaction =>
            {
                var results = GetCommand(method, internalTransaction)
                    .AddParameter("database_id", databaseId)
                    .AddParameter("type", GetObjectTypeString(getProcedures))
                    .AddParameter("not_status", notWithStatus)
                    .SetCustomFieldsForSelect("procedures")
                    .ExecuteForObjects<ObjectWithModulesObject>();

                // An empty result is returned as it is, without grouping.
                if (results.Count > 0)
                {
                    // Rows sharing an Id collapse into the first row of that group, in order of
                    // first appearance. For example, rows (Id 7, module 3), (7, 5) and (9, 3) give
                    // two objects: Id 7 with ModulesId "3,5" and Id 9 with "3".
                    results = results.GroupBy(x => x.Id).Select(x =>
                    {
                        var obj = x.First();
                        // ModulesId joins the ModuleId of every row in the group, in row order,
                        // separated by commas without spaces.
                        obj.ModulesId = String.Join(",", x.Select(y => y.ModuleId));
                        return obj;
                    }).ToList();
                }

                return results;
            }, transaction);
        }

        /// <summary>
        /// Unlike GetObjectsByModuleDoc and GetObjectsByModuleForMenu, this method also binds
        /// "not_status".
        /// </summary>
        public List<ObjectByModuleObject> GetObjectsByModule(int moduleId, bool? getProcedures, string notWithStatus = null,
            DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("module_id", moduleId)
                .AddParameter("type", GetObjectTypeString(getProcedures))
                .AddParameter("not_status", notWithStatus)
                .SetCustomFieldsForSelect("p")
                .ExecuteForObjects<ObjectByModuleObject>();
        }

        public List<int> GetObjectsIdsByModule(int moduleId, bool? getProcedures, string notWithStatus = null,
            DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("module_id", moduleId)
                .AddParameter("type", GetObjectTypeString(getProcedures))
                .AddParameter("not_status", notWithStatus)
                .ExecuteForValues<int>("procedure_id");
        }

        public List<ObjectDocObject> GetObjectsByModuleDoc(int moduleId, bool? getProcedures,
            DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("module_id", moduleId)
                .AddParameter("type", GetObjectTypeString(getProcedures))
                .SetCustomFieldsForSelect("p")
                .ExecuteForObjects<ObjectDocObject>();
        }

        public List<ObjectForMenuObject> GetObjectsByModuleForMenu(int moduleId, bool? getProcedures,
            DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("module_id", moduleId)
                .AddParameter("type", GetObjectTypeString(getProcedures))
                .ExecuteForObjects<ObjectForMenuObject>();
        }

        public List<ObjectWithModulesObject> GetObjectsByModuleWithModulesWithoutDescription(int moduleId,
            bool? getProcedures, string notWithStatus = null, DbTransaction transaction = null)
        {
            // Works the same way as the database variant above: the method is captured first, the
            // query runs transactionally, and rows are grouped by Id. It binds "module_id" instead
            // of "database_id" and passes "p" to SetCustomFieldsForSelect.
            var method = System.Reflection.MethodInfo.GetCurrentMethod();

            return RunTransactionally(internalTransaction =>
            {
                var results = GetCommand(method, internalTransaction)
                    .AddParameter("module_id", moduleId)
                    .AddParameter("type", GetObjectTypeString(getProcedures))
                    .AddParameter("not_status", notWithStatus)
                    .SetCustomFieldsForSelect("p")
                    .ExecuteForObjects<ObjectWithModulesObject>();

                if (results.Count > 0)
                {
                    results = results.GroupBy(x => x.Id).Select(x =>
                    {
                        var obj = x.First();
                        obj.ModulesId = String.Join(",", x.Select(y => y.ModuleId));
                        return obj;
                    }).ToList();
                }

                return results;
            }, transaction);
        }

        /// <summary>
        /// Binds all four lookup values and maps a single row to BaseDataObject.
        /// </summary>
        public BaseDataObject GetObjectsByName(int databaseId, string name, string schema, string subtype,
            DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("name", name)
                .AddParameter("schema", schema)
                .AddParameter("subtype", subtype)
                .ExecuteForObject<BaseDataObject>();
        }

        /// <summary>
        /// Binds only the procedure id and maps a single row to FeedbackWidgetDataObject.
        /// </summary>
        public FeedbackWidgetDataObject GetObjectsFeedbackWidgetData(int procedureId, DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("procedure_id", procedureId)
                .ExecuteForObject<FeedbackWidgetDataObject>();
        }

        public List<ObjectDeletedFromDatabaseObject> GetObjectsDeletedFromDatabase(int databaseId, string objectType,
            string filter, DbTransaction transaction = null)
        {
            // The same filter text goes unchanged into three custom parameters: FILTER, AND_FILTER
            // and OR_NOT_FILTER. The variant below rewrites its filter first.
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                  .AddParameter("database_id", databaseId)
                  .AddParameter("object_type", objectType)
                  .AddCustomParameter("FILTER", filter)
                  .AddCustomParameter("AND_FILTER", filter)
                  .AddCustomParameter("OR_NOT_FILTER", filter)
                  .ExecuteForObjects<ObjectDeletedFromDatabaseObject>();
        }

        public List<ObjectDeletedFromDatabaseObject> GetObjectsDeletedFromDatabaseWithoutFilter(int databaseId,
            string objectType, string filter, DbTransaction transaction = null)
        {
            // A null, empty or blank filter becomes an empty string. Any other filter gets "AND "
            // in front, so "status = 1" becomes "AND status = 1" before it is passed as FILTER.
            filter = string.IsNullOrWhiteSpace(filter) ? string.Empty : "AND " + filter;
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("object_type", objectType)
                .AddCustomParameter("FILTER", filter)
                .ExecuteForObjects<ObjectDeletedFromDatabaseObject>();
        }

        /// <summary>
        /// Binds the same values as GetObjectsWithoutModuleDoc below, but maps the rows to
        /// ObjectByModuleObject.
        /// </summary>
        public List<ObjectByModuleObject> GetObjectsWithoutModule(int databaseId, bool? getProcedures,
            DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("type", GetObjectTypeString(getProcedures))
                .SetCustomFieldsForSelect("p")
                .ExecuteForObjects<ObjectByModuleObject>();
        }

        public List<ObjectDocObject> GetObjectsWithoutModuleDoc(int databaseId, bool? getProcedures,
            DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("type", GetObjectTypeString(getProcedures))
                .SetCustomFieldsForSelect("p")
                .ExecuteForObjects<ObjectDocObject>();
        }

        /// <summary>
        /// Maps the nullable switch to the "type" value: null gives null, true gives "PROCEDURE"
        /// and false gives "FUNCTION".
        /// </summary>
        string GetObjectTypeString(bool? isProcedure)
        {
            if (!isProcedure.HasValue) return null;
            return isProcedure.Value ? "PROCEDURE" : "FUNCTION";
        }

        /// <summary>
        /// If the caller gives no record id, procedureRecordId is -1. ExecuteForBoolean reads the
        /// answer from the "procedure_exists" column.
        /// </summary>
        public bool CheckIfProcedureRecordAlreadyExists(int databaseId, string name, string schema, string objectType,
            int procedureRecordId = -1, DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("name", name)
                .AddParameter("schema", schema)
                .AddParameter("object_type", objectType)
                .AddParameter("procedure_id", procedureRecordId)
                .ExecuteForBoolean("procedure_exists");
        }

        /// <summary>
        /// Only the procedure id is bound, and no row limit is applied in this method. Every row
        /// returned is mapped to ModuleTitleWithDatabaseTitle.
        /// </summary>
        public List<ModuleTitleWithDatabaseTitle> GetObjectsTop5ModulesNamesWithDatabase(int procedureId, DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("procedure_id", procedureId)
                .ExecuteForObjects<ModuleTitleWithDatabaseTitle>();
        }
        #endregion
    }
}
