/*
 * Models a key constraint on a DynamoDB table and turns a DynamoDB key schema element into a
 * display label for its key type. The constructor fills every stored field in one call, with the
 * type code defaulting to "P" and the constraint defaulting to not disabled.
 */
using Amazon.DynamoDBv2;
using Amazon.DynamoDBv2.Model;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.DynamoDB
{
    public class DynamoDBConstraint
    {
        public string DatabaseName { get; set; }
        public bool IsPK { get; private set; }
        public string TableName { get; set; }
        public string TableSchema { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string ColumnName { get; set; }
        public string Description { get; set; }
        public bool Disabled { get; set; }
        public int? OrdinalPosition { get; set; }
        public DynamoDBConstraint(string constraintName, string databaseName, string tableName, string columnName, int ordinalPosition, string type = "P", bool disabled = false)
        {
            Name = constraintName;
            DatabaseName = databaseName;
            // DynamoDB tables have no schema level, so the schema name is always set empty here.
            TableSchema = string.Empty;
            TableName = tableName;
            ColumnName = columnName;
            Type = type;
            Disabled = disabled;
            OrdinalPosition = ordinalPosition;
        }
        /// <summary>
        /// Returns the partition-key label for HASH, the sort-key label for RANGE and an empty
        /// string for any other key type; the element must not be null.
        /// </summary>
        public static string GetKeyType(KeySchemaElement keySchemaElement)
        {
            if (keySchemaElement.KeyType == KeyType.HASH)
            {
                return "Parition Key";
            }
            else if (keySchemaElement.KeyType == KeyType.RANGE)
            {
                return "Sort Key";
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
