/*
 * Declares synchronization of a single procedure item into a database, with isProjectFile
 * defaulting to false and the transaction to null.
 */
using System.Data.Common;
using Brivitro.Data.Base.Commands.Parameters.Types;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Procedures
{
    public interface IProceduresCommands
    {
        int SynchronizeProcedure(int databaseId, ProcedureForSynchronization item, bool isDbAdded,
            bool isProjectFile = false, DbTransaction transaction = null);
    }
}
