/*
 * Declares three relation-synchronization entry points: by table items and relation items
 * together, by relation items alone, or by table items alone. The relation-based forms also take a
 * database host and an update id and return IdSource data per value, while the table-only form
 * returns int data.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Commands.Results;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Tables
{
    public interface IRelationsCommands
    {
        List<ValueWithDataArrayResult<int, IdSource>> SynchronizeRelationsByTablesAndByRelations(ObjectNameSchemaId[] tableItems, string databaseHost, RelationForSynchronization[] relationItems, bool isDbAdded, int updateId, DbTransaction transaction = null);
        List<ValueWithDataArrayResult<int, IdSource>> SynchronizeRelationsByRelations(string databaseHost, RelationForSynchronization[] items, bool isDbAdded, int updateId, DbTransaction transaction = null);
        List<ValueWithDataArrayResult<int, int>> SynchronizeRelationsByTables(ObjectNameSchemaId[] items, bool isDbAdded, DbTransaction transaction = null);
    }
}
