/*
 * Synchronizes stored foreign-key relations between tables with a list of incoming relation
 * descriptions, inside one transaction per public call. The relation pass splits incoming items by
 * IsInDatabaseRelation, resolves their primary-key and foreign-key table ids (expanding items that
 * name another database into one copy per matching id pair), optionally marks existing relations
 * by table pair, then updates or inserts each relation with its custom fields. The table pass
 * resolves table ids and, unless the database was just added, either sets a synchronization status
 * or marks relations as deleted by table. The combined entry point runs the table pass in status
 * mode before the relation pass, and SetRelationsWithSynchStatusSetAsDeleted always runs last.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Base.Interfaces.Synchronization.Tables;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Common;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Tools = Brivitro.Data.Base.Tools;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Tables
{
    public class RelationsCommandsBase<ConnectionType> : IdCommands<ConnectionType>, IRelationsCommands where ConnectionType : DbConnection, new()
    {
        public RelationsCommandsBase(Configuration.ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Synchronization.Tables.Relations.Relations") { }

        /// <summary>
        /// Order matters: the table pass runs first with setSynchronizationStatus true, so when
        /// isDbAdded is false the status is set per table before any relation is written. Only the
        /// relation results are returned; the table pass results are discarded.
        /// </summary>
        public List<ValueWithDataArrayResult<int, IdSource>> SynchronizeRelationsByTablesAndByRelations(ObjectNameSchemaId[] tableItems, string databaseHost, RelationForSynchronization[] relationItems, bool isDbAdded, int updateId, DbTransaction transaction = null)
        {
            SynchronizeRelationsByTables(tableItems, isDbAdded, true, transaction);
            return SynchronizeRelationsByRelations(databaseHost, relationItems, isDbAdded, updateId, transaction);
        }

        public List<ValueWithDataArrayResult<int, IdSource>> SynchronizeRelationsByRelations(string databaseHost, RelationForSynchronization[] items, bool isDbAdded, int updateId, DbTransaction transaction = null)
        {
            // A null or empty items array skips the transaction entirely and returns an empty
            // list, so SetRelationsWithSynchStatusSetAsDeleted is not called for updateId in that
            // case.
            if (items != null && items.Length > 0)
            {
                return RunTransactionally<List<ValueWithDataArrayResult<int, IdSource>>>((internalTransacton) =>
                {
                    var itemsComplete = items.Where(x => x.IsInDatabaseRelation).ToArray();
                    var itemsIncomplete = items.Where(x => !x.IsInDatabaseRelation).ToArray();

                    if (itemsComplete.Length > 0)
                    {
                        // Mutates each complete item in place, filling PkTableId/FkTableId and
                        // setting the IsPk/IsFkFromCurrentDatabase flags from whether a table id
                        // was found.
                        RunTransactionally(internalTransacton, new ActionData<RelationForSynchronizationBase>(SetRelationsTablesIds, itemsComplete));
                    }

                    if (itemsIncomplete.Length > 0)
                    {
                        int currentRelationGroupId = 0;

                        // Each incomplete item is expanded into a list of copies, and every copy
                        // in the list gets that list's position as RelationGroupId before
                        // flattening. Example: three items expanding to 2, 0 and 1 copies give
                        // group ids 0,0 then 2, because the counter still advances for an empty
                        // list. The ToArray call forces the Select, so the counter runs in list
                        // order.
                        itemsIncomplete = RunTransactionallyForListResult(internalTransacton, new FuncDataWithCommonParam<string, RelationForSynchronization, List<RelationForSynchronization>>(SetRelationsTablesIdsByDatabaseName, databaseHost, itemsIncomplete)).
                            Select(x => { x.ForEach(y => y.RelationGroupId = currentRelationGroupId); currentRelationGroupId++; return x; }).SelectMany(x => x).ToArray();
                    }

                    // Complete items come first and incomplete ones after, so results keep that
                    // order; the array copies are skipped when one side is empty.
                    if (itemsIncomplete.Length == 0)
                    {
                        items = itemsComplete;
                    }
                    else if (itemsComplete.Length == 0)
                    {
                        items = itemsIncomplete;
                    }
                    else
                    {
                        var listItems = itemsComplete.ToList();
                        listItems.AddRange(itemsIncomplete);
                        items = listItems.ToArray();
                    }

                    // Only for an existing database: each item whose two table ids are both known
                    // has its status set by the table pair before synchronization.
                    if (!isDbAdded)
                    {
                        RunTransactionallyForListResult(internalTransacton, new FuncData<RelationForSynchronizationBase, ValueWithDataArrayResult<int, int>>(SetRelationsSynchronizationStatus, items));
                    }

                    // One result per item, in the merged order above.
                    var results = RunTransactionallyForListResult(internalTransacton, new FuncData<RelationForSynchronization, ValueWithDataArrayResult<int, IdSource>>(SynchronizeRelation, items));

                    // Runs after every relation was updated or inserted in the same transaction,
                    // so it sees those writes for this updateId.
                    SetRelationsWithSynchStatusSetAsDeleted(updateId, internalTransacton);
                    return results;

                }, transaction);
            }
            return new List<ValueWithDataArrayResult<int, IdSource>>();
        }

        public List<ValueWithDataArrayResult<int, int>> SynchronizeRelationsByTables(ObjectNameSchemaId[] items, bool isDbAdded, DbTransaction transaction = null)
        {
            return SynchronizeRelationsByTables(items, isDbAdded, false, transaction);
        }

        /// <summary>
        /// Looks the two tables up by name, schema and the item's own DatabaseId; a null id marks
        /// that side as not belonging to the current database.
        /// </summary>
        protected void SetRelationsTablesIds(RelationForSynchronizationBase item, DbTransaction transaction = null)
        {
            RunTransactionally((internalTransacton) =>
            {
                item.PkTableId = GetTableId(item.PkTableName, item.PkTableSchema, item.DatabaseId, null, transaction);
                item.IsPkFromCurrentDatabase = item.PkTableId != null;
                item.FkTableId = GetTableId(item.FkTableName, item.FkTableSchema, item.DatabaseId, null, transaction);
                item.IsFkFromCurrentDatabase = item.FkTableId != null;
            }, transaction);
        }

        /// <summary>
        /// Returns every combination of primary-key and foreign-key table ids for one relation.
        /// Sides flagged as current-database use a single GetTableId lookup (whose id may be null);
        /// other sides search by the named database on databaseHost and may match several tables.
        /// </summary>
        protected List<RelationForSynchronization> SetRelationsTablesIdsByDatabaseName(string databaseHost, RelationForSynchronization item, DbTransaction transaction = null)
        {
            List<RelationForSynchronization> results = new List<RelationForSynchronization>();

            RunTransactionally((internalTransacton) =>
            {
                List<IdSource> pkIds = null;
                List<IdSource> fkIds = null;

                if (item.IsPkFromCurrentDatabase)
                {
                    pkIds = new List<IdSource>() { new IdSource(GetTableId(item.PkTableName, item.PkTableSchema, item.DatabaseId, null, transaction), item.IsPkFromCurrentDatabase, item.RelationGroupId) };
                }
                else
                {
                    pkIds = GetTableIdFromDatabaseByDatabaseName(item.PkTableName, item.PkTableSchema, item.PkTableDatabaseName, databaseHost, null, transaction).Select(x => new IdSource(x, item.IsPkFromCurrentDatabase, item.RelationGroupId)).ToList();
                }

                if (item.IsFkFromCurrentDatabase)
                {
                    fkIds = new List<IdSource>() { new IdSource(GetTableId(item.FkTableName, item.FkTableSchema, item.DatabaseId, null, transaction), item.IsFkFromCurrentDatabase, item.RelationGroupId) };
                }
                else
                {
                    fkIds = GetTableIdFromDatabaseByDatabaseName(item.FkTableName, item.FkTableSchema, item.FkTableDatabaseName, databaseHost, null, transaction).Select(x => new IdSource(x, item.IsFkFromCurrentDatabase, item.RelationGroupId)).ToList();
                }


                // Example: 2 primary-key matches and 3 foreign-key matches yield 6 copies. If only
                // one side has matches, copies set only that side; if neither does, the list stays
                // empty and the relation drops out of synchronization.
                if (pkIds.Count > 0 && fkIds.Count > 0)
                {
                    foreach (var pId in pkIds)
                    {
                        foreach (var fId in fkIds)
                        {
                            results.Add(new RelationForSynchronization(item) { PkTableId = pId.Id, IsPkFromCurrentDatabase = pId.IsFromCurrentDatabase, FkTableId = fId.Id, IsFkFromCurrentDatabase = fId.IsFromCurrentDatabase });
                        }
                    }
                }
                else if (fkIds.Count > 0)
                {
                    foreach (var fId in fkIds)
                    {
                        results.Add(new RelationForSynchronization(item) { FkTableId = fId.Id, IsFkFromCurrentDatabase = fId.IsFromCurrentDatabase });
                    }
                }
                else if (pkIds.Count > 0)
                {
                    foreach (var pId in pkIds)
                    {
                        results.Add(new RelationForSynchronization(item) { PkTableId = pId.Id, IsPkFromCurrentDatabase = pId.IsFromCurrentDatabase });
                    }
                }
            }, transaction);

            return results;
        }

        /// <summary>
        /// The &amp;&amp; order ensures the command runs only when both table ids are present. The
        /// value is always 0; the data array holds the pair of ids only when
        /// ExecuteForIfExistsManaged reports true, otherwise it is empty.
        /// </summary>
        protected ValueWithDataArrayResult<int, int> SetRelationsSynchronizationStatus(RelationForSynchronizationCore item, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            return RunTransactionally((internalTransacton) =>
            {
                if (item.PkTableId != null && item.FkTableId != null && GetCommand(method, transaction, false).
                    AddParameter("table_pk_id", item.PkTableId.Value).AddParameter("table_fk_id", item.FkTableId.Value).AddParameter("modified_by", Tools.LoginStrategy.GetUserName()).ExecuteForIfExistsManaged())
                    return new ValueWithDataArrayResult<int, int>(0, new int[] { item.PkTableId.Value,item.FkTableId.Value});

                return new ValueWithDataArrayResult<int, int>(0);
            }, transaction);
        }

        /// <summary>
        /// Same pattern keyed by database id and table id instead of a table pair; the returned
        /// data holds the table id on success.
        /// </summary>
        protected ValueWithDataArrayResult<int, int> SetRelationsSynchronizationStatusByPkOrFk(ObjectIdBaseObjectId item, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            return RunTransactionally((internalTransacton) =>
            {
                return GetCommand(method, transaction, false).
                    AddParameter("database_id", item.BaseId).
                    AddParameter("table_id", item.Id).
                    AddParameter("modified_by", Tools.LoginStrategy.GetUserName()).ExecuteForIfExistsManaged() ? new ValueWithDataArrayResult<int, int>(0, new int[] { item.Id }) : new ValueWithDataArrayResult<int, int>(0);
            }, transaction);
        }

        /// <summary>
        /// Returns -2 when neither table id is known. With both ids it updates the relation found
        /// by name and table pair, or inserts a new one. With only one id nothing is written, but 0
        /// is still returned.
        /// </summary>
        protected ValueWithDataArrayResult<int, IdSource> SynchronizeRelation(RelationForSynchronization item, DbTransaction transaction)
        {
            return RunTransactionally((internalTransacton) =>
            {
                if (item.PkTableId == null && item.FkTableId == null)
                {
                    return new ValueWithDataArrayResult<int, IdSource>(-2);
                }

                if (item.PkTableId != null && item.FkTableId != null)
                {
                    var relationId = GetRelationId(item.Name, item.PkTableId.Value, item.FkTableId.Value, transaction);

                    if (relationId != null)
                    {
                        UpdateRelation(relationId.Value, item, transaction);
                    }
                    else
                    {
                        InsertRelation(item, transaction);
                    }
                }

                // A missing id is reported as -1 in the IdSource, e.g. PkTableId 7 and no
                // FkTableId give {7, -1}, each carrying the item's RelationGroupId.
                return new ValueWithDataArrayResult<int, IdSource>(0, new IdSource[] { new IdSource(item.PkTableId ?? -1, item.IsPkFromCurrentDatabase, item.RelationGroupId), new IdSource(item.FkTableId ?? -1, item.IsFkFromCurrentDatabase, item.RelationGroupId) });
            }, transaction);
        }

        protected void DeleteRelationsColumns(RelationForSynchronizationCore item, DbTransaction transaction = null)
        {
            // Unlike the other methods, it does not wrap the command in RunTransactionally and
            // passes the nullable table ids without a null check.
            GetCommand(MethodBase.GetCurrentMethod(), transaction).AddParameter("table_pk_id", item.PkTableId).AddParameter("table_fk_id", item.FkTableId).ExecuteNonQueryManaged();
        }

        protected void UpdateRelation(int relationId, RelationForSynchronization item, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally((internalTransaction) =>
            {
                // The command is bound to internalTransaction, so the row update and the custom
                // field update that follows share one transaction.
                var command = GetCommand(method, internalTransaction).AddParameter("relation_id", relationId).AddParameter("name", item.Name).AddParameter("description", item.Description).AddParameter("update_rule", item.UpdateRule).
                 AddParameter("delete_rule", item.DeleteRule).AddParameter("update_id", item.UpdateId).AddParameter("modified_by", Tools.LoginStrategy.GetUserName());

                // Custom field parameters must be added before execution so they are part of the
                // same statement.
                SetCustomFieldsForUpdate(command, item);

                command.ExecuteNonQueryManaged();
                // Custom field values are updated after the relation row, keyed by the existing
                // relationId.
                UpdateAllCustomFieldValues(relationId, item.ObjectType, item.CustomFields, false, internalTransaction);
            }, transaction);
        }

        protected void InsertRelation(RelationForSynchronization item, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally((internalTransaction) =>
            {
                var command = GetCommand(method, internalTransaction).AddParameter("table_pk_id", item.PkTableId).AddParameter("table_fk_id", item.FkTableId).AddParameter("name", item.Name).
                    AddParameter("description", item.Description).AddParameter("update_rule", item.UpdateRule).AddParameter("delete_rule", item.DeleteRule).AddParameter("update_id", item.UpdateId).
                    AddParameter("created_by", Tools.LoginStrategy.GetUserName()).AddParameter("modified_by", Tools.LoginStrategy.GetUserName());

                SetCustomFieldsForInsert(command, item);

                command.ExecuteNonQueryManaged();
                // GetIdentity must run right after the insert and on the same transaction to
                // obtain the new relation's id, which the custom field insert needs.
                var relationId = GetIdentity(internalTransaction);
                InsertAllCustomFieldValues(relationId, item.ObjectType, item.CustomFields, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Mirrors SetRelationsSynchronizationStatus but also passes update_id. The data array
        /// holds both table ids only when both are known and the command reports true.
        /// </summary>
        protected ValueWithDataArrayResult<int, int> SetRelationsAsDeleted(RelationForSynchronizationCore item, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            return RunTransactionally((internalTransacton) =>
            {
                if (item.PkTableId != null && item.FkTableId != null &&
                    GetCommand(method, transaction, false).AddParameter("table_pk_id", item.PkTableId.Value).AddParameter("table_fk_id", item.FkTableId.Value).AddParameter("update_id", item.UpdateId).AddParameter("modified_by", Tools.LoginStrategy.GetUserName()).ExecuteForIfExistsManaged())
                {
                    return new ValueWithDataArrayResult<int, int>(0, new int[] { item.PkTableId.Value, item.FkTableId.Value });
                }

                return new ValueWithDataArrayResult<int, int>(0);
            }, transaction);
        }

        /// <summary>
        /// Marks relations as deleted by database id and table id; the data array holds the table
        /// id when the command reports true.
        /// </summary>
        protected ValueWithDataArrayResult<int, int> SetRelationsAsDeletedByPkOrFk(ObjectIdBaseObjectId item, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();
            return RunTransactionally((internalTransacton) =>
            {
                return GetCommand(method, transaction, false).AddParameter("database_id", item.BaseId).AddParameter("table_id", item.Id).
                    AddParameter("update_id", item.UpdateId).AddParameter("modified_by", Tools.LoginStrategy.GetUserName()).ExecuteForIfExistsManaged() ? new ValueWithDataArrayResult<int, int>(0, new int[] { item.Id }) : new ValueWithDataArrayResult<int, int>(0);
            }, transaction);

        }

        /// <summary>
        /// Runs one command for the whole update id rather than per item, and returns nothing.
        /// </summary>
        protected void SetRelationsWithSynchStatusSetAsDeleted(int updateId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction, false).
                AddParameter("update_id", updateId).
                AddParameter("modified_by", Tools.LoginStrategy.GetUserName()).ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Tables whose id cannot be resolved are silently skipped. When isDbAdded is true no
        /// command runs and each resolved table yields a result with value 0 and its id. Otherwise
        /// setSynchronizationStatus chooses between setting the status and marking relations as
        /// deleted for each table.
        /// </summary>
        private List<ValueWithDataArrayResult<int, int>> SynchronizeRelationsByTables(ObjectNameSchemaId[] items, bool isDbAdded, bool setSynchronizationStatus, DbTransaction transaction = null)
        {
            if (items != null && items.Length > 0)
            {
                return RunTransactionally((internalTransacton) =>
                {

                    if (items != null && items.Length > 0)
                    {
                        var relations = new List<ObjectIdBaseObjectId>();

                        foreach (var item in items)
                        {
                            var tableId = GetTableId(item.BaseName, item.BaseSchema, item.BaseId, null, internalTransacton);

                            if (tableId != null)
                            {
                                relations.Add(new ObjectIdBaseObjectId() { BaseId = item.BaseId, Id = tableId.Value });
                            }
                        }

                        var array = relations.ToArray();

                        if (!isDbAdded)
                        {
                            if (setSynchronizationStatus)
                            {
                                return RunTransactionallyForListResult(internalTransacton, new FuncData<ObjectIdBaseObjectId, ValueWithDataArrayResult<int, int>>(SetRelationsSynchronizationStatusByPkOrFk, array));
                            }
                            else
                            {
                                return RunTransactionallyForListResult(internalTransacton, new FuncData<ObjectIdBaseObjectId, ValueWithDataArrayResult<int, int>>(SetRelationsAsDeletedByPkOrFk, array));
                            }
                        }

                        // Reached only for a newly added database: returns one entry per resolved
                        // table without writing.
                        return array.Select(x => new ValueWithDataArrayResult<int, int>(0, new int[] { x.Id })).ToList();
                    }

                    return new List<ValueWithDataArrayResult<int, int>>();
                }, transaction);
            }
            // Null or empty input returns an empty list without opening a transaction.
            return new List<ValueWithDataArrayResult<int, int>>();
        }
    }
}
