/*
 * Declares the V7_0 schema steps: adding source and subtype columns; a sort column and an altered
 * ordinal position in the columns table; type columns for triggers and custom fields; a language
 * column for procedures; and default constraints for primary key and status columns. Each takes an
 * optional transaction.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V7_0.Definition
{
    public interface IDefinitionCommands
    {
        void AddSourceColumns(DbTransaction transaction = null);

        void AddSortColumnInColumnsTable(DbTransaction transaction = null);

        void AlterOrdinalPositionColumnInColumnsTable(DbTransaction transaction = null);

        void AddSubtypeColumns(DbTransaction transaction = null);

        void AddTypeColumnInTriggersTable(DbTransaction transaction = null);

        void AddLanguageColumnInProceduresTable(DbTransaction transaction = null);

        void AddPrimaryKeyColumnDefaultConstraint(DbTransaction transaction = null);

        void AddStatusColumnDefaultConstraint(DbTransaction transaction = null);

        void AddTypeColumnInCustomFieldsTable(DbTransaction transaction = null);
    }
}
