/*
 * Builds a synchronization relation from a DDL script relation, copying both sides and deriving a
 * name when the script gives none.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.DdlScript;
using System.Collections.Generic;

namespace Brivitro.Model.Data.Tables.Relations
{
    public class RelationSynchronizationObjectForDdlScript : RelationSynchronizationObject
    {
        public RelationSynchronizationObjectForDdlScript(DdlScriptRelation data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(data);
        }

        /// <summary>
        /// Schemas are copied as given, without the empty-string step that the reader path applies.
        /// </summary>
        public void Initialize(DdlScriptRelation data)
        {
            FkTableDatabaseName = data.FkTableDatabaseName;
            FkTableName = data.FkTableName;
            FkColumn = data.FkColumn;
            FkTableSchema = data.FkTableSchema;

            RefTableDatabaseName = data.RefTableDatabaseName;
            RefTableName = data.RefTableName;
            RefColumn = data.RefColumn;
            RefTableSchema = data.RefTableSchema;

            // Without a name, one is built from both sides: orders.customer_id referencing
            // customers.id gives "orders.customer_id_customers.id".
            Name = data.Name ?? (data.FkTableName + "." + data.FkColumn + "_" + data.RefTableName + "." + data.RefColumn);
            FkColumn = data.FkColumn;
            RefColumn = data.RefColumn;
            OrdinalPosition = 1;

            base.Initialize();
        }
    }
}
