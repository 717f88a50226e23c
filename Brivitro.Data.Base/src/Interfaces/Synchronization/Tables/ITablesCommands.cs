/*
 * Declares synchronization of a single table item into a database; unlike the procedure command,
 * isProjectFile has no default and must be passed.
 */
using System.Data.Common;
using Brivitro.Data.Base.Commands.Parameters.Types;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Tables
{
    public interface ITablesCommands
    {
        int SynchronizeTable(int databaseId, TableForSynchronization item, bool isDbAdded, bool isProjectFile,
            DbTransaction transaction = null);
    }
}
