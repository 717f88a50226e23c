using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V9_1.Manipulation
{
    /// <summary>
    /// Defines commands for changing and reading data. (INSERT, UPDATE, DELETE, etc.)
    /// </summary>
    public interface IUpdateCommands
    {
        /// <summary>
        /// Version bookkeeping and plain-description writes for 9.1.
        /// </summary>
        void AddVersionWithReleaseRow(DbTransaction transaction);
        void SetVersionWithReleaseAsStable(DbTransaction transaction);
        /// <summary>
        /// Writes one table's plain description, taken from the rows of GetTablesDescriptions.
        /// </summary>
        void UpdateTableDescriptionPlain(int tableId, string descriptionPlain, DbTransaction transaction = null);
        void UpdateProcedureDescriptionPlain(int procedureId, string descriptionPlain, DbTransaction transaction = null);
    }
}
