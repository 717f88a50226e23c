/*
 * Declares four schema steps. The first two let the transaction be omitted, while the last two
 * require the caller to pass one explicitly.
 */
using Brivitro.Data.Base.Commands.Parameters;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V7_2.Definition
{
    public interface IDefinitionCommands
    {
        void CreateSchemaUpdatesTable(DbTransaction transaction = null);
        void AddUpdateIdColumns(DbTransaction transaction = null);
        void AddCustomFieldsValuesTableForeignKey(DbTransaction transaction);
        void ModifyColumnsIndex(DbTransaction transaction);
    }
}
