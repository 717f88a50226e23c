/*
 * Declares seven schema steps for this upgrade. Each has an optional transaction that defaults to
 * null, so every step can run alone or inside one shared transaction.
 */
using Brivitro.Data.Base.Commands.Parameters;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V8_1.Definition
{
    /// <summary>
    /// Defines commands for changing documenter table structure, etc. (ALTER TABLE, etc.)
    /// </summary>
    public interface IDefinitionCommands
    {
        void AddColumnsForHierarchyInColumnsTable(DbTransaction transaction = null);
        void AddItemTypeInColumnsTable(DbTransaction transaction = null);
        void AddLocationInTablesTable(DbTransaction transaction = null);
        void CreateCustomFieldClassesTable(DbTransaction transaction = null);
        void AddCustomFieldClassIdColumnInCustomFieldsTable(DbTransaction transaction = null);
        /// <summary>
        /// Kept as a separate call from the add step above, so a caller can run other steps between
        /// adding this column and altering it.
        /// </summary>
        void AlterCustomFieldClassIdColumnInCustomFieldsTable(DbTransaction transaction = null);
        void AddCustomFieldClassColumnsInClassificatorsTable(DbTransaction transaction = null);
    }
}
