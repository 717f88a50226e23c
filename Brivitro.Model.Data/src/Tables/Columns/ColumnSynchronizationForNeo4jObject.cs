/*
 * Copies a Neo4j column's table, schema, name, type, position, value range, requirement flag and
 * subtype into a column synchronization record. The database name comes from the caller and is set
 * in the constructor, and the base Initialize runs last.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Neo4j;
using System.Collections.Generic;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ColumnSynchronizationForNeo4jObject : ColumnSynchronizationObject
    {
        public ColumnSynchronizationForNeo4jObject(Neo4jColumn data, string dbname, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            // DatabaseName is set here rather than in Initialize, so calling Initialize on its own
            // leaves it unchanged.
            DatabaseName = dbname;
            Initialize(data);
        }
        public void Initialize(Neo4jColumn column)
        {
            TableName = column.TableName;
            TableSchema = column.TableSchema;
            Name = column.Name;
            Datatype = column.DataType;
            Position = column.Position;
            // DataLength is assigned only when the value range has text.
            if (!string.IsNullOrEmpty(column.ValueRange))
            {
                DataLength = column.ValueRange;
            }
            // Nullability is the inverse of the requirement flag, e.g. Required true gives
            // Nullable false.
            Nullable = !column.Required;
            Type = column.Type;
            base.Initialize();
        }
    }
}
