/*
 * Copies the schema, table, name, type and subtype text of a pipeline column, plus a database name
 * supplied by the caller, into a column synchronization record, then calls the base Initialize.
 */
using Brivitro.Model.Data.AzureSynapsePipelines;
using Brivitro.Model.Data.CustomFields;
using System.Collections.Generic;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ColumnSynchronizationForAzureSynapsePipelinesObject : ColumnSynchronizationObject
    {
        public ColumnSynchronizationForAzureSynapsePipelinesObject(SynapsePipelineColumn column,
            IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(column, databaseName);
        }

        /// <summary>
        /// Description, position, nullability, path and level are not assigned here.
        /// </summary>
        private void Initialize(SynapsePipelineColumn column, string databaseName)
        {
            DatabaseName = databaseName;
            TableSchema = column.TableSchema;
            TableName = column.TableName;
            Name = column.Name;
            Datatype = column.Datatype;
            Type = column.Type;
            base.Initialize();
        }
    }
}
