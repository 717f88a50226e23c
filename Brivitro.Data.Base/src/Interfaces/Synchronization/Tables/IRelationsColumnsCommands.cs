/*
 * Declares batch synchronization of relation column items against a database host, returning a
 * list of ValueWithDataArrayResult entries that pair an int with IdSource data.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Base.Commands.Parameters.Types;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Tables
{
    public interface IRelationsColumnsCommands
    {
        List<ValueWithDataArrayResult<int, IdSource>> SynchronizeRelationColumns(string databaseHost,
            RelationColumnForSynchronization[] items, bool isDbAdded, DbTransaction transaction = null);
    }
}
