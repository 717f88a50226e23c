using Brivitro.Model.Data.SchemaImportsAndChanges;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.SchemaImportsAndChanges
{
    /// <summary>
    /// Reads schema import history and the changes recorded per import. The transaction parameters
    /// default to default, which for the reference type DbTransaction is null, the same as in the
    /// other query interfaces. documentationId, moduleId and objectId are nullable, so null may be
    /// passed. importsId is a string, not an int like the other ids.
    /// </summary>
    public interface ISchemaImportsAndChangesCommands
    {
        /// <summary>
        /// Checks if local schema changes are enabled
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        bool CheckIfEnabled(DbTransaction transaction = default);
        /// <summary>
        /// Get all imports for documentation
        /// </summary>
        /// <param name="documentationId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<SchemaImportsAndChangesImportObject> GetDocumentationImports(int? documentationId, DbTransaction transaction = default);
        /// <summary>
        /// Get all changes by import Id
        /// </summary>
        /// <param name="documentationId"></param>
        /// <param name="moduleId"></param>
        /// <param name="objectType"></param>
        /// <param name="objectId"></param>
        /// <param name="objectSchema"></param>
        /// <param name="objectName"></param>
        /// <param name="importsId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<SchemaImportsAndChangesObject> GetImportChanges(int? documentationId, int? moduleId, string objectType, int? objectId, string objectSchema, string objectName, string importsId, DbTransaction transaction = default);
        /// <summary>
        /// Gets imports for module
        /// </summary>
        /// <param name="documentationId"></param>
        /// <param name="moduleId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<SchemaImportsAndChangesImportObject> GetModuleImports(int? documentationId, int? moduleId, DbTransaction transaction = default);
        /// <summary>
        /// Gets imports for object
        /// </summary>
        /// <param name="documentationId"></param>
        /// <param name="objectType"></param>
        /// <param name="objectId"></param>
        /// <param name="objectSchema"></param>
        /// <param name="objectName"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<SchemaImportsAndChangesImportObject> GetObjectImports(int? documentationId, string objectType, int? objectId, string objectSchema, string objectName, DbTransaction transaction = default);
    }
}
