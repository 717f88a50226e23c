/*
 * Declares batch synchronization of parameter items for one procedure, identified by name, schema
 * and database id, returning an int.
 */
using System.Data.Common;
using Brivitro.Data.Base.Commands.Parameters.Types;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Procedures
{
    public interface IParametersCommands
    {
        int SynchronizeParameters(ParameterForSynchronization[] items, string procedureName, string schema,
            int databaseId, bool isDbAdded, int updateId, DbTransaction transaction = null);
    }
}
