/*
 * Declares the 10.1 schema steps: data process and data flow tables, a params column on databases,
 * and missing constraints and indices.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V10_1.Definition
{
    public interface IDefinitionCommands
    {
        void CreateTableDataProcesses(DbTransaction transaction = null);
        void CreateTableDataFlows(DbTransaction transaction = null);
        void AddParamsInDatabasesTable(DbTransaction transaction = null);
        void AddMissingConstraintsAndIndices(DbTransaction transaction = null);
    }
}
