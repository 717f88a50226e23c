/*
 * Holds one column's metadata as plain settable properties. `Type` and `DataType` both start as
 * the given type, and `Required` comes from `mandatory`. The constructor leaves `DatabaseName`,
 * `ValueRange` and `Types` null until assigned, and `Description` and `Title` default to empty
 * strings.
 */
namespace Brivitro.Model.Data.Neo4j
{
    using System.Collections.Generic;

    public class Neo4jColumn
    {
        public Neo4jColumn(string name, string type, bool mandatory, string tableName, string tableSchema, int position)
        {
            Name = name;
            Required = mandatory;
            Type = type;
            DataType = type;
            TableName = tableName;
            TableSchema = tableSchema;
            Position = position;
        }

        public string Name { get; set; }
        public string DatabaseName { get; set; }
        public string TableName { get; set; }
        public string DataType { get; set; }
        public string Description { get; set; } = string.Empty;
        public bool Required { get; set; }
        public string ValueRange { get; set; }
        public string Type { get; set; }
        public int Position { get; set; }
        public string TableSchema { get; set; }
        public string Title { get; set; } = string.Empty;
        public List<string> Types { get; set; }
    }
}
