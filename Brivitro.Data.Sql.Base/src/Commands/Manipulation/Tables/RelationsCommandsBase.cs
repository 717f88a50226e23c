/*
 * Creates, updates and deletes table relation records and the column pairs behind them, using SQL
 * commands obtained from CommandsBase, which is set up here with "Manipulation.Tables.Relations".
 * Single-step methods pass their own MethodBase to GetCommand, add named parameters and execute.
 * Composite methods group steps under RunTransactionally, using either the caller's transaction or
 * an internal one. UpdateRelationTransactionally is the shared step for the composite paths: it
 * updates an existing relation or inserts a new one, then copies the new id onto the relation and
 * its column items so that later column inserts use it.
 */
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Tables;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Actions;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Tables
{
    public class RelationsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IRelationsCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Removes every column pair of the relation identified by id.BaseId.
        /// UpdateUserRelationAndColumns calls this before it re-inserts the columns it was given.
        /// </summary>
        public void DeleteRelationColumns(ObjectId id, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction).AddParameter("table_relation_id", id.BaseId).ExecuteNonQueryManaged();
        }

        /// <summary>
        /// The existence check and the insert share one transaction. A pair whose relation, PK
        /// column and FK column already exist together is skipped, so passing duplicates adds no
        /// extra rows. OrdinalPosition is not part of this check.
        /// </summary>
        public void InsertRelationColumn(ObjectIdColumnsIds item, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                if(!CheckRelationColumnExist(item, internalTransaction))
                    InsertRelationColumnRelationColumn(item, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Matches on relation id, PK column id and FK column id together; OrdinalPosition is not
        /// compared.
        /// </summary>
        public bool CheckRelationColumnExist(ObjectIdColumnsIds item, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_relation_id", item.BaseId)
                .AddParameter("column_pk_id", item.ColumnId)
                .AddParameter("column_fk_id", item.ColumnFkId)
                .ExecuteForIfExistsManaged();
        }

        /// <summary>
        /// Writes the pair with no existence check, so InsertRelationColumn is the path that avoids
        /// duplicates. created_by and modified_by both take the current user name.
        /// </summary>
        public void InsertRelationColumnRelationColumn(ObjectIdColumnsIds item, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_relation_id", item.BaseId)
                .AddParameter("column_pk_id", item.ColumnId)
                .AddParameter("column_fk_id", item.ColumnFkId)
                .AddParameter("ordinal_position", item.OrdinalPosition)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName()).
                ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Wraps each plain id in an ObjectId and hands them, with the caller's transaction, to
        /// RunTransactionally, which is given DeleteRelation as the per-item action.
        /// </summary>
        public void DeleteRelations(int[] ids, DbTransaction transaction = null)
        {
            RunTransactionally<ObjectId>(DeleteRelation, ids
                .Select(o => new ObjectId { BaseId = o }).ToArray(), transaction);
        }

        /// <summary>
        /// Clears ERD links and column pairs before deleting the relation row itself, then deletes
        /// its custom field values under the object type "RELATION". All four deletes run in one
        /// transaction.
        /// </summary>
        public void DeleteRelation(ObjectId id, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                DeleteRelationErdLinks(id, internalTransaction);
                DeleteRelationColumns(id, internalTransaction);
                DeleteRelationRelation(id, internalTransaction);
                DeleteCustomFieldsObjectsValues(id.BaseId, "RELATION", internalTransaction);
            }, transaction);
        }

        public void DeleteRelationRelation(ObjectId id, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction).AddParameter("object_id", id.BaseId).ExecuteNonQueryManaged();
        }

        public void DeleteRelationErdLinks(ObjectId id, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction).AddParameter("object_id", id.BaseId).ExecuteNonQueryManaged();
        }

        public RelationsCommandsBase(ConfigurationDataBase configurationData, string connectionString) : 
            base(configurationData, "Manipulation.Tables.Relations")
        {
        }

        /// <summary>
        /// Updates or inserts only the relation row and its custom fields; the column pairs are
        /// left as they are.
        /// </summary>
        public void UpdateRelationAndColumns(ObjectRelation item, DbTransaction transaction = null)
        {
            RunTransactionally(transaction,
                new ActionData<ObjectRelation>(UpdateRelationTransactionally, item));
        }

        /// <summary>
        /// The three actions are given in this order: update or insert the relation, delete its
        /// current column pairs, then insert item.Columns. If the first step inserts a new
        /// relation, it writes the new id into the same column objects that the insert action
        /// receives. The ObjectId for the delete step, though, is built from item.RelationId when
        /// this call is made.
        /// </summary>
        public void UpdateUserRelationAndColumns(ObjectRelation item, DbTransaction transaction = null)
        {
            RunTransactionally(transaction,
                new ActionData<ObjectRelation>(UpdateRelationTransactionally, item),
                new ActionData<ObjectId>(DeleteRelationColumns, new ObjectId{BaseId = item.RelationId}),
                new ActionData<ObjectIdColumnsIds>(InsertRelationColumn, item.Columns));
        }

        /// <summary>
        /// Despite the name, the relation step is UpdateRelationTransactionally, so an existing
        /// relation is updated rather than inserted again. The column inserts then skip pairs that
        /// already exist.
        /// </summary>
        public void InsertRelationAndColumns(ObjectRelation item, DbTransaction transaction = null)
        {
            RunTransactionally(transaction,
                new ActionData<ObjectRelation>(UpdateRelationTransactionally, item),
                new ActionData<ObjectIdColumnsIds>(InsertRelationColumn, item.Columns));
        }

        /// <summary>
        /// Example: a new relation with RelationId 0 has no existing row, so it is inserted. If the
        /// insert returns 42, item.RelationId and each column's BaseId become 42. A positive
        /// RelationId that has no matching row is also inserted, but the item keeps its own id.
        /// </summary>
        public void UpdateRelationTransactionally(ObjectRelation item, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                if(CheckRelationExist(item.RelationId, internalTransaction))
                {
                    // User-defined relations go through UpdateUserRelation, which also changes the
                    // name, both tables and the PK type.
                    if(item.IsUserDefined)
                        UpdateUserRelation(item, internalTransaction);
                    else
                        UpdateRelation(item, internalTransaction);
                }
                else
                {
                    int? relationId = InsertRelation(item, internalTransaction);
                    if(item.RelationId <= 0 && relationId.HasValue)
                    {
                        item.RelationId = relationId.Value;
                        foreach(ObjectIdColumnsIds column in item.Columns)
                        {
                            ((ObjectId)column).BaseId = relationId.Value;
                        }
                    }
                }
                
            }, transaction);
        }

        /// <summary>
        /// Unlike UpdateRelationTransactionally, this never checks whether the relation exists and
        /// always calls InsertRelation.
        /// </summary>
        public void InsertRelationTransactionally(ObjectRelation item, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                int? relationId = InsertRelation(item, internalTransaction);
                if(item.RelationId <= 0 && relationId.HasValue)
                {
                    item.RelationId = relationId.Value;
                    foreach(ObjectIdColumnsIds column in item.Columns)
                    {
                        ((ObjectId)column).BaseId = relationId.Value;
                    }
                }
                item.RelationId = relationId.Value;
            }, transaction);
        }

        /// <summary>
        /// Returns whether a relation row exists for the given id, checked inside the given
        /// transaction.
        /// </summary>
        public bool CheckRelationExist(int relationId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_relation_id", relationId)
                .ExecuteForIfExistsManaged();
        }

        /// <summary>
        /// Returns the identity read after the insert, or null when GetIdentity yields none. This
        /// method is virtual, so subclasses can replace how a relation is inserted.
        /// </summary>
        public virtual int? InsertRelation(ObjectRelation item, DbTransaction transaction = null)
        {
            // Captured before the lambda because GetCurrentMethod called inside it would return
            // the lambda's generated method, not InsertRelation.
            MethodBase method = MethodBase.GetCurrentMethod();
            return RunTransactionally(
                internalTransaction =>
                {
                    DbCommand command = GetCommand(method, internalTransaction)
                    .AddParameter("pk_table_id", item.TablePkId)
                    .AddParameter("fk_table_id", item.TableFkId)
                    .AddParameter("name", item.Name)
                    .AddParameter("title", item.Title)
                    .AddParameter("description", item.Description)
                    .AddParameter("pk_type", item.PKCardinality)
                    .AddParameter("fk_type", item.FKCardinality)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName());
                    SetCustomFieldsForInsert(command, item);
                    command.ExecuteNonQueryManaged();
                    // Read in the same transaction right after the insert, so the custom field
                    // values below are stored against the new row.
                    int? identity = GetIdentity(internalTransaction);
                    InsertAllCustomFieldValues(identity, item.ObjectType, item.CustomFields, internalTransaction);
                    return identity;
                }, transaction);
        }

        /// <summary>
        /// Only title, description, FK type, custom fields and modified_by are changed. Name, both
        /// tables and PK type stay as they were.
        /// </summary>
        public void UpdateRelation(ObjectRelation item, DbTransaction transaction = null)
        {
            // Captured outside the lambda for the same reason as in InsertRelation.
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                DbCommand command = GetCommand(method, internalTransaction)
                .AddParameter("table_relation_id", item.RelationId)
                .AddParameter("title", item.Title)
                .AddParameter("description", item.Description)
                .AddParameter("fk_type", item.FKCardinality)
                .AddParameter("modified_by", LoginStrategy.GetUserName());
                SetCustomFieldsForUpdate(command, item);
                command.ExecuteNonQueryManaged();
                UpdateAllCustomFieldValues(item.RelationId, item.ObjectType, item.CustomFields, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Sends every editable column, including both table ids and both cardinalities. It runs
        /// directly on the given transaction and only sets custom fields on the command, without
        /// calling UpdateAllCustomFieldValues.
        /// </summary>
        public void UpdateUserRelation(ObjectRelation item, DbTransaction transaction = null)
        {
            DbCommand command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_relation_id", item.RelationId)
                .AddParameter("name", item.Name)
                .AddParameter("title", item.Title)
                .AddParameter("description", item.Description)
                .AddParameter("fk_type", item.FKCardinality)
                .AddParameter("fk_table_id", item.TableFkId)
                .AddParameter("pk_type", item.PKCardinality)
                .AddParameter("pk_table_id", item.TablePkId)
                .AddParameter("modified_by", LoginStrategy.GetUserName());
            SetCustomFieldsForUpdate(command, item);
            command.ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Hands every item to UpdateRelationDescription through RunTransactionally with the
        /// caller's transaction.
        /// </summary>
        public void UpdateRelationsDescriptions(ObjectIdDescription[] items, DbTransaction transaction = null)
        {
            RunTransactionally<ObjectIdDescription>(UpdateRelationDescription, items, transaction);
        }

        /// <summary>
        /// Changes only the description and modified_by of the relation identified by item.BaseId.
        /// </summary>
        public void UpdateRelationDescription(ObjectIdDescription item, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_relation_id", item.BaseId)
                .AddParameter("description", item.Description)
                .AddParameter("modified_by", LoginStrategy.GetUserName()).ExecuteNonQueryManaged();
        }
    }
}
