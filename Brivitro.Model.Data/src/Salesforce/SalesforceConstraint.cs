/*
 * Gives Salesforce its own constraint type while passing all six constructor arguments unchanged
 * to SsasConstraint.
 */
using Brivitro.Model.Data.SSAS;

namespace Brivitro.Model.Data.Salesforce
{
    public class SalesforceConstraint : SsasConstraint
    {
        public SalesforceConstraint(string name, string tableName, string tableSchema, string dbname, string columnName, string type) : base(name, tableName, tableSchema, dbname, columnName, type)
        { }
    }
}
