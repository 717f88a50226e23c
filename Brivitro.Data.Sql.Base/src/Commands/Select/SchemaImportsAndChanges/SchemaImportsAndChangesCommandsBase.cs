/*
 * Reads schema import records and their changes through SQL commands of the
 * "Select.SchemaImportsAndChanges" group given to the base class. Each method passes its own
 * MethodBase and an optional transaction to GetCommand, attaches named filter parameters, and maps
 * the returned rows into a list of model objects. CheckIfEnabled is the exception: it reads one
 * scalar and turns it into a flag.
 */
using Brivitro.Data.Base.Interfaces.Select.SchemaImportsAndChanges;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.SchemaImportsAndChanges;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Commands.Select.SchemaImportsAndChanges
{
    public class SchemaImportsAndChangesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ISchemaImportsAndChangesCommands
        where ConnectionType : DbConnection, new()
    {
        public SchemaImportsAndChangesCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Select.SchemaImportsAndChanges")
        {
        }

        /// <summary>
        /// GetCurrentMethod yields this method itself, and that is what GetCommand receives; moving
        /// the chain into a shared helper would hand GetCommand the helper instead.
        /// </summary>
        public List<SchemaImportsAndChangesImportObject> GetDocumentationImports(int? documentationId, DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("documentation_id", documentationId)
                .ExecuteForObjects<SchemaImportsAndChangesImportObject>();
        }

        public List<SchemaImportsAndChangesImportObject> GetModuleImports(int? documentationId, int? moduleId, DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("documentation_id", documentationId)
                .AddParameter("module_id", moduleId)
                .ExecuteForObjects<SchemaImportsAndChangesImportObject>();
        }

        /// <summary>
        /// Seven filters are attached, with importsId passed as a string rather than an int. Rows
        /// map to SchemaImportsAndChangesObject, not to the import object type the other list
        /// methods return.
        /// </summary>
        public List<SchemaImportsAndChangesObject> GetImportChanges(int? documentationId, int? moduleId,
            string objectType, int? objectId, string objectSchema, string objectName, string importsId, DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("documentation_id", documentationId)
                .AddParameter("object_type", objectType)
                .AddParameter("module_id", moduleId)
                .AddParameter("object_id", objectId)
                .AddParameter("object_schema", objectSchema)
                .AddParameter("object_name", objectName)
                .AddParameter("imports_id", importsId)
                .ExecuteForObjects<SchemaImportsAndChangesObject>();
        }

        public bool CheckIfEnabled(DbTransaction transaction = null)
        {
            // The as int? cast succeeds only for a boxed int. A null, a DBNull, or a 10 of another
            // numeric type such as long becomes null and compares unequal, so only an int value of
            // 10 returns true.
            return GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .ExecuteScalarManaged() as int? == 10;
        }

        /// <summary>
        /// Same shape as GetModuleImports, but the filter is the object's type, id, schema and name
        /// instead of a module.
        /// </summary>
        public List<SchemaImportsAndChangesImportObject> GetObjectImports(
            int? documentationId, string objectType, int? objectId, string objectSchema, string objectName, DbTransaction transaction = null)
        {
            return GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("documentation_id", documentationId)
                .AddParameter("object_type", objectType)
                .AddParameter("object_id", objectId)
                .AddParameter("object_schema", objectSchema)
                .AddParameter("object_name", objectName)
                .ExecuteForObjects<SchemaImportsAndChangesImportObject>();
        }
    }
}
