/*
 * Copies a DynamoDBColumn's location, name, position, type, description, value range, path and
 * level into a column synchronization record. The column subtype is turned into text with
 * TypeToString, and the base Initialize runs last.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.DynamoDB;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ColumnSynchronizationForDynamoDBObject : ColumnSynchronizationObject
    {
        public ColumnSynchronizationForDynamoDBObject(DynamoDBColumn column, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;

            Initialize(column);
        }
        public void Initialize(DynamoDBColumn column)
        {
            DatabaseName = column.DatabaseName;
            TableName = column.TableName;
            TableSchema = column.Schema;
            Name = column.Name;
            Position = column.Position;
            Datatype = column.DataType;
            Description = column.Description;
            // DataLength is assigned only when the value range has text; otherwise it keeps its
            // existing value.
            if (!string.IsNullOrEmpty(column.ValueRange))
            {
                DataLength = column.ValueRange;
            }
            Nullable = !column.Required;
            Path = column.Path;
            Level = column.Level;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, column.Type);
            // This later assignment decides the final value: Nullable ends as column.Nullable,
            // replacing the value derived from Required above.
            Nullable = column.Nullable;
            base.Initialize();
        }
    }
}
