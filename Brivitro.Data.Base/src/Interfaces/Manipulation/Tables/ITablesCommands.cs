/*
 * Declares the write operations for tables: updating a table with custom fields, bulk field
 * updates, deletion, manual insertion and update, moving tables to another database and applying
 * manual imports. Every member takes an optional DbTransaction defaulting to null. In the Server
 * and CE update pairs only the Server form takes a FeedbackWidgetDataObject, and unlike the
 * procedure updates, modules are passed as ObjectIdName objects and a location string is included.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Model.Data.FeedbackWidgetData;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Tables
{
    public interface ITablesCommands
    {
        void UpdateTableWithCustomFieldsServer(Table table, FeedbackWidgetDataObject feedbackData, DbTransaction transaction = null);

        void UpdateTableWithCustomFieldsCE(Table table, DbTransaction transaction = null);

        /// <summary>
        /// modules is an ObjectIdName array here, while the procedure counterpart takes plain int
        /// ids.
        /// </summary>
        void UpdateTableServer(int tableId, string objectType, string title, string location, string description, string descriptionSearch, ObjectIdName[] modules, Dictionary<string, BaseWithCustomFields.CustomFieldWithValue> customFields, FeedbackWidgetDataObject feedbackData, DbTransaction transaction = null);

        void UpdateTableCE(int tableId, string objectType, string title, string location, string description, string descriptionSearch, ObjectIdName[] modules, Dictionary<string, BaseWithCustomFields.CustomFieldWithValue> customFields, DbTransaction transaction = null);

        /// <summary>
        /// One value and field name for many ids; the next method takes one id with a dictionary of
        /// field names to values.
        /// </summary>
        void BulkCopyTableUpdate(List<int> ids, string value, string fieldName, DbTransaction transaction = null);

        void BulkCopyTableUpdateSingleTableUpdate(int id, Dictionary<string, object> keyValuePairs, DbTransaction transaction = null);

        void DeleteTables(List<int> ids, string objectType, DbTransaction transaction = null);

        void DeleteTablesCE(List<int> ids, string objectType, DbTransaction transaction = null);

        int? InsertManualTable(ManualTable table, bool isProjectFile, DbTransaction transaction = null);

        /// <summary>
        /// updateDefinition and updateLocation are separate flags beside the definition and
        /// location strings they belong to.
        /// </summary>
        void UpdateManualTable(int tableId, string schema, string name, string title, string location, string type, string definition, bool updateDefinition, bool updateLocation, string source, DbTransaction transaction = null);

        void UpdateTablesDatabase(List<int> tablesIds, int targetDatabaseId, DbTransaction transaction = null);

        /// <summary>
        /// useSuffix follows the optional transaction, so setting it positionally requires passing
        /// a transaction or null first.
        /// </summary>
        void UpdateTableFromManualImport(Table item, DbTransaction transaction = null, bool useSuffix = false);

        /// <summary>
        /// The optional additionalAction receives each Table together with the transaction.
        /// </summary>
        void UpdateTablesFromManualImport(Table[] item, DbTransaction transaction = null, System.Action<Table, DbTransaction> additionalAction = null);
    }
}
