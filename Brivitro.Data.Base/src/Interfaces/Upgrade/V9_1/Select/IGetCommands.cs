using System.Data;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V9_1.Select
{
    /// <summary>
    /// Defines commands for reading data. (SELECT)
    /// </summary>
    public interface IGetCommands
    {
        /// <summary>
        /// Returns the rows whose descriptions are converted into plain text.
        /// </summary>
        DataTable GetTablesDescriptions(DbTransaction transaction = null);
        DataTable GetProceduresDescriptions(DbTransaction transaction = null);
    }
}
