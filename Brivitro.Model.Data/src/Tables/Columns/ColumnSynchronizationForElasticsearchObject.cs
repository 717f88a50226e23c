/*
 * Copies an Elasticsearch field's name, index table, type, position, path, level and computed
 * details into a column synchronization record, then calls the base Initialize.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Columns.Tools;
using System.Collections.Generic;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ColumnSynchronizationForElasticsearchObject : ColumnSynchronizationObject
    {
        public ColumnSynchronizationForElasticsearchObject(ElasticsearchColumnData data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(data);
        }
        public void Initialize(ElasticsearchColumnData column)
        {
            Name = column.Name;
            TableName = column.Table;
            TableSchema = "";

            // DatabaseName is set to null while TableSchema is set to an empty string, so code
            // that reads these two must handle both forms.
            DatabaseName = null;
            Datatype = column.Type;
            Type = column.ColumnType;
            Position = column.Position;
            Path = column.Path;
            Level = column.Level;
            // Computed fields carry their formula text through unchanged.
            IsComputed = column.Computed;
            ComputedFormula = column.ComputedFormula;
            base.Initialize();
        }
    }
}
