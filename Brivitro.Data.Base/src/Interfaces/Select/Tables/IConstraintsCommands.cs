using Brivitro.Model.Data.Tables.Constraints;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.Tables
{
    /// <summary>
    /// Reads unique constraints of one table, either alone or with their columns. Both methods take
    /// the same optional notWithStatus and transaction, each defaulting to null.
    /// </summary>
    public interface IConstraintsCommands
    {
        /// <summary>
        /// Gets unique constraints for single table
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="notWithStatus"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<UniqueConstraintObject> GetUniqueConstraints(int tableId, string notWithStatus = null, DbTransaction transaction = null);

        /// <summary>
        /// Gets unique constraints for single table with columns
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="notWithStatus"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<UniqueConstraintWithColumnObject> GetUniqueConstraintsWithColumns(int tableId, string notWithStatus = null, DbTransaction transaction = null);
    }
}
