/*
 * Declares the V10_3 schema-definition steps; two members take the transaction as a required
 * argument, while the other two default it to null.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V10_3.Definition
{
    public interface IDefinitionCommands
    {
        void CreateErdPostItsTable(DbTransaction transaction = null);

        void CreateDataColumnsFlowsTable(DbTransaction internalTransaction);

        void AddErdShowNullableInModulesTable(DbTransaction transaction = null);

        void AddScriptColumnInDataProcesses(DbTransaction internalTransaction);
    }
}
