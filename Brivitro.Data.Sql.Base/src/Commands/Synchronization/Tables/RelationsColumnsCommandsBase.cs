/*
 * Synchronizes stored relation-column records (the primary-key column and foreign-key column pairs
 * of each relation) from a batch of incoming items. SynchronizeRelationColumns drives the flow. It
 * first resolves table ids for every item, either within the item's own database or across
 * databases found by name on the host. Unless the database was just added, it then updates the
 * synchronization status of each table pair, inserts or updates each column pair, and finally runs
 * the mark-as-deleted command for the same pairs. All steps run through RunTransactionally with
 * one shared transaction. Each command is obtained by passing the calling method's MethodBase to
 * GetCommand.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Base.Interfaces.Synchronization.Tables;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Tables
{
    /// <summary>
    /// Relation-column synchronization commands over any DbConnection type that has a parameterless
    /// constructor; table, relation and column lookups come from IdCommands.
    /// </summary>
    public class RelationsColumnsCommandsBase<ConnectionType> : IdCommands<ConnectionType>, IRelationsColumnsCommands
        where ConnectionType : DbConnection, new()
    {
        public RelationsColumnsCommandsBase(ConfigurationDataBase configurationData, string connectionString) :
            base(configurationData, "Synchronization.Tables.Relations.Columns")
        {
        }

        /// <summary>
        /// Returns the per-item results of the insert/update step for the merged, id-resolved
        /// items. Null or empty input returns an empty list at once, without starting any
        /// transaction. The isDbAdded flag skips the status and delete steps and inserts column
        /// pairs without checking for existing rows.
        /// </summary>
        public List<ValueWithDataArrayResult<int, IdSource>> SynchronizeRelationColumns(string databaseHost,
            RelationColumnForSynchronization[] items, bool isDbAdded, DbTransaction transaction = null)
        {
            if (items == null || items.Length == 0)
            {
                return new List<ValueWithDataArrayResult<int, IdSource>>();
            }

            return RunTransactionally(
                // should be executed with single transaction not to lose auto increment transaction closing
                (internalTransacton) =>
                {
                    // The flag splits the batch into two paths. Items whose relation lies inside
                    // the current database get their ids resolved by name in place. The other
                    // items are expanded per matching table found by database name.
                    var existingDatabaseRelation = items
                        .Where(x => x.IsInDatabaseRelation)
                        .ToArray();

                    var notExistInDatabaseRelation = items
                        .Where(x => !x.IsInDatabaseRelation)
                        .ToArray();

                    if (existingDatabaseRelation.Length > 0)
                    {
                        // SetRelationColumnsTablesIds changes each item in place, setting
                        // PkTableId, FkTableId and the IsPk/IsFkFromCurrentDatabase flags, so
                        // existingDatabaseRelation already holds the resolved values afterwards.
                        RunTransactionally(
                            // should be executed with single transaction not to lose auto increment transaction closing
                            internalTransacton,
                            new ActionData<RelationColumnForSynchronization>(SetRelationColumnsTablesIds, existingDatabaseRelation)
                        );
                    }

                    if (notExistInDatabaseRelation.Length > 0)
                    {
                        // Counter captured by the Select below; it gives each input item's
                        // expansion its own group number.
                        int currentRelationGroupId = 0;

                        // Each input item becomes a list of copies, one per combination of
                        // matching tables. The Select stamps every copy in a list with that list's
                        // index. For example, two items expanding to [a, b] and [c] give a and b
                        // RelationGroupId 0 and c RelationGroupId 1. SelectMany then flattens the
                        // lists. ToArray forces the lazy Select to run once, in order, so the
                        // counter increments match the lists. An item with no matching table on
                        // either side yields an empty list and drops out.
                        notExistInDatabaseRelation = RunTransactionallyForListResult(
                                // should be executed with single transaction not to lose auto increment transaction closing
                                internalTransacton,
                                new FuncDataWithCommonParam<string, RelationColumnForSynchronization, List<RelationColumnForSynchronization>>(
                                    SetRelationColumnsTablesIdsByDatabaseName,
                                    databaseHost,
                                    notExistInDatabaseRelation
                                )
                            )
                            .Select(x =>
                            {
                                x.ForEach(y => y.RelationGroupId = currentRelationGroupId);
                                currentRelationGroupId++;

                                return x;
                            })
                            .SelectMany(x => x)
                            .ToArray();
                    }

                    // get items to check pk/fk id - because not found id is saved as -1
                    if (notExistInDatabaseRelation.Length == 0)
                    {
                        // Only resolved items go forward: replacing items discards the original
                        // unresolved array.
                        items = existingDatabaseRelation;
                    }
                    else if (existingDatabaseRelation.Length == 0)
                    {
                        items = notExistInDatabaseRelation;
                    }
                    else
                    {
                        // The merged order is existing-database items first, then the expanded
                        // cross-database items, and the results follow this order.
                        var list = existingDatabaseRelation.ToList();
                        list.AddRange(notExistInDatabaseRelation);
                        items = list.ToArray();
                    }

                    // Keeps the first item for each (FkTableId, PkTableId) pair. For example, a
                    // relation over three columns between the same two tables yields one entry, so
                    // the table-level status and delete commands run once per pair rather than
                    // once per column.
                    var relationsIdsForUpdateStatus = items.GroupBy(x => new { x.FkTableId, x.PkTableId })
                        .Select(x => x.First())
                        .ToArray(); // group by not executed in sql for some reason

                    // The status update runs before the column sync, so it sees the table pairs as
                    // they were before this run's inserts and updates.
                    if (!isDbAdded)
                    {
                        RunTransactionallyForListResult(
                            // should be executed with single transaction not to lose auto increment transaction closing
                            internalTransacton,
                            new FuncData<RelationColumnForSynchronization, ValueWithDataArrayResult<int, int>>(
                                SetRelationsColumnsSynchronizationStatus,
                                relationsIdsForUpdateStatus
                            )
                        );
                    }

                    // For a newly added database the insert-only variant is used, because no
                    // earlier relation columns are expected to exist to compare against or update.
                    var results = isDbAdded ?
                        RunTransactionallyForListResult(
                            // should be executed with single transaction not to lose auto increment transaction closing
                            internalTransacton,
                            new FuncData<RelationColumnForSynchronization, ValueWithDataArrayResult<int, IdSource>>(
                                SynchronizeRelationColumnIsDbAdded,
                                items
                            )
                        ) :
                        RunTransactionallyForListResult(
                            // should be executed with single transaction not to lose auto increment transaction closing
                            internalTransacton,
                            new FuncData<RelationColumnForSynchronization, ValueWithDataArrayResult<int, IdSource>>(
                                SynchronizeRelationColumn,
                                items
                            )
                        );

                    // The delete step runs after the column sync, so it acts on the state left by
                    // this run's inserts and updates and receives each pair's UpdateId.
                    if (!isDbAdded)
                    {
                        RunTransactionallyForListResult(
                            // should be executed with single transaction not to lose auto increment transaction closing
                            internalTransacton,
                            new FuncData<RelationColumnForSynchronization, ValueWithDataArrayResult<int, int>>(
                                SetRelationsColumnsAsDeleted,
                                relationsIdsForUpdateStatus
                            )
                        );
                    }

                    return results;
                },
                transaction
            );
        }

        /// <summary>
        /// Resolves both table ids by name and schema within item.DatabaseId. A null id means the
        /// table was not found in the current database, and the matching
        /// IsPk/IsFkFromCurrentDatabase flag is set to false. The lookups use the caller's
        /// transaction parameter.
        /// </summary>
        protected void SetRelationColumnsTablesIds(RelationColumnForSynchronization item,
            DbTransaction transaction = null)
        {
            RunTransactionally((internalTransacton) =>
            {
                item.PkTableId = GetTableId(item.PkTableName, item.PkTableSchema, item.DatabaseId, transaction: transaction);
                item.IsPkFromCurrentDatabase = item.PkTableId != null;

                item.FkTableId = GetTableId(item.FkTableName, item.FkTableSchema, item.DatabaseId, transaction: transaction);
                item.IsFkFromCurrentDatabase = item.FkTableId != null;
            }, transaction);
        }

        /// <summary>
        /// Expands one cross-database item into copies built with the copying constructor, each
        /// carrying one resolved table id pair. A side flagged as from the current database is
        /// looked up in item.DatabaseId and yields a single id. Any other side is looked up by its
        /// database name on databaseHost and may match several tables.
        /// </summary>
        protected List<RelationColumnForSynchronization> SetRelationColumnsTablesIdsByDatabaseName(string databaseHost,
            RelationColumnForSynchronization item, DbTransaction transaction = null)
        {
            List<RelationColumnForSynchronization> results = new List<RelationColumnForSynchronization>();
            RunTransactionally((internalTransacton) =>
            {
                List<IdSource> pkTableIds = null;
                if (item.IsPkFromCurrentDatabase)
                {
                    // Single-entry list even when GetTableId finds nothing, so this side still
                    // counts as present in the Count checks below.
                    pkTableIds = new List<IdSource>()
                    {
                        new IdSource(GetTableId(item.PkTableName, item.PkTableSchema, item.DatabaseId, transaction: transaction),
                        item.IsPkFromCurrentDatabase, item.RelationGroupId)
                    };
                }
                else
                {
                    // The lookup can return several ids, one per matching table on the host, and
                    // each becomes its own IdSource tagged with the item's flag and group.
                    pkTableIds = GetTableIdFromDatabaseByDatabaseName(item.PkTableName, item.PkTableSchema,
                        item.PkTableDatabaseName, databaseHost, transaction: transaction)
                        .Select(x => new IdSource(x, item.IsPkFromCurrentDatabase, item.RelationGroupId))
                        .ToList();
                }

                List<IdSource> fkTableIds = null;
                if (item.IsFkFromCurrentDatabase)
                {
                    fkTableIds = new List<IdSource>()
                    {
                        new IdSource(GetTableId(item.FkTableName, item.FkTableSchema, item.DatabaseId, transaction: transaction),
                        item.IsFkFromCurrentDatabase, item.RelationGroupId)
                    };
                }
                else
                {
                    fkTableIds = GetTableIdFromDatabaseByDatabaseName(item.FkTableName, item.FkTableSchema,
                        item.FkTableDatabaseName, databaseHost, transaction: transaction)
                        .Select(x => new IdSource(x, item.IsFkFromCurrentDatabase, item.RelationGroupId))
                        .ToList();
                }

                // When both sides matched, the result is the cross product. For example, 2
                // primary-key tables and 3 foreign-key tables give 6 copies, each with one
                // PkTableId and one FkTableId.
                if (pkTableIds.Count > 0 && fkTableIds.Count > 0)
                {
                    foreach (var pkTableId in pkTableIds)
                    {
                        foreach (var fkTableId in fkTableIds)
                        {
                            results.Add(new RelationColumnForSynchronization(item)
                            {
                                PkTableId = pkTableId.Id,
                                IsPkFromCurrentDatabase = pkTableId.IsFromCurrentDatabase,

                                FkTableId = fkTableId.Id,
                                IsFkFromCurrentDatabase = fkTableId.IsFromCurrentDatabase,
                            });
                        }
                    }
                }
                else if (fkTableIds.Count > 0)
                {
                    // Only the foreign-key side matched: each copy sets only the FK id and flag,
                    // and the PK fields keep whatever the copy took from item.
                    foreach (var fkTableId in fkTableIds)
                    {
                        results.Add(new RelationColumnForSynchronization(item)
                        {
                            FkTableId = fkTableId.Id,
                            IsFkFromCurrentDatabase = fkTableId.IsFromCurrentDatabase,
                        });
                    }
                }
                else if (pkTableIds.Count > 0)
                {
                    // Only the primary-key side matched: mirror of the branch above. When neither
                    // side matched, results stays empty.
                    foreach (var pkTableId in pkTableIds)
                    {
                        results.Add(new RelationColumnForSynchronization(item)
                        {
                            PkTableId = pkTableId.Id,
                            IsPkFromCurrentDatabase = pkTableId.IsFromCurrentDatabase,
                        });
                    }
                }
            }, transaction);

            return results;
        }

        /// <summary>
        /// Runs the status command for one table pair. Pairs without both table ids are skipped.
        /// The result value is always 0; its data carries the PK and FK table ids only when
        /// ExecuteForIfExistsManaged returns true, and is otherwise empty.
        /// </summary>
        protected ValueWithDataArrayResult<int, int> SetRelationsColumnsSynchronizationStatus(
            RelationForSynchronizationCore item, DbTransaction transaction = null)
        {
            // Captured here, outside the lambda, so GetCommand receives this method's MethodBase
            // rather than the lambda's generated method.
            MethodBase method = MethodBase.GetCurrentMethod();

            return RunTransactionally((internalTransacton) =>
            {
                // id of tables must be set - IDs of tables are needed in stored procedure
                if (item.PkTableId.HasValue && item.FkTableId.HasValue)
                {
                    bool result = GetCommand(method, transaction)
                        .AddParameter("table_pk_id", item.PkTableId.Value)
                        .AddParameter("table_fk_id", item.FkTableId.Value)
                        .AddParameter("modified_by", LoginStrategy.GetUserName())
                        .ExecuteForIfExistsManaged();

                    if (result)
                    {
                        return new ValueWithDataArrayResult<int, int>(0, item.PkTableId.Value, item.FkTableId.Value);
                    }
                }

                return new ValueWithDataArrayResult<int, int>(0);
            }, transaction);
        }

        /// <summary>
        /// Finds the stored row id for a relation and column pair, returning null when there is
        /// none; the sync step uses null to choose insert over update.
        /// </summary>
        protected int? GetRelationColumnId(int relationId, int pkColumnId, int fkColumnId,
            DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("relation_id", relationId)
                .AddParameter("column_pk_id", pkColumnId)
                .AddParameter("column_fk_id", fkColumnId)
                .ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// Returns -2 when neither table id is set. Otherwise it returns 0 with both table ids,
        /// which come back whether or not a row was written. Column work happens only when both
        /// table ids are set and GetRelationId finds the relation by name between those tables. A
        /// missing relation or column silently skips the write.
        /// </summary>
        protected ValueWithDataArrayResult<int, IdSource> SynchronizeRelationColumn(
            RelationColumnForSynchronization item, DbTransaction transaction = null)
        {
            return RunTransactionally((internalTransacton) =>
            {
                int? pkId = item.PkTableId;
                int? fkId = item.FkTableId;

                if (pkId == null && fkId == null)
                {
                    return new ValueWithDataArrayResult<int, IdSource>(-2);
                }

                if (pkId != null && fkId != null)
                {
                    // relation of pk/fk column must exist
                    int? relationId = GetRelationId(item.RelationName, pkId.Value, fkId.Value, internalTransacton);
                    if (relationId != null)
                    {
                        int? pkColumnId = null;
                        // A non-empty column path means the column is nested. Its parent is
                        // resolved from the path first, and the column is then looked up by name
                        // under that parent. Otherwise the column is looked up directly on the
                        // table.
                        if (!string.IsNullOrEmpty(item.PkColumnPath))
                        {
                            var pkParentId = GetColumnParentId(pkId.Value, item.PkColumnPath, item.PkColumnName,
                                internalTransacton);
                            pkColumnId = GetColumnId(item.PkColumnName, pkId.Value, pkParentId, internalTransacton);
                        }
                        else
                        {
                            pkColumnId = GetColumnId(item.PkColumnName, pkId.Value, transaction: internalTransacton);
                        }

                        int? fkColumnId = null;
                        if (!string.IsNullOrEmpty(item.FkColumnPath))
                        {
                            var fkParentId = GetColumnParentId(fkId.Value, item.FkColumnPath, item.FkColumnName,
                                internalTransacton);
                            fkColumnId = GetColumnId(item.FkColumnName, fkId.Value, fkParentId, internalTransacton);
                        }
                        else
                        {
                            fkColumnId = GetColumnId(item.FkColumnName, fkId.Value, transaction: internalTransacton);
                        }

                        // No write happens when a row with the same relation, columns and ordinal
                        // position already exists. Otherwise an existing row for the same relation
                        // and columns is updated (for example, when only the ordinal position
                        // changed), and a new row is inserted when none exists.
                        if (pkColumnId != null
                            && fkColumnId != null
                            && !CheckRelationColumnExistWithoutChanges(relationId.Value, pkColumnId.Value,
                                fkColumnId.Value, item, internalTransacton)
                        )
                        {
                            var relationColumnId =
                                GetRelationColumnId(relationId.Value, pkColumnId.Value, fkColumnId.Value,
                                    internalTransacton);
                            if (relationColumnId != null)
                            {
                                UpdateRelationColumn(relationColumnId.Value, item, internalTransacton);
                            }
                            else
                            {
                                InsertRelationColumn(relationId.Value, pkColumnId.Value, fkColumnId.Value, item,
                                    internalTransacton);
                            }
                        }
                    }
                }

                // A missing table id is reported as -1 so callers can still see which side failed
                // to resolve; the group number ties each result back to its input item.
                return new ValueWithDataArrayResult<int, IdSource>(
                    0,
                    new IdSource(item.PkTableId ?? -1, item.IsPkFromCurrentDatabase, item.RelationGroupId),
                    new IdSource(item.FkTableId ?? -1, item.IsFkFromCurrentDatabase, item.RelationGroupId)
                );
            }, transaction);
        }

        /// <summary>
        /// Same resolution as SynchronizeRelationColumn, but whenever the relation and both columns
        /// are found it goes straight to insert, with no unchanged-check and no update path. The
        /// return values follow the same -2 / 0 / -1 rules.
        /// </summary>
        protected ValueWithDataArrayResult<int, IdSource> SynchronizeRelationColumnIsDbAdded(
            RelationColumnForSynchronization item, DbTransaction transaction = null)
        {
            return RunTransactionally((internalTransacton) =>
            {
                int? pkId = item.PkTableId;
                int? fkId = item.FkTableId;

                if (pkId == null && fkId == null)
                {
                    return new ValueWithDataArrayResult<int, IdSource>(-2);
                }

                if (pkId != null && fkId != null)
                {
                    // relation of pk/fk column must exist
                    int? relationId = GetRelationId(item.RelationName, pkId.Value, fkId.Value, internalTransacton);
                    if (relationId != null)
                    {
                        int? pkColumnId = null;
                        if (!string.IsNullOrEmpty(item.PkColumnPath))
                        {
                            var pkParentId = GetColumnParentId(pkId.Value, item.PkColumnPath, item.PkColumnName,
                                internalTransacton);
                            pkColumnId = GetColumnId(item.PkColumnName, pkId.Value, pkParentId, internalTransacton);
                        }
                        else
                        {
                            pkColumnId = GetColumnId(item.PkColumnName, pkId.Value, transaction: internalTransacton);
                        }

                        int? fkColumnId = null;
                        if (!string.IsNullOrEmpty(item.FkColumnPath))
                        {
                            var fkParentId = GetColumnParentId(fkId.Value, item.FkColumnPath, item.FkColumnName,
                                internalTransacton);
                            fkColumnId = GetColumnId(item.FkColumnName, fkId.Value, fkParentId, internalTransacton);
                        }
                        else
                        {
                            fkColumnId = GetColumnId(item.FkColumnName, fkId.Value, transaction: internalTransacton);
                        }

                        // No existence check here: in the isDbAdded flow every resolved pair is
                        // inserted.
                        if (pkColumnId != null && fkColumnId != null)
                        {
                            InsertRelationColumn(relationId.Value, pkColumnId.Value, fkColumnId.Value, item,
                                internalTransacton);
                        }
                    }
                }

                return new ValueWithDataArrayResult<int, IdSource>(
                    0,
                    new IdSource(item.PkTableId ?? -1, item.IsPkFromCurrentDatabase, item.RelationGroupId),
                    new IdSource(item.FkTableId ?? -1, item.IsFkFromCurrentDatabase, item.RelationGroupId)
                );
            }, transaction);
        }

        /// <summary>
        /// Returns true when the command reports at least one affected row for the exact relation,
        /// both columns and ordinal position. Because ordinal_position is part of the match, a
        /// moved column counts as changed.
        /// </summary>
        protected bool CheckRelationColumnExistWithoutChanges(int relationId, int pkColumnId, int fkColumnId,
            RelationColumnForSynchronization item, DbTransaction transaction = null)
        {
            int count = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("relation_id", relationId)
                .AddParameter("column_pk_id", pkColumnId)
                .AddParameter("column_fk_id", fkColumnId)
                .AddParameter("ordinal_position", item.OrdinalPosition)
                .ExecuteNonQueryManaged();
            return count > 0;
        }

        /// <summary>
        /// Rewrites the ordinal position and update_id of an existing row and records the current
        /// login name from LoginStrategy as modifier; the relation and column ids stay as stored.
        /// </summary>
        protected void UpdateRelationColumn(int relationColumnId, RelationColumnForSynchronization item,
            DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_relation_column_id", relationColumnId)
                .AddParameter("ordinal_position", item.OrdinalPosition)
                .AddParameter("update_id", item.UpdateId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Creates the row with the current login name as both creator and modifier, and stamps the
        /// item's UpdateId on it.
        /// </summary>
        protected void InsertRelationColumn(int relationId, int pkColumnId, int fkColumnId,
            RelationColumnForSynchronization item,
            DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("relation_id", relationId)
                .AddParameter("column_pk_id", pkColumnId)
                .AddParameter("column_fk_id", fkColumnId)
                .AddParameter("ordinal_position", item.OrdinalPosition)
                .AddParameter("update_id", item.UpdateId)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Same shape as SetRelationsColumnsSynchronizationStatus, but it also passes the pair's
        /// UpdateId. It requires both table ids, returns 0 in every case, and adds the table ids as
        /// data only when ExecuteForIfExistsManaged returns true.
        /// </summary>
        protected ValueWithDataArrayResult<int, int> SetRelationsColumnsAsDeleted(RelationForSynchronizationCore item,
            DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            return RunTransactionally((internalTransacton) =>
            {
                // id of tables must be set - IDs of tables are needed in stored procedure
                if (item.PkTableId.HasValue && item.FkTableId.HasValue)
                {
                    bool result = GetCommand(method, transaction)
                        .AddParameter("table_pk_id", item.PkTableId.Value)
                        .AddParameter("table_fk_id", item.FkTableId.Value)
                        .AddParameter("update_id", item.UpdateId)
                        .AddParameter("modified_by", LoginStrategy.GetUserName())
                        .ExecuteForIfExistsManaged();

                    if (result)
                    {
                        return new ValueWithDataArrayResult<int, int>(0, item.PkTableId.Value, item.FkTableId.Value);
                    }
                }

                return new ValueWithDataArrayResult<int, int>(0);
            }, transaction);
        }
    }
}
