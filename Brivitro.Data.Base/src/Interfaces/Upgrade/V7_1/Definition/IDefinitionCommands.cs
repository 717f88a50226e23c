/*
 * Declares six schema-change steps for one upgrade. Each takes a DbTransaction that defaults to
 * null, so a caller can run a step on its own or enlist it in a shared transaction. The interface
 * fixes no order among the steps.
 */
using Brivitro.Data.Base.Commands.Parameters;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V7_1.Definition
{
    public interface IDefinitionCommands
    {
        void AddSourceColumns(DbTransaction transaction = null);
        void CreateIndexes(DbTransaction transaction = null);
        void AddTypeColumnInCustomFieldsTable(DbTransaction transaction = null);
        void AddDefinitionColumnInCustomFieldsTable(DbTransaction transaction = null);
        void AddTemporarySynchronizationStatusColumns(DbTransaction transaction = null);
        void CreateCustomFieldsValuesTableWithIndexes(DbTransaction transaction = null);
    }
}
