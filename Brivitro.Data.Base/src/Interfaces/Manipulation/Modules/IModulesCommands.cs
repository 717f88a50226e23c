/*
 * Declares write operations for modules. These cover inserting and updating modules with ERD
 * display settings and custom fields, bulk field updates, ordinal positions and deletion. They
 * also cover inserting and deleting module tables, procedures and other objects, and moving
 * modules to another database. Each member takes an optional DbTransaction that defaults to null.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Commands.Results;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Modules
{
    public interface IModulesCommands
    {
        /// <summary>
        /// useSuffix comes after the transaction, so passing it positionally also requires a
        /// transaction argument.
        /// </summary>
        int? InsertModule(int databaseId, string title, string description, string descriptionSearch, string erdLinkStyle, bool erdShowTypes, string displayDocumentationNameMode, bool erdShowNullable, DbTransaction transaction = null, bool useSuffix = false);
        void BulkCopyModulesUpdate(List<int> ids, string value, string fieldName, DbTransaction transaction = null);
        void BulkCopyModulesUpdateSingleModule(int id, Dictionary<string, object> keyValuePairs, DbTransaction transaction = null);
        /// <summary>
        /// Custom fields are passed as a dictionary keyed by string, and erdShowNullable comes
        /// after that dictionary rather than next to erdShowTypes.
        /// </summary>
        void UpdateModule(int moduleId, string title, string description, string descriptionSearch, string erdLinkStyle, bool erdShowTypes,
            string displayDocumentationNameMode, Dictionary<string, BaseWithCustomFields.CustomFieldWithValue> customFields, bool erdShowNullable, DbTransaction transaction = null, bool useSuffix = false);

        void UpdateModuleWithCustomFields(Commands.Parameters.Types.Module module, DbTransaction transaction = null, bool useSuffix = false);
        void UpdateModuleOrdinalPosition(int moduleId, int? ordinalPosition, DbTransaction transaction = null);
        void DeleteModules(List<int> ids, DbTransaction transaction = null);
        void DeleteModulesCE(List<int> ids, DbTransaction transaction = null);
        void InsertModuleTable(int moduleId, int objectId, DbTransaction transaction = null);
        void InsertModuleProcedure(int moduleId, int objectId, DbTransaction transaction = null);

        /// <summary>
        /// Both object methods take an array of ObjectIdTypeForModule and return a list of
        /// ValueWithDataArrayResult&lt;int, int&gt;. Only the insert takes isProjectFile.
        /// </summary>
        List<ValueWithDataArrayResult<int, int>> InsertModuleObjects(ObjectIdTypeForModule[] items, bool isProjectFile, 
            DbTransaction transaction = null);

        List<ValueWithDataArrayResult<int, int>> DeleteModuleObjects(ObjectIdTypeForModule[] items, DbTransaction transaction = null);
        void UpdateModulesDatabase(List<int> modulesIds, int targetDatabaseId, DbTransaction transaction = null);

        void RemoveDatabaseModulesOrdinalPosition(int databaseId, DbTransaction transaction = null);
    }
}
