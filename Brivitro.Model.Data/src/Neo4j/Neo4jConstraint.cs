/*
 * Holds one constraint on a table column. `IsPK` is true only when `type` is exactly "P". It is
 * computed once in the constructor and has a private setter, so later changes to `Type` do not
 * update it. New instances start enabled with `OrdinalPosition` 1.
 */
namespace Brivitro.Model.Data.Neo4j
{
    public class Neo4jConstraint
    {
        public Neo4jConstraint(string name, string tableName, string tableSchema, string dbname, string columnName, string type)
        {
            Name = name;
            DatabaseName = dbname;
            TableSchema = tableSchema;
            TableName = tableName;
            ColumnName = columnName;
            Type = type;
            IsPK = type == "P";
            Disabled = false;
            OrdinalPosition = 1;
        }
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
    }
}
