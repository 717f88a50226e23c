/*
 * Holds one foreign-key relationship between two tables, naming the database, schema, table and
 * column on both the referencing side and the referenced side.
 */
namespace Brivitro.Model.Data.SSAS
{
    public class SsasRelation
    {
        public SsasRelation(string fkTableDatabaseName, string fkTable, string fkTableSchema, string fkColumn, string refTableDatabaseName, string pkTable, string refTableSchema, string refColumn)
        {
            this.RefTableName = pkTable;
            // The name joins only table and column names. For example, Orders, CustomerId,
            // Customers and Id give "Orders.CustomerId_Customers.Id". Schema and database are left
            // out, so two relations that differ only there get the same Name.
            this.Name = fkTable + "." + fkColumn + "_" + pkTable + "." + refColumn;
            this.FkTableDatabaseName = fkTableDatabaseName;
            this.FkTableName = fkTable;
            this.FkTableSchema = fkTableSchema;
            this.FkColumn = fkColumn;
            this.RefTableDatabaseName = refTableDatabaseName;
            this.RefTableName = pkTable;
            this.RefTableSchema = refTableSchema;
            this.RefColumn = refColumn;
        }

        public string Name { get; set; }

        public string FkTableDatabaseName { get; set; }
        public string FkTableName { get; set; }
        public string FkTableSchema { get; set; }
        public string FkColumn { get; set; }

        public string RefTableDatabaseName { get; set; }
        public string RefTableName { get; set; }
        public string RefTableSchema { get; set; }
        public string RefColumn { get; set; }
    }
}
