/*
 * Stores unique constraints and their column lists, resolving each database command from the
 * calling method and passing an optional outer transaction down through RunTransactionally.
 * Deleting removes the column links, then the constraint row, then its custom field values stored
 * under "KEY". Inserting adds the constraint, reads the generated identity, copies it onto the
 * columns and then adds each column link that is not already present. Updating requires the
 * constraint to exist and branches on IsUserDefined: user-defined constraints may change source,
 * name and primary flag, while others change only description and custom field values.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Tables;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Brivitro.Data.Base.Tools;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Tables
{
    public class ConstraintsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IConstraintsCommands
        where ConnectionType : DbConnection, new()
    {
        public void DeleteUniqueConstraints(int[] ids, DbTransaction transaction = null)
        {
            // Each raw id is wrapped in an ObjectId so the single-item delete can run per entry;
            // for example, ids {4, 9} become two ObjectId values, each deleted with the same
            // optional transaction.
            var parameters = ids.Select(o => new ObjectId { BaseId = o }).ToArray();
            RunTransactionally<ObjectId>(DeleteUniqueConstraint, parameters, transaction);
        }

        public void DeleteUniqueConstraint(ObjectId id, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // The column links go first so no column row is left referring to a constraint row
                // that has already been removed.
                DeleteUniqueConstraintColumns(id, internalTransaction);
                DeleteUniqueConstraintUniqueConstraint(id, internalTransaction);
                DeleteCustomFieldsObjectsValues(id.BaseId, "KEY", internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// The command is resolved from this method's MethodBase, so the method's own identity
        /// selects which statement runs.
        /// </summary>
        public void DeleteUniqueConstraintUniqueConstraint(ObjectId id, DbTransaction transaction = null) =>
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("object_id", id.BaseId).ExecuteNonQueryManaged();

        public void DeleteUniqueConstraintColumns(ObjectId id, DbTransaction transaction = null) =>
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("unique_constraint_id", id.BaseId).ExecuteNonQueryManaged();

        public void InsertUniqueConstraintColumn(ObjectIdColumnId item, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // The existence check skips a pair of constraint and column that is already
                // linked, so repeated inserts add no duplicate and leave the stored ordinal
                // position unchanged.
                if (!CheckUniqueConstraintColumnExist(item, internalTransaction))
                    InsertUniqueConstraintColumnUniqueConstraintColumn(item, internalTransaction);
            }, transaction);
        }

        public bool CheckUniqueConstraintColumnExist(ObjectIdColumnId item, DbTransaction transaction = null) =>
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("unique_constraint_id", item.BaseId)
            .AddParameter("column_id", item.ColumnId).ExecuteForIfExistsManaged();

        public void InsertUniqueConstraintColumnUniqueConstraintColumn(ObjectIdColumnId item, DbTransaction transaction = null) =>
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("unique_constraint_id", item.BaseId)
                .AddParameter("column_id", item.ColumnId)
                .AddParameter("ordinal_position", item.OrdinalPosition)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();

        public ConstraintsCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Manipulation.Tables.Constraints")
        {
        }

        public void UpdateUniqueConstraintAndColumns(ObjectUniqueConstraint item,
            DbTransaction transaction = null)
        {
            // Only the constraint row and its custom fields are touched here, and the column links
            // stay as they are.
            RunTransactionally(transaction, new ActionData<ObjectUniqueConstraint>(UpdateUniqueConstraintTransactionally, item));
        }

        public void UpdateUserUniqueConstraintAndColumns(ObjectUniqueConstraint item, DbTransaction transaction = null)
        {
            // The order replaces the column set: the constraint is updated, every column link for
            // its id is deleted, and then each entry in item.Columns is inserted again.
            RunTransactionally(transaction,
                new ActionData<ObjectUniqueConstraint>(UpdateUniqueConstraintTransactionally, item),
                new ActionData<ObjectId>(DeleteUniqueConstraintColumns, new ObjectId {BaseId = item.UniqueConstraintId}),
                new ActionData<ObjectIdColumnId>(InsertUniqueConstraintColumn, item.Columns));
        }

        public void InsertUniqueConstraintAndColumns(ObjectUniqueConstraint item, DbTransaction transaction = null)
        {
            // The constraint insert runs first because it writes the new identity into each
            // column's BaseId, which the column inserts that follow rely on.
            RunTransactionally(transaction,
                new ActionData<ObjectUniqueConstraint>(InsertUniqueConstraintTransactionally, item),
                new ActionData<ObjectIdColumnId>(InsertUniqueConstraintColumn, item.Columns));
        }

        public void UpdateUniqueConstraintTransactionally(ObjectUniqueConstraint item,
            DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // If the id is not found, nothing is written and no error is raised.
                if (CheckUniqueConstraintExist(item.UniqueConstraintId, internalTransaction))
                {
                    if (item.IsUserDefined)
                    {
                        UpdateUserUniqueConstraint(item, internalTransaction);
                    }
                    else
                    {
                        UpdateUniqueConstraint(item, internalTransaction);
                    }
                }
            }, transaction);
        }

        public void InsertUniqueConstraintTransactionally(ObjectUniqueConstraint item, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                int? id = InsertUniqueConstraint(item, internalTransaction);
                // The identity is copied only when the caller gave no positive id and one came
                // back; with UniqueConstraintId 0 and identity 57, the item and every column get
                // 57, while an item already holding 12 keeps 12.
                if (item.UniqueConstraintId <= 0 && id != null)
                {
                    item.UniqueConstraintId = id.Value;
                    foreach (var col in item.Columns)
                    {
                        col.BaseId = id.Value;
                    }
                }
            }, transaction);
        }

        public bool CheckUniqueConstraintExist(int uniqueConstraintId, DbTransaction transaction = null) =>
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("unique_constraint_id", uniqueConstraintId).
                ExecuteForIfExistsManaged();

        public virtual int? InsertUniqueConstraint(ObjectUniqueConstraint item, DbTransaction transaction = null)
        {
            // The method is captured outside the lambda because, inside it, GetCurrentMethod would
            // return the lambda's own method rather than InsertUniqueConstraint, and the wrong
            // command would be looked up.
            MethodBase method = MethodBase.GetCurrentMethod();

            return RunTransactionally(internalTransaction =>
            {
                DbCommand command = GetCommand(method, internalTransaction)
                    .AddParameter("table_id", item.TableId)
                    .AddParameter("source", item.Source)
                    .AddParameter("name", item.Name)
                    .AddParameter("description", item.Description)
                    .AddParameter("primary_key", item.IsPrimaryKey)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName());
                SetCustomFieldsForInsert(command, item);
                command.ExecuteNonQueryManaged();
                // The identity is read right after the insert, in the same transaction, so it
                // belongs to the row just written.
                int? id = GetIdentity(internalTransaction);
                // Custom field values are keyed by the new id, which is passed on even when it is
                // null.
                InsertAllCustomFieldValues(id, item.ObjectType, item.CustomFields, internalTransaction);
                return id;
            }, transaction);
        }

        public void UpdateUniqueConstraint(ObjectUniqueConstraint item, DbTransaction transaction = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                DbCommand command = GetCommand(method, internalTransaction)
                    .AddParameter("unique_constraint_id", item.UniqueConstraintId)
                    .AddParameter("description", item.Description)
                    .AddParameter("modified_by", LoginStrategy.GetUserName());
                SetCustomFieldsForUpdate(command, item, true);
                command.ExecuteNonQueryManaged();
                // Only this non-user path rewrites the separate custom field value rows, while
                // UpdateUserUniqueConstraint sets custom fields only on its command.
                UpdateAllCustomFieldValues(item.UniqueConstraintId, item.ObjectType, item.CustomFields, internalTransaction);
            }, transaction);
        }

        public void UpdateUserUniqueConstraint(ObjectUniqueConstraint item, DbTransaction transaction = null)
        {
            // This method has no RunTransactionally wrapper, so the command runs directly on
            // whatever transaction the caller supplies, or on none.
            DbCommand command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("unique_constraint_id", item.UniqueConstraintId)
                .AddParameter("source", item.Source)
                .AddParameter("name", item.Name)
                .AddParameter("description", item.Description)
                .AddParameter("primary_key", item.IsPrimaryKey)
                .AddParameter("modified_by", LoginStrategy.GetUserName());
            SetCustomFieldsForUpdate(command, item, true);
            command.ExecuteNonQueryManaged();
        }
    }
}
