/*
 * Declares batch synchronization of trigger items for one table, identified by name, schema and
 * database id, returning an int.
 */
using System.Data.Common;
using Brivitro.Data.Base.Commands.Parameters.Types;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Tables
{
    public interface ITriggersCommands
    {
        int SynchronizeTriggers(TriggerForSynchronization[] items, string tableName, string schema, int databaseId,
            bool isDbAdded, int updateId, DbTransaction transaction = null);
    }
}
