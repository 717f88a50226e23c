/*
 * Writes ERD layout data (nodes, links, node columns and Post-its) through SQL commands. Each
 * public method either runs one command or splits a batch into action groups for
 * RunTransactionally. Single-item methods pass their own MethodBase and an optional transaction to
 * GetCommand, fill named parameters, and stamp the user name from LoginStrategy into created_by
 * and modified_by. Batch methods route items by fields on the items: a missing or negative Id, or
 * the Selected flag. The two methods that read GetIdentity write the new key back onto the passed
 * object, so callers see it after the call.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Tables;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Actions;
using System;
using System.Data.Common;
using System.Linq;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Base.Interfaces.Manipulation.Erd;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Erd
{
    /// <summary>
    /// ConnectionType must be a DbConnection with a public parameterless constructor, and the same
    /// type argument is reused when InsertErdLink builds a RelationsCommandsBase to check a
    /// relation.
    /// </summary>
    public class ErdCommandsBase<ConnectionType> : CommandsBase<ConnectionType>,
        IErdCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Erd commands constructor
        /// </summary>        
        public ErdCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Manipulation.Erd")
        {
        }

        /// <summary>
        /// Inserts or updates ERD nodes
        /// </summary>
        /// <param name="items">ERD nodes</param>
        public void InsertOrUpdateErdNodes(ErdNode[] items, DbTransaction transaction = null)
        {
            // Only nodes whose Id has no value go to the insert group, but the two update groups
            // receive every item, including those being inserted. The Where is materialised with
            // ToArray before RunTransactionally is called, so the insert selection is fixed from
            // the Ids as they stand on entry, even though InsertErdNode later assigns Ids.
            RunTransactionally(transaction,
                new ActionData<ErdNode>(InsertErdNode, items.Where(x => !x.Id.HasValue).ToArray()),
                new ActionData<ErdNode>(UpdateErdNode, items),
                new ActionData<ErdNode>(UpdateErdNodeDescriptionAndTitle, items)
                );
        }

        /// <summary>
        /// Inserts an ERD node
        /// </summary>
        /// <param name="item">ERD node</param>
        public void InsertErdNode(ErdNode item, DbTransaction transaction = null)
        {
            // The method is captured outside the lambda because, inside it, GetCurrentMethod would
            // report the lambda rather than InsertErdNode.
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            // The command and the identity read share internalTransaction, so GetIdentity is asked
            // within the same transaction that performed the insert.
            int? returningId = RunTransactionally(internalTransaction =>
            {
                // item.Id is sent as node_id even when it is null, which is the case for nodes
                // selected by InsertOrUpdateErdNodes.
                GetCommand(method, internalTransaction).AddParameter("node_id", item.Id)
                    .AddParameter("table_id", item.TableId)
                    .AddParameter("pos_x", item.PositionX)
                    .AddParameter("pos_y", item.PositionY)
                    .AddParameter("module_id", item.ModuleId)
                    .AddParameter("color", item.Color)
                    .AddParameter("width", item.Width)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();

                // The value returned here becomes returningId. A null result leaves item.Id
                // untouched.
                return GetIdentity(internalTransaction);
            }, transaction);

            // The key is written back only when the node had none. Example: Id null and identity
            // 42 gives Id 42. A node that already had Id 7 keeps 7 whatever GetIdentity returned.
            if (item.Id == null && returningId != null)
            {
                item.Id = returningId;
            }
        }

        /// <summary>
        /// Updates an ERD node
        /// </summary>
        /// <param name="item">ERD node</param>
        public void UpdateErdNode(ErdNode item, DbTransaction transaction = null)
        {
            // No node id is sent. The parameters are table_id, module_id and the layout values,
            // together with the current user as modified_by.
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", item.TableId)
                .AddParameter("pos_x", item.PositionX)
                .AddParameter("pos_y", item.PositionY)
                .AddParameter("module_id", item.ModuleId)
                .AddParameter("color", item.Color)
                .AddParameter("width", item.Width)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Updates an ERD node description and title
        /// </summary>
        /// <param name="item">ERD node</param>
        public void UpdateErdNodeDescriptionAndTitle(ErdNode item, DbTransaction transaction = null)
        {
            // Only table_id, title and modified_by are sent to this command.
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", item.TableId)
                .AddParameter("title", item.Title)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Deletes ERD nodes
        /// </summary>
        /// <param name="ids">ERD node ids</param>
        public void DeleteErdNodes(int[] ids, DbTransaction transaction = null)
        {
            // Each plain int becomes an ObjectId with only BaseId set, which is the shape the
            // single-item delete methods read.
            ObjectId[] idObjects = ids.Select(o => new ObjectId() { BaseId = o }).ToArray();

            // The group that removes a node's columns is listed ahead of the group that removes
            // the node itself, and both receive the same id objects.
            RunTransactionally(transaction,
                new ActionData<ObjectId>(DeleteErdNodeColumnFromNode, idObjects),
                new ActionData<ObjectId>(DeleteErdNode, idObjects)
                );
        }

        /// <summary>
        /// Deletes an ERD node column from node
        /// </summary>
        /// <param name="nodeId">ERD node id</param>
        public void DeleteErdNodeColumnFromNode(ObjectId nodeId, DbTransaction transaction = null)
        {
            // Uses the ExecuteNonQueryManaged overload that takes one parameter name and value
            // directly, here node_id from BaseId.
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction).ExecuteNonQueryManaged("node_id", nodeId.BaseId);
        }

        /// <summary>
        /// Deletes an ERD node column by column ID
        /// </summary>
        /// <param name="columnId">Column id</param>
        public void DeleteErdNodeColumnByColumnId(int columnId, DbTransaction transacion = null)
        {
            // Targets rows by column_id rather than by node, and it is not one of the actions
            // queued by DeleteErdNodes.
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transacion).AddParameter("column_id", columnId).ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Deletes an ERD node
        /// </summary>
        /// <param name="nodeId">ERD node id</param>
        public void DeleteErdNode(ObjectId nodeId, DbTransaction transaction = null)
        {
            // Same single-parameter form as DeleteErdNodeColumnFromNode, keyed by node_id.
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction).ExecuteNonQueryManaged("node_id", nodeId.BaseId);
        }

        /// <summary>
        /// Inserts or updates ERD links
        /// </summary>
        /// <param name="items">ERD links</param>
        public void InsertOrUpdateErdLinks(ErdLink[] items, DbTransaction transaction = null)
        {
            // Every link is handed to both the insert group and the update group; no Id or flag
            // separates them here.
            RunTransactionally(transaction,
                new ActionData<ErdLink>(InsertErdLink, items),
                new ActionData<ErdLink>(UpdateErdLink, items)
                );
        }

        /// <summary>
        /// Inserts an ERD link
        /// </summary>
        /// <param name="item">ERD link</param>
        public void InsertErdLink(ErdLink item, DbTransaction transaction = null)
        {
            // Any exception from the insert is examined rather than propagated straight away.
            try
            {
                GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                    .AddParameter("module_id", item.ModuleId)
                    .AddParameter("relation_id", item.RelationId)
                    .AddParameter("show_label", item.ShowLabel ? 1 : 0)
                    .AddParameter("show_join_condition", item.ShowJoinCondition ? 1 : 0)
                    .AddParameter("hidden", item.Hidden ? 1 : 0)
                    .AddParameter("link_style", item.LinkStyle)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }
            catch (Exception)
            {
                // A separate RelationsCommandsBase is created from this instance's configuration
                // and its connection string. The check that follows is not given the transaction.
                RelationsCommandsBase<ConnectionType> relationsCommands = new RelationsCommandsBase<ConnectionType>(ConfigurationData, ConfigurationData.ConnectionString);
                // If the relation still exists, the original exception is rethrown unchanged. If
                // it does not exist, the exception is swallowed and the link is silently not
                // inserted.
                if (relationsCommands.CheckRelationExist(item.RelationId))
                {
                    // A bare throw keeps the original stack trace.
                    throw;
                }
            }
        }

        /// <summary>
        /// Updates an ERD link
        /// </summary>
        /// <param name="item">ERD link</param>
        public void UpdateErdLink(ErdLink item, DbTransaction transaction = null)
        {
            // Sends the same fields as InsertErdLink except created_by.
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("module_id", item.ModuleId)
                .AddParameter("relation_id", item.RelationId)
                .AddParameter("show_label", item.ShowLabel)
                .AddParameter("show_join_condition", item.ShowJoinCondition ? 1 : 0)
                .AddParameter("hidden", item.Hidden ? 1 : 0)
                .AddParameter("link_style", item.LinkStyle)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Inserts or deletes ERD node columns
        /// </summary>
        /// <param name="items">ERD node columns</param>
        public void InsertOrDeleteErdNodeColumns(ErdNodeColumn[] items, DbTransaction transaction = null)
        {
            // A column is deleted only if it is unselected and already has an Id. Example:
            // {Selected=false, Id=3} yields an ObjectId with BaseId 3, while {Selected=false,
            // Id=null} is skipped entirely.
            ObjectId[] deletedItems = items.Where(x => !x.Selected && x.Id != null).Select(x => new ObjectId() { BaseId = x.Id.Value }).ToArray();
            // Every selected column is inserted whether or not it already has an Id. For example,
            // {Selected=true, Id=5} goes to InsertErdNodeColumn.
            ErdNodeColumn[] insertedItems = items.Where(x => x.Selected).ToArray();
            // Inserts are listed before deletes. Because the two arrays are filtered on Selected,
            // no item appears in both.
            RunTransactionally(transaction,
                new ActionData<ErdNodeColumn>(InsertErdNodeColumn, insertedItems),
                new ActionData<ObjectId>(DeleteErdNodeColumn, deletedItems)
                );
        }

        /// <summary>
        /// Inserts an ERD node column
        /// </summary>
        /// <param name="nodeColumn">ERD node column</param>
        public void InsertErdNodeColumn(ErdNodeColumn nodeColumn, DbTransaction transaction = null)
        {
            // Links a table column to a node within a module. No user name is sent for this
            // command.
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("module_id", nodeColumn.ModuleId)
                .AddParameter("node_id", nodeColumn.NodeId)
                .AddParameter("column_id", nodeColumn.ColumnId)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Deletes an ERD node column
        /// </summary>
        /// <param name="nodeColumnId">ERD node column id</param>
        public void DeleteErdNodeColumn(ObjectId nodeColumnId, DbTransaction transaction = null)
        {
            // Deletes by node_column_id, the Id the column carried when the batch was split.
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction).ExecuteNonQueryManaged("node_column_id", nodeColumnId.BaseId);
        }

        /// <summary>
        /// Inserts or updates ERD Post-its
        /// </summary>
        /// <param name="items">ERD Post-its</param>
        public void InsertOrUpdateErdPostIts(ErdPostIt[] items, DbTransaction transaction = null)
        {
            // A negative Id marks a Post-it not yet stored. For example, Id -1 is inserted.
            ErdPostIt[] insertedItems = items.Where(x => x.Id < 0).ToArray();
            // Zero and positive Ids are updated, so Id 0 counts as existing.
            ErdPostIt[] updatedItems = items.Where(x => x.Id >= 0).ToArray();

            // The two arrays are disjoint because the Id tests are complementary.
            RunTransactionally(transaction,
                new ActionData<ErdPostIt>(InsertErdPostIt, insertedItems),
                new ActionData<ErdPostIt>(UpdateErdPostIt, updatedItems)
                );
        }

        /// <summary>
        /// Inserts an ERD Post-it
        /// </summary>
        /// <param name="item">ERD Post-it</param>
        public void InsertErdPostIt(ErdPostIt item, DbTransaction transaction = null)
        {
            // Captured outside the lambda for the same reason as in InsertErdNode.
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            int? returningId = RunTransactionally(internalTransaction =>
            {
                // The negative placeholder Id is sent as post_it_id alongside the layout and text
                // fields.
                GetCommand(method, internalTransaction)
                    .AddParameter("post_it_id", item.Id)
                    .AddParameter("module_id", item.ModuleId)
                    .AddParameter("pos_x", item.PositionX)
                    .AddParameter("pos_y", item.PositionY)
                    .AddParameter("pos_z", item.PositionZ)
                    .AddParameter("color", item.Color)
                    .AddParameter("width", item.Width)
                    .AddParameter("height", item.Height)
                    .AddParameter("text", item.Text)
                    .AddParameter("text_position", item.TextPosition)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();

                // Read inside internalTransaction so the identity comes from the same transaction
                // as the insert.
                return GetIdentity(internalTransaction);
            }, transaction);

            // The key is written back only while Id is still negative and an identity came back.
            // For example, Id -2 with identity 15 becomes 15, and a null identity leaves -2 in
            // place.
            if (item.Id < 0 && returningId != null)
            {
                item.Id = returningId.Value;
            }
        }

        /// <summary>
        /// Updates an ERD Post-it
        /// </summary>
        /// <param name="item">ERD Post-it</param>
        public void UpdateErdPostIt(ErdPostIt item, DbTransaction transaction = null)
        {
            // Unlike UpdateErdNode, the row key post_it_id is sent, together with every editable
            // field and modified_by.
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("post_it_id", item.Id)
                .AddParameter("pos_x", item.PositionX)
                .AddParameter("pos_y", item.PositionY)
                .AddParameter("pos_z", item.PositionZ)
                .AddParameter("color", item.Color)
                .AddParameter("width", item.Width)
                .AddParameter("height", item.Height)
                .AddParameter("text", item.Text)
                .AddParameter("text_position", item.TextPosition)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Deletes ERD Post-its
        /// </summary>
        /// <param name="ids">ERD Post-its id</param>
        public void DeleteErdPostIts(int[] ids, DbTransaction transaction = null)
        {
            // Wraps each id as an ObjectId, as DeleteErdNodes does.
            ObjectId[] idObjects = ids.Select(o => new ObjectId() { BaseId = o }).ToArray();

            // A single action group is used, so every Post-it delete runs through the one
            // RunTransactionally call with the caller's transaction.
            RunTransactionally(transaction,
                new ActionData<ObjectId>(DeleteErdPostIt, idObjects)
                );
        }

        /// <summary>
        /// Deletes an ERD Post-it
        /// </summary>
        /// <param name="postItId">ERD Post-it id</param>
        public void DeleteErdPostIt(ObjectId postItId, DbTransaction transaction = null)
        {
            // Uses the single-parameter ExecuteNonQueryManaged overload with post_it_id.
            GetCommand(System.Reflection.MethodBase.GetCurrentMethod(), transaction).ExecuteNonQueryManaged("post_it_id", postItId.BaseId);
        }
    }
}
