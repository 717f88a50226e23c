/*
 * Writes business glossary data to the database: glossaries, terms, term types, term
 * relationships, data links and feedback counters. Each command is fetched by passing the running
 * method's own MethodBase to GetCommand. The ProcessSaving methods take change-tracked items and
 * sort them by their flags into delete, update and insert sets. Each set is handed, with its
 * per-item method, to one outer RunTransactionally call, and that call's transaction is passed
 * down to every step. Relationship updates are wrapped in removing and later restoring a unique
 * constraint and index. Term deletion builds text that moves the deleted terms' children up a
 * level and lowers the glossary feedback counters, reading data through the select-side
 * BusinessGlossariesCommandsBase.
 */
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Select.BusinessGlossaries;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.BusinessGlossary;
using Brivitro.Model.Data.BusinessGlossary.Interfaces;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.FeedbackWidgetData;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.BusinessGlossaries
{
    /// <summary>
    /// Generic over the ADO.NET connection type, so the same command logic serves any DbConnection
    /// subclass with a parameterless constructor, as the type constraint requires.
    /// </summary>
    public class BusinessGlossariesCommandsBase<ConnectionType>
        : Common.CommandsBase<ConnectionType>, Data.Base.Interfaces.Manipulation.BusinessGlossaries.IBusinessGlossariesCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Saves relationships edited from a term's point of view and returns false when nothing
        /// qualifies, without opening a transaction. Unselected items are ignored, whatever their
        /// other flags.
        /// </summary>
        public bool ProcessSavingTermsRelationships(IEnumerable<TermObjectWithRelationshipExtended> items, DbTransaction transaction = null)
        {
            // Only items that are selected and modified are saved. IsNew decides between insert
            // and update: {IsSelected=true, IsNew=false, IsModified=true} goes to the update set.
            var itemsToInsert = items.Where(x => x.IsSelected && x.IsNew && x.IsModified);
            var itemsToUpdate = items.Where(x => x.IsSelected && !x.IsNew && x.IsModified);

            // The Where filters are lazy, so each Count() call walks the items again.
            if (itemsToUpdate.Count() == 0 && itemsToInsert.Count() == 0)
                return false;

            // Everything below shares internalTransaction, so the constraint and index removal,
            // the updates and their restoration happen in the same transaction as the inserts.
            RunTransactionally(internalTransaction =>
            {
                if (itemsToUpdate.Count() > 0)
                {
                    // Removal order is constraint first, then index; the restore below goes in the
                    // opposite order, index first, then constraint.
                    if (CheckIfUkGlossaryTermRelationshipsConstraintExist(internalTransaction))
                        RemoveUkGlossaryTermRelationshipsConstraint(internalTransaction);
                    if (CheckIfUkGlossaryTermRelationshipsIndexExist(internalTransaction))
                        RemoveUkGlossaryTermRelationshipsIndex(internalTransaction);

                    // Casting to TermObjectWithRelationship lets the compiler bind the
                    // UpdateTermRelationship overload that reads the Relationship* properties.
                    RunTransactionally(UpdateTermRelationship, itemsToUpdate.Cast<TermObjectWithRelationship>().ToArray(), internalTransaction);

                    // Restored only if missing, so running this when the objects are already
                    // present adds nothing twice.
                    if (!CheckIfUkGlossaryTermRelationshipsIndexExist(internalTransaction))
                        AddUkGlossaryTermRelationshipsIndex(internalTransaction);
                    if (!CheckIfUkGlossaryTermRelationshipsConstraintExist(internalTransaction))
                        AddUkGlossaryTermRelationshipsConstraint(internalTransaction);
                }
                // Inserts run after the constraint and index are back in place, so new rows are
                // written while both exist.
                if (itemsToInsert.Count() > 0)
                {
                    RunTransactionally(InsertTermRelationship, itemsToInsert.Cast<TermObjectWithRelationship>().ToArray(), internalTransaction);
                }
            }, transaction);

            return true;
        }

        /// <summary>
        /// Saves relationships edited in a relationship list. Deletions run first, then updates,
        /// and the method returns false without a transaction when neither set has items.
        /// </summary>
        public bool ProcessSavingTermsRelationships(IEnumerable<TermRelationshipObjectExtended> items, DbTransaction transaction = null)
        {
            var itemsToDelete = items.Where(x => x.IsDeleted);
            // A row that is both deleted and modified is only deleted, because the update filter
            // excludes IsDeleted.
            var itemsToUpdate = items.Where(x => x.IsModified && !x.IsDeleted);

            if (itemsToDelete.Count() == 0 && itemsToUpdate.Count() == 0)
                return false;

            RunTransactionally(internalTransaction =>
            {
                if (itemsToDelete.Count() > 0)
                {
                    // Deletes run before the constraint and index are removed, so they happen
                    // while both still exist.
                    RunTransactionally(DeleteTermRelationship, itemsToDelete.Cast<TermRelationshipObject>().ToArray(), internalTransaction);
                }
                if (itemsToUpdate.Count() > 0)
                {
                    if (CheckIfUkGlossaryTermRelationshipsConstraintExist(internalTransaction))
                        RemoveUkGlossaryTermRelationshipsConstraint(internalTransaction);
                    if (CheckIfUkGlossaryTermRelationshipsIndexExist(internalTransaction))
                        RemoveUkGlossaryTermRelationshipsIndex(internalTransaction);

                    // The cast to TermRelationshipObject selects the UpdateTermRelationship
                    // overload that reads SourceTermId, DestinationTermId and Description.
                    RunTransactionally(UpdateTermRelationship, itemsToUpdate.Cast<TermRelationshipObject>().ToArray(), internalTransaction);

                    if (!CheckIfUkGlossaryTermRelationshipsIndexExist(internalTransaction))
                        AddUkGlossaryTermRelationshipsIndex(internalTransaction);
                    if (!CheckIfUkGlossaryTermRelationshipsConstraintExist(internalTransaction))
                        AddUkGlossaryTermRelationshipsConstraint(internalTransaction);
                }
            }, transaction);

            return true;
        }

        /// <summary>
        /// Inserts one relationship row. The current user name is sent both as creator and as last
        /// modifier.
        /// </summary>
        protected void InsertTermRelationship(TermObjectWithRelationship item, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("source_term_id", item.RelationshipSourceTermId)
                    .AddParameter("destination_term_id", item.RelationshipDestinationTermId)
                    .AddParameter("type_id", item.RelationshipTypeId)
                    .AddParameter("description", item.RelationshipDescription)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Updates the relationship identified by RelationshipId, sending every editable column, so
        /// values that were not changed are written back as they are.
        /// </summary>
        protected void UpdateTermRelationship(TermObjectWithRelationship item, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("relationship_id", item.RelationshipId)
                    .AddParameter("type_id", item.RelationshipTypeId)
                    .AddParameter("source_term_id", item.RelationshipSourceTermId)
                    .AddParameter("destination_term_id", item.RelationshipDestinationTermId)
                    .AddParameter("description", item.RelationshipDescription)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }
        /// <summary>
        /// Same parameters as the overload above, but filled from a TermRelationshipObject's own
        /// property names.
        /// </summary>
        protected void UpdateTermRelationship(TermRelationshipObject item, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("relationship_id", item.RelationshipId)
                    .AddParameter("type_id", item.RelationshipTypeId)
                    .AddParameter("source_term_id", item.SourceTermId)
                    .AddParameter("destination_term_id", item.DestinationTermId)
                    .AddParameter("description", item.Description)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }
        /// <summary>
        /// Deletes one relationship by its RelationshipId, which is sent under the parameter name
        /// object_id.
        /// </summary>
        protected void DeleteTermRelationship(TermRelationshipObject item, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("object_id", item.RelationshipId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Returns true only when the scalar is a positive number. A NULL result compares as false
        /// through the lifted &gt; operator, so both NULL and 0 mean the constraint is absent.
        /// </summary>
        protected bool CheckIfUkGlossaryTermRelationshipsConstraintExist(DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            return RunTransactionally(internalTransaction =>
            {
                return GetCommand(method, "Definition", internalTransaction)
                    .ExecuteScalarManaged<int?>() > 0;
            }, transaction);
        }

        /// <summary>
        /// Works the same way as the constraint check: NULL or 0 gives false, and for example 1
        /// gives true.
        /// </summary>
        protected bool CheckIfUkGlossaryTermRelationshipsIndexExist(DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            return RunTransactionally(internalTransaction =>
            {
                return GetCommand(method, "Definition", internalTransaction, true)
                    .ExecuteScalarManaged<int?>() > 0;
            }, transaction);
        }

        /// <summary>
        /// Takes no parameters; the command for this method is run as it is within the shared
        /// transaction.
        /// </summary>
        protected void RemoveUkGlossaryTermRelationshipsConstraint(DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, "Definition", internalTransaction, true)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        protected void RemoveUkGlossaryTermRelationshipsIndex(DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, "Definition", internalTransaction, true)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        protected void AddUkGlossaryTermRelationshipsConstraint(DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, "Definition", internalTransaction, true)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        protected void AddUkGlossaryTermRelationshipsIndex(DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, "Definition", internalTransaction, true)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Syncs data links for object-side items. A modified item whose selection differs from its
        /// saved state is deleted or inserted, and a modified item whose selection already matches
        /// its saved state causes no write.
        /// </summary>
        public void ProcessSavingDataLinks(IEnumerable<ObjectWithDataLinkExtended> items, DbTransaction transaction = null)
        {
            var modifiedItems = items.Where(x => x.IsModified);

            // Example: IsModified=true, IsCurrentlyAdded=true, IsSelected=false goes to the delete
            // set; IsSelected=true, IsCurrentlyAdded=false goes to the add set.
            var itemsToDelete = modifiedItems.Where(x => x.IsCurrentlyAdded && !x.IsSelected);
            var itemsToAdd = modifiedItems.Where(x => x.IsSelected && !x.IsCurrentlyAdded);

            // There is no early return here, so the transaction call runs even when both arrays
            // are empty. Deletes always run before inserts.
            RunTransactionally(internalTransaction =>
            {
                RunTransactionally(DeleteDataLink, itemsToDelete.Cast<ObjectWithDataLink>().ToArray(), internalTransaction);
                RunTransactionally(InsertDataLink, itemsToAdd.Cast<ObjectWithDataLink>().ToArray(), internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Sends MappingId as it is. The ILinkedObject overload below is the one that skips items
        /// without a mapping.
        /// </summary>
        protected void DeleteDataLink(ObjectWithDataLink item, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("object_id", item.MappingId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// For element-level links the element's type is stored instead of the object's. With
        /// ElementId null the ObjectType is sent; with ElementId 5 the ElementType is sent.
        /// </summary>
        protected void InsertDataLink(ObjectWithDataLink item, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("term_id", item.TermId)
                    .AddParameter("object_type", !item.ElementId.HasValue ? item.ObjectType : item.ElementType)
                    .AddParameter("objct_id", item.ObjectId)
                    .AddParameter("element_id", item.ElementId)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Same delete-then-insert sync as the object overload. This is the only
        /// ProcessSavingDataLinks overload that returns quietly for a null items sequence; the
        /// others hand it straight to Where.
        /// </summary>
        public void ProcessSavingDataLinks(IEnumerable<DataLinkObjectExtended> items, DbTransaction transaction = null)
        {
            if(items == null)
                return;

            var modifiedItems = items.Where(x => x.IsModified);

            var itemsToDelete = modifiedItems.Where(x => x.IsCurrentlyAdded && !x.IsSelected);
            var itemsToAdd = modifiedItems.Where(x => x.IsSelected && !x.IsCurrentlyAdded);

            RunTransactionally(internalTransaction =>
            {
                RunTransactionally(DeleteDataLink, itemsToDelete.Cast<Model.Data.BusinessGlossary.DataLinkObject>().ToArray(), internalTransaction);
                RunTransactionally(InsertDataLink, itemsToAdd.Cast<Model.Data.BusinessGlossary.DataLinkObject>().ToArray(), internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Uses the same IsModified, IsCurrentlyAdded and IsSelected rules as the other data-link
        /// overloads.
        /// </summary>
        public void ProcessSavingDataLinks(IEnumerable<TermObjectWithLinkExtended> items, DbTransaction transaction = null)
        {
            var modifiedItems = items.Where(x => x.IsModified);

            var itemsToDelete = modifiedItems.Where(x => x.IsCurrentlyAdded && !x.IsSelected);
            var itemsToAdd = modifiedItems.Where(x => x.IsSelected && !x.IsCurrentlyAdded);

            RunTransactionally(internalTransaction =>
            {
                RunTransactionally(DeleteDataLink, itemsToDelete.Cast<TermObjectWithLink>().ToArray(), internalTransaction);
                RunTransactionally(InsertDataLink, itemsToAdd.Cast<TermObjectWithLinkExtended>().ToArray(), internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Returns true only when a new link was inserted, and false when a matching link already
        /// exists.
        /// </summary>
        public bool InsertDataLinkIfNotExist(DataLinkObjectBase item, DbTransaction transaction = null)
        {
            var method = System.Reflection.MethodBase.GetCurrentMethod();

            var result = RunTransactionally(internalTransaction =>
            {
                // The select-side commands class gets the same configuration and runs its
                // existence check inside internalTransaction, so the check and the insert see the
                // same transactional state.
                var selectCommands = new Select.BusinessGlossaries.BusinessGlossariesCommandsBase<ConnectionType>(ConfigurationData, ConfigurationData.ConnectionString);
                var existing = selectCommands.CheckIfLinkExists(item, internalTransaction);
                if (!existing)
                {
                    // Insert link
                    InsertDataLink((ILinkDefined)item, internalTransaction);
                    // The explicit ILinkDefined cast picks the interface overload of
                    // InsertDataLink; if the item does not implement that interface, the cast
                    // throws InvalidCastException.
                    return true;
                }

                return false;
            }, transaction);
            return result;
        }

        /// <summary>
        /// Removes every link for one element, matched by object type together with element id.
        /// </summary>
        internal void DeleteElementDataLinks(string objectType, int elementId, DbTransaction transaction = null)
        {
            var method = System.Reflection.MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("object_type", objectType)
                    .AddParameter("element_id", elementId)
                    .ExecuteNonQueryManaged();
            }, transaction);
        }
        /// <summary>
        /// Unlike the ObjectWithDataLink overload, the object_type here is taken straight from the
        /// item, with no switch on ElementId.
        /// </summary>
        protected void InsertDataLink(ILinkDefined item, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("term_id", item.TermId)
                    .AddParameter("object_type", item.ObjectType)
                    .AddParameter("objct_id", item.ObjectId)
                    .AddParameter("element_id", item.ElementId)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        protected void DeleteDataLink(ILinkedObject item, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                // Items without a MappingId have no stored link, so nothing is sent for them,
                // though the transaction call still runs.
                if (item.MappingId.HasValue)
                {
                    GetCommand(method, internalTransaction)
                        .AddParameter("object_id", item.MappingId.Value)
                        .ExecuteNonQueryManaged();
                }
            }, transaction);
        }

        /// <summary>
        /// Only the configuration and the fixed string "Manipulation.BusinessGlossaries" reach the
        /// base constructor; connectionString is not passed on.
        /// </summary>
        public BusinessGlossariesCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Manipulation.BusinessGlossaries")
        { }

        public int? InsertBusinessGlossary(string title, System.Data.Common.DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            // Executes the insert and then reads GetIdentity on the same internalTransaction, and
            // returns that value as the new glossary's id.
            return RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("title", title)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                     .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();

                return GetIdentity(internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Runs directly on the given transaction rather than through RunTransactionally. The id is
        /// sent as text through ToString().
        /// </summary>
        public void UpdateBusinessGlossaryName(int? databaseId, System.Data.Common.DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                   .AddParameter("database_id", databaseId.ToString())
                   .AddParameter("modified_by", LoginStrategy.GetUserName())
                   .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// documentationId is sent under the name database_id. typeId and parentId may be null, for
        /// example for a term without a parent.
        /// </summary>
        public int? InsertTerm(int documentationId, int? typeId, int? parentId, string title, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            return RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("database_id", documentationId)
                    .AddParameter("type_id", typeId)
                    .AddParameter("parent_id", parentId)
                    .AddParameter("title", title)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();

                // The identity is read inside the same transaction right after the insert, so it
                // refers to this term's row.
                return GetIdentity(internalTransaction);
            }, transaction);
        }
        /// <summary>
        /// Like InsertTerm, but also stores the description and its plain-text form. GetCommand
        /// receives an extra true argument here.
        /// </summary>
        public int? InsertTermWithDescription(int documentationId, int? typeId, int? parentId, string title, string description,
          string descriptionPlain, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            return RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction, true)
                    .AddParameter("database_id", documentationId)
                    .AddParameter("type_id", typeId)
                    .AddParameter("parent_id", parentId)
                    .AddParameter("title", title)
                     .AddParameter("description", description)
                      .AddParameter("description_plain", descriptionPlain)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();

                return GetIdentity(internalTransaction);
            }, transaction);
        }
        public void UpdateTerm(TermObject item, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                // The command is kept in a variable because custom-field parameters have to be
                // added before it runs.
                var command = GetCommand(method, internalTransaction)
                    .AddParameter("term_id", item.TermId)
                    .AddParameter("type_id", item.TypeId)
                    .AddParameter("title", item.Title)
                    .AddParameter("description", item.Description)
                    .AddParameter("description_plain", item.DescriptionPlain)
                    .AddParameter("modified_by", LoginStrategy.GetUserName());

                // Requires that the TermObject can be cast to CustomFieldsData; the direct cast
                // throws InvalidCastException otherwise. This call has to come before
                // ExecuteNonQueryManaged, or the custom-field values would not be part of the
                // update.
                SetCustomFieldsForUpdate(command, (CustomFieldsData)item, true);

                command.ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Adds a feedback snapshot's five counters to glossary bgId. A null snapshot returns at
        /// once, without a command or transaction.
        /// </summary>
        public void IncreaseBusinessGlossaryFeedbackData(int bgId, BaseFeedbackWidgetDataObject feedbackData, System.Data.Common.DbTransaction transaction = null)
        {
            if (feedbackData is null)
            {
                return;
            }

            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                 .AddParameter("bg_id", bgId)
                 .AddParameter("comments_count", feedbackData.CommentsCount)
                 .AddParameter("todos_count", feedbackData.TodosCount)
                 .AddParameter("open_todos_count", feedbackData.OpenTodosCount)
                 .AddParameter("warnings_count", feedbackData.WarningsCount)
                 .AddParameter("open_warnings_count", feedbackData.OpenWarningsCount)
                 .AddParameter("modified_by", LoginStrategy.GetUserName())
                 .ExecuteNonQueryManaged();
            }, transaction);
        }
        /// <summary>
        /// Takes the same parameters as IncreaseBusinessGlossaryFeedbackData; the only difference
        /// is this method's own MethodBase passed to GetCommand. DeleteTerms calls it for each
        /// deleted term.
        /// </summary>
        public void DecreaseBusinessGlossaryFeedbackData(int bgId, BaseFeedbackWidgetDataObject feedbackData, System.Data.Common.DbTransaction transaction = null)
        {
            if (feedbackData is null)
            {
                return;
            }

            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                 .AddParameter("bg_id", bgId)
                 .AddParameter("comments_count", feedbackData.CommentsCount)
                 .AddParameter("todos_count", feedbackData.TodosCount)
                 .AddParameter("open_todos_count", feedbackData.OpenTodosCount)
                 .AddParameter("warnings_count", feedbackData.WarningsCount)
                 .AddParameter("open_warnings_count", feedbackData.OpenWarningsCount)
                 .AddParameter("modified_by", LoginStrategy.GetUserName())
                 .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Writes one value into one column for many terms. A null or empty id list does nothing.
        /// </summary>
        public void BulkCopyTermsUpdate(List<int> ids, string value, string fieldName, DbTransaction transaction = null)
        {
            if (ids == null || ids.Count == 0)
                return;

            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                // The value is a bound parameter, while the column name and the id list go through
                // AddCustomParameter. The ids are joined with commas, so [3, 7, 9] becomes
                // "3,7,9".
                GetCommand(method, internalTransaction)
                 .AddParameter("value", value)
                 .AddCustomParameter("FIELD_NAME", fieldName)
                 .AddCustomParameter("IDS", string.Join(",", ids))
                 .AddParameter("modified_by", LoginStrategy.GetUserName())
                 .ExecuteNonQueryManaged();
            }, transaction);
        }
        /// <summary>
        /// Updates several columns of one term. Keys are column names and values are their new
        /// values; a null or empty dictionary does nothing.
        /// </summary>
        public void BulkCopyTermsUpdateSingleTerm(int id, Dictionary<string, object> keyValuePairs, DbTransaction transaction = null)
        {
            if (keyValuePairs == null || keyValuePairs.Count == 0)
                return;

            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                var command = GetCommand(method, internalTransaction)
                 .AddParameter("term_id", id)
                 .AddParameter("modified_by", LoginStrategy.GetUserName());

                // SetFields adds both the SET list and one bound parameter for each key.
                SetFields(command, keyValuePairs);

                command.ExecuteNonQueryManaged();
            }, transaction);
        }
        protected void SetFields(DbCommand command, Dictionary<string, object> keyValuePairs)
        {
            StringBuilder builder = new StringBuilder();
            foreach (var item in keyValuePairs)
            {
                builder.Append(item.Key);
                builder.Append("=");
                builder.Append($"@{item.Key}");
                // A comma is left out only for the entry equal to the dictionary's last pair. The
                // foreach and LastOrDefault enumerate in the same order, so the list ends without
                // a trailing separator.
                if (!keyValuePairs.LastOrDefault().Equals(item))
                {
                    builder.Append(", ");
                }
                command.AddParameter(item.Key, item.Value);
            }
            command.AddCustomParameter("UPDATE_FIELDS", builder.ToString());
        }
        public void UpdateTermTitle(int termId, string title, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                 .AddParameter("term_id", termId)
                 .AddParameter("title", title)
                 .AddParameter("modified_by", LoginStrategy.GetUserName())
                 .ExecuteNonQueryManaged();
            }, transaction);
        }
        /// <summary>
        /// Inserts a term type and returns its identity read in the same transaction; iconId may be
        /// null.
        /// </summary>
        public int? InsertTermType(string title, int? iconId, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            return RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("title", title)
                    .AddParameter("icon_id", iconId)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();

                return GetIdentity(internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Deletes terms together with their feedback counters and moves each deleted term's
        /// children up a level. A null or empty array does nothing.
        /// </summary>
        public void DeleteTerms(Data.Base.Commands.Parameters.Types.Term[] terms, DbTransaction transaction = null)
        {
            if (terms == null || terms.Length == 0)
                return;

            var method = MethodBase.GetCurrentMethod();

            // Created before the transaction starts, and used inside it to read feedback data for
            // each term.
            var feedbackCommands = new Select.BusinessGlossaries.BusinessGlossariesCommandsBase<ConnectionType>(ConfigurationData, ConfigurationData.ConnectionString);

            RunTransactionally(internalTransaction =>
            {
                var ids = terms.Select(x => x.Id);

                var parentQuery = new StringBuilder();

                foreach (var term in terms)
                {
                    // Builds literal SQL text so that children of the term take over its parent,
                    // or NULL when it has none. For example, rows with parent_id 12 get parent_id
                    // 4 when term 12 has ParentId 4. Single quotes in the user name are doubled to
                    // keep the literal intact.
                    parentQuery.AppendLine($@"UPDATE [glossary_terms]
                                  SET
                                      [parent_id] = {term.ParentId?.ToString() ?? "NULL"},
                                      [modified_by] = '{LoginStrategy.GetUserName()?.Replace("'", "''")}'
                                  WHERE [parent_id] = {term.Id}
                                        OR {term.ParentId?.ToString() ?? "NULL"} IS NULL
                                        AND [parent_id] IS NULL;");

                    // Feedback is read for one term at a time, before the delete command runs, so
                    // the term still exists when its counts are read.
                    var feedbackData = feedbackCommands.GetMovedTermsFeedbackData(internalTransaction, new int[] { term.Id });
                    // A term without a DatabaseId is sent as bgId -1.
                    DecreaseBusinessGlossaryFeedbackData(term.DatabaseId ?? -1, feedbackData, internalTransaction);
                }

                // A single command receives the comma-joined ids and all the reparenting
                // statements together.
                GetCommand(method, internalTransaction)
                    .AddCustomParameter("IDS", String.Join(",", ids))
                    .AddCustomParameter("PARENT_QUERY", parentQuery.ToString())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        /// <summary>
        /// Deletes terms with the same reparenting text as DeleteTerms, but leaves the feedback
        /// counters unchanged and uses the given transaction directly.
        /// </summary>
        public void DeleteTermsCE(Data.Base.Commands.Parameters.Types.Term[] terms, DbTransaction transaction = null)
        {
            if (terms == null || terms.Length == 0)
                return;

            var parentQuery = new StringBuilder();

            foreach (var term in terms)
            {
                parentQuery.AppendLine($@"UPDATE [glossary_terms]
                            SET
                                [parent_id] = {term.ParentId?.ToString() ?? "NULL"},
                                [modified_by] = '{LoginStrategy.GetUserName()?.Replace("'", "''")}'
                            WHERE [parent_id] = {term.Id}
                                OR {term.ParentId?.ToString() ?? "NULL"} IS NULL
                                AND [parent_id] IS NULL;
                                GO");
            }

            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction)
                            .AddCustomParameter("IDS", String.Join(",", terms.Select(x => x.Id)))
                            .AddCustomParameter("PARENT_QUERY", parentQuery.ToString());

            // GO is a batch separator for SQL tools rather than a server statement. CommandText is
            // therefore read after both custom parameters are added, split on each "GO", and each
            // piece is run in order on the same transaction.
            var commands = command.CommandText.Split(new string[] { "GO" }, StringSplitOptions.None);

            foreach (var commandText in commands)
            {
                CreateCommand(commandText, transaction).ExecuteNonQueryManaged();
            }
        }

        /// <summary>
        /// Moves a single term to a new documentation and parent; either target may be null.
        /// </summary>
        public void ChangeTermParent(int objectId, int? newDocumentationId, int? newParentId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("term_id", objectId)
                .AddParameter("new_documentation_id", newDocumentationId)
                .AddParameter("new_parent_id", newParentId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Moves every term that currently has currentParentId as its parent, using the same
        /// targets as ChangeTermParent.
        /// </summary>
        public void ChangeTermsParent(int? currentParentId, int? newDocumentationId, int? newParentId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("current_parent_id", currentParentId)
                .AddParameter("new_documentation_id", newDocumentationId)
                .AddParameter("new_parent_id", newParentId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }
    }
}
