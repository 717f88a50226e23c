/*
 * Holds one constraint on a MongoDB collection column, set through the constructor. Type defaults
 * to "P" and the constraint is enabled unless disabled is passed.
 */
using System;

namespace Brivitro.Model.Data.MongoDB
{
    public class MongoDBConstraint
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
        /// <summary>
        /// Nullable, although the constructor always assigns it from a non-null int.
        /// </summary>
        public int? OrdinalPosition { get; set; }

        public MongoDBConstraint(string name, string databaseName, string tableSchema, string tableName, string columnName, int ordinalPosition, string type = "P", bool disabled = false)
        {
            this.Name = name;
            this.DatabaseName= databaseName;
            this.TableSchema = tableSchema;
            this.TableName = tableName;
            this.ColumnName = columnName;
            this.Type = type;
            this.Disabled = disabled;
            this.OrdinalPosition = ordinalPosition;
        }
    }
}
