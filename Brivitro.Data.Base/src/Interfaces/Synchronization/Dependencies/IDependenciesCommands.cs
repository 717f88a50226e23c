/*
 * Declares batch synchronization of dependency items for a host and database name, returning a
 * list with one ValueWithDataArrayResult pairing an int with string data per entry.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Commands.Results;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Dependencies
{
    public interface IDependenciesCommands
    {
        List<ValueWithDataArrayResult<int, string>> SynchronizeDependencies(string host,
            string databaseName, bool canReadExternalDependencies,
            DependencyForSynchronization[] items, bool isDbAdded, DbTransaction transaction = null);
    }
}
