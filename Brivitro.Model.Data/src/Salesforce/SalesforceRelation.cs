/*
 * Holds one link between a referencing table and column and a referenced table and column, each
 * with its database and schema, plus a relation name.
 */
namespace Brivitro.Model.Data.Salesforce
{
    public class SalesforceRelation
    {
        public SalesforceRelation(string fkTableDatabaseName, string fkTable, string fkTableSchema, string fkColumn, string refTableDatabaseName, string pkTable, string refTableSchema, string refColumn, string relationName)
        {
            this.RefTableName = pkTable;
            // A null relationName builds a name from table and column only. For example, Contact,
            // AccountId, Account and Id give Contact.AccountId_Account.Id, while an empty string
            // is kept as is.
            Name = relationName ?? (fkTable + "." + fkColumn + "_" + pkTable + "." + refColumn);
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
