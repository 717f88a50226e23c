/*
 * Declares batch synchronization of unique constraint items for one table, identified by name,
 * schema and database id, returning an int, with an optional transaction.
 */
using System.Data.Common;
using Brivitro.Data.Base.Commands.Parameters.Types;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Tables
{
    public interface IConstraintsCommands
    {
        int SynchronizeUniqueConstraints(UniqueConstraintForSynchronization[] items, string tableName, string schema,
            int databaseId, bool isDbAdded, int updateId, DbTransaction transaction = null);
    }
}
