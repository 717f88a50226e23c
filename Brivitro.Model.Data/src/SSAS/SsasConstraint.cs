/*
 * Holds one table constraint's identity and column, with a primary-key flag derived once from the
 * constraint type at construction.
 */
using System;

namespace Brivitro.Model.Data.SSAS
{
    public class SsasConstraint
    {
        public string DatabaseName { get; set; }
        /// <summary>
        /// Set only in the constructor, so it keeps the value from the type passed there even if
        /// Type is later changed.
        /// </summary>
        public bool IsPK { get; private set; }
        public string TableName { get; set; }
        public string TableSchema { get; set; }

        public string Name { get; set; }
        public string Type { get; set; }
        public string ColumnName { get; set; }
        public string Description { get; set; }

        public bool Disabled { get; set; }
        public int? OrdinalPosition { get; set; }

        /// <summary>
        /// Every constraint starts enabled with OrdinalPosition 1. Description is left null until
        /// set.
        /// </summary>
        public SsasConstraint(string name, string tableName, string tableSchema, string dbname, string columnName, string type)
        {
            this.Name = name;
            this.DatabaseName = dbname;
            this.TableSchema = tableSchema;
            this.TableName = tableName;
            this.ColumnName = columnName;
            this.Type = type;
            // Exact, case-sensitive match: "P" gives true, while "p", "PK" or null give false.
            this.IsPK = type == "P";
            this.Disabled = false;
            this.OrdinalPosition = 1;
        }
    }
}
