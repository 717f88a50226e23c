/*
 * Declares batch synchronization of column items for one object identified by table name, schema,
 * object type and database id, returning an int.
 */
using System.Data.Common;
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Base.Commands.Parameters.Types;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Tables
{
    public interface IColumnsCommands
    {
        int SynchronizeColumns(ColumnForSynchronization[] items, string tableName, string schema, string objectType,
            int databaseId, bool isDbAdded, int updateId, DbTransaction transaction = null);
    }
}
