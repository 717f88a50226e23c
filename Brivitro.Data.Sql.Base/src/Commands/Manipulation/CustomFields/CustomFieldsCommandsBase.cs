/*
 * Writes custom field definitions, their documentation links and the values stored for each
 * object, and rebuilds a field's list of single values. Public entry points sort incoming items
 * into insert, update and delete sets. Each set goes to RunTransactionally with the method to
 * apply per item, together with the caller's transaction. Values are read through the Select-side
 * CustomFieldsCommandsBase sharing this Connection, split and trimmed by PrepareSingleValues, then
 * the field's stored values are deleted and rewritten in batched UNION ALL inserts. Long steps
 * report through ExecutionParameters.UpdateProgressAction and, when it returns Cancel, set
 * TransactionStatus to Rollback and return early. No SQL text is held here: each write gets its
 * command from GetCommand using its own MethodBase.
 */
using Brivitro.Data.Base.Commands.Parameters.Delegates;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Base.Interfaces.Manipulation.CustomFields;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.CustomFields;
using CustomField = Brivitro.Data.Base.Commands.Parameters.Types.CustomField;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.CustomFields
{
    /// <summary>
    /// Write commands for custom fields over any DbConnection type with a parameterless
    /// constructor. The same type argument is used to create the Select-side
    /// CustomFieldsCommandsBase that reads values and titles on this object's Connection.
    /// </summary>
    public class CustomFieldsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ICustomFieldsCommands
        where ConnectionType : DbConnection, new() 
    {
        /// <summary>
        /// Longest single entry kept, in characters. GetSingleValueOfCustomField cuts longer
        /// trimmed entries to this length. It is virtual, so a derived class can set its own limit.
        /// </summary>
        protected virtual int MaxValueLength { get; set; } = 100;
        /// <summary>
        /// Rows per insert command in InsertAllCustomFieldValuesByBulkInserts. Each row adds two
        /// parameters, so the default of 250 gives 500 parameters per command.
        /// </summary>
        protected virtual int BatchSize { get; set; } = 250;
        /// <summary>
        /// Only a comma splits entries; spaces around the pieces are removed later by Trim, not by
        /// the split.
        /// </summary>
        private static char[] CustomFieldsValuesSeparator = new char[] { ',' };

        public CustomFieldsCommandsBase(Configuration.ConfigurationDataBase configurationData, string connectionString) 
            : base(configurationData, "Manipulation.CustomFields")
        {
        }
        /// <summary>
        /// Reads every stored value of the field and turns them into single entries via
        /// PrepareSingleValues. If the progress callback asks to cancel, it marks the run for
        /// rollback and returns an empty array instead, so callers still get a non-null result.
        /// </summary>
        protected ValueOfCustomField[] LoadCustomFieldSingleValues(ExecutionParameters executionParameters, CustomField customField, DbTransaction transaction = null)
        {
            return RunTransactionally((internalTransaction) =>
            {
                if (executionParameters?.UpdateProgressAction?.Invoke(null, null, "Loading field " + customField.Title + " values")?.Cancel == true)
                {
                    executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
                    return new ValueOfCustomField[0];
                }
                var customFieldsCommand = new Select.CustomFields.CustomFieldsCommandsBase<ConnectionType>(ConfigurationData, ConfigurationData.ConnectionString);
                // Sharing this object's Connection makes the read run on the same connection as
                // the surrounding writes.
                customFieldsCommand.SetConnection(Connection);
                var objectTypeIdValues = customFieldsCommand.GetCustomFieldValues(customField.FieldName, transaction);
                return PrepareSingleValues(customField, objectTypeIdValues);
            }
            , transaction);
        }
        /// <summary>
        /// Maps each stored value to one or more ValueOfCustomField, each keeping the
        /// ObjectTypeIdValue it came from, so one object can yield several entries. Only
        /// GeneralTypeChange decides whether values are split. The result is never null, and an
        /// empty input gives an empty array.
        /// </summary>
        protected ValueOfCustomField[] PrepareSingleValues(CustomField customField, IEnumerable<ObjectTypeIdValue> customFieldValues)
        {
            ValueOfCustomField[] result = null;
            // For NormalToOpenMultipleValuesDefinition one stored value can hold several entries separated by
            // commas. For example, "a, b,,c " yields "a", "b" and "c". Empty and whitespace-only
            // pieces are dropped.
            if (customField.GeneralTypeChange == CustomField.GeneralTypeChangeEnum.NormalToOpenMultipleValuesDefinition)
            {
                result = customFieldValues.SelectMany(x =>
                {
                    if (x.Value != null)
                    {
                        // get single values separated by , and remove leading and trailing spaces
                        return x.Value.Split(CustomFieldsValuesSeparator, StringSplitOptions.RemoveEmptyEntries).Where(y => !string.IsNullOrWhiteSpace(y))
                        .Select(y => GetSingleValueOfCustomField(x, y));
                    }
                    // A null stored value yields no entries, so Split is never called on null.
                    return new ValueOfCustomField[0];
                }).ToArray();

            }
            else
            {
                // Without splitting, a value that is null, empty or only whitespace is dropped.
                // Every other value becomes exactly one entry, trimmed and possibly cut to
                // MaxValueLength.
                result = customFieldValues.Where(y => !string.IsNullOrWhiteSpace(y.Value))
                .Select(x => GetSingleValueOfCustomField(x, x.Value)).ToArray();
            }
            return result;
        }

        /// <summary>
        /// Trims first and measures afterwards, so surrounding spaces never count towards
        /// MaxValueLength. Example with the default of 100: a 130-character value with no outer
        /// spaces keeps its first 100 characters, and "  abc  " becomes "abc".
        /// </summary>
        private ValueOfCustomField GetSingleValueOfCustomField(ObjectTypeIdValue objectTypeIdValue, string singleValue)
        {
            singleValue = singleValue?.Trim();
            if (singleValue?.Length > MaxValueLength)
            {
                return new ValueOfCustomField(objectTypeIdValue, new string(singleValue.Take(MaxValueLength).ToArray()));
            }
            else
            {
                return new ValueOfCustomField(objectTypeIdValue, singleValue);
            }
        }

        /// <summary>
        /// Selected items without an id are inserted, selected items with an id are updated, and
        /// unselected items with an id are deleted. Unselected items without an id are ignored. The
        /// three sets are handed to the inner RunTransactionally in the order insert, update,
        /// delete, inside an outer call that receives the caller's transaction.
        /// </summary>
        public void InsertOrUpdateOrDeleteDocumentationCustomFields(DocumentationCustomField[] items, DbTransaction transaction = null)
        {
            var itemsToInsert = items.Where(x => x.IsSelected && !x.DocumentationCustomFieldId.HasValue).ToArray();
            var itemsToUpdate = items.Where(x => x.IsSelected && x.DocumentationCustomFieldId.HasValue).ToArray();
            var itemsToDelete = items.Where(x => !x.IsSelected && x.DocumentationCustomFieldId.HasValue).ToArray();

            RunTransactionally(internalTransaction =>
            {
                RunTransactionally(internalTransaction, new ActionData<DocumentationCustomField>(InsertDocumentationCustomField, itemsToInsert), new ActionData<DocumentationCustomField>(UpdateDocumentationCustomField, itemsToUpdate), new ActionData<DocumentationCustomField>(DeleteDocumentationCustomField, itemsToDelete));
            }, transaction);
        }
        private void InsertDocumentationCustomField(DocumentationCustomField customField, DbTransaction transaction = null)
        {

            // Links the field to a database with its extended property, and both created_by and
            // modified_by get the current user from LoginStrategy. GetCommand is given this
            // method's own MethodBase, as in every write below, so the command is chosen from the
            // method rather than written here.
            GetCommand(MethodBase.GetCurrentMethod(), transaction).AddParameter("custom_field_id", customField.CustomFieldId).AddParameter("database_id", customField.DatabaseId).AddParameter("extended_property", customField.ExtendedProperty).AddParameter("created_by", Data.Base.Tools.LoginStrategy.GetUserName()).AddParameter("modified_by", Data.Base.Tools.LoginStrategy.GetUserName()).ExecuteNonQueryManaged();
        }
        private void UpdateDocumentationCustomField(DocumentationCustomField customField, DbTransaction transaction = null)
        {

            // Only the extended property and the modifier are sent; the link is identified by
            // DocumentationCustomFieldId, which the sorting above guarantees is set.
            GetCommand(MethodBase.GetCurrentMethod(), transaction).AddParameter("documentation_custom_field_id", customField.DocumentationCustomFieldId).AddParameter("extended_property", customField.ExtendedProperty).AddParameter("modified_by", Data.Base.Tools.LoginStrategy.GetUserName()).ExecuteNonQueryManaged();
        }
        private void DeleteDocumentationCustomField(DocumentationCustomField customField, DbTransaction transaction = null)
        {

            GetCommand(MethodBase.GetCurrentMethod(), transaction).AddParameter("documentation_custom_field_id", customField.DocumentationCustomFieldId).ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Removes documentation links by the field's CustomFieldId rather than by link id; used
        /// while deleting the field itself.
        /// </summary>
        private void DeleteDocumentationCustomFieldByFieldId(CustomField field, DbTransaction transaction = null)
        {

            GetCommand(MethodBase.GetCurrentMethod(), transaction).AddParameter("custom_field_id", field.CustomFieldId).ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Builds entries from one object's value, then passes them to
        /// AddCustomFieldsDictionaryValues. That method first calls
        /// DeleteCustomFieldDictionaryValues for the field and then inserts. With null execution
        /// parameters there is no progress reporting and no cancel.
        /// </summary>
        public void InsertAllCustomFieldValues(CustomField customField, ValueOfCustomField singleValue, DbTransaction transaction = null)
        {
            var singleValues = PrepareSingleValues(customField, new List<ObjectTypeIdValue>() { singleValue.ObjectTypeIdValue });
            AddCustomFieldsDictionaryValues(null, customField, singleValues, transaction);
        }
        /// <summary>
        /// Reload path used when a field turns into an open definition: check for cancel, load and
        /// split all current values, then replace the field's stored values. It is virtual, so a
        /// derived class can change the whole sequence.
        /// </summary>
        protected virtual void LoadAndInsertAllCustomFieldValues(ExecutionParameters executionParameters, CustomField customField, DbTransaction transaction = null)
        {
            if (executionParameters?.UpdateProgressAction?.Invoke(null, null, "Processing field " + customField.Title + " values")?.Cancel == true)
            {
                executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
                return;
            }
            var singleValues = LoadCustomFieldSingleValues(executionParameters, customField, transaction);
            AddCustomFieldsDictionaryValues(executionParameters, customField, singleValues, transaction);
        }
        /// <summary>
        /// Write step used by AddCustomFieldsDictionaryValues. By default it sends batched
        /// multi-row inserts, and a derived class can override it.
        /// </summary>
        protected virtual void InsertAllCustomFieldValues(ExecutionParameters executionParameters, CustomField customField, ValueOfCustomField[] singleValues, DbTransaction transaction = null)
        {
            InsertAllCustomFieldValuesByBulkInserts(executionParameters, customField, singleValues, transaction);
        }

        protected void InsertAllCustomFieldValuesByBulkInserts(ExecutionParameters executionParameters, CustomField customField, ValueOfCustomField[] singleValues, DbTransaction transaction = null)
        {
            RunTransactionally((internalTransaction) =>
            {

                // inserts are performed in batches
                int singleValuesBatchCount = singleValues.Length / BatchSize + (singleValues.Length % BatchSize > 0 ? 1 : 0);
                // The batch count above is the ceiling of Length / BatchSize. Example with
                // BatchSize 250: 600 values give 600 / 250 = 2, plus 1 for the remainder of 100,
                // so 3 batches of 250, 250 and 100. With no values the count is 0, the loop never
                // runs and only this first progress call is made.
                if (executionParameters?.UpdateProgressAction?.Invoke(0, singleValuesBatchCount, "Saving field " + customField.Title + " values")?.Cancel == true)
                {
                    executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
                    return;
                }
                // Every batch holds at least one row because the count is rounded up, so
                // InsertCustomFieldValues never receives an empty array.
                for (int i = 0; i < singleValuesBatchCount; i++)
                {
                    InsertCustomFieldValues(customField, singleValues.Skip(BatchSize * i).Take(BatchSize).ToArray(), transaction);
                    // Progress is reported after each batch with its zero-based index, so after
                    // the last of 3 batches the callback sees 2 of 3. A cancel here comes after
                    // earlier batches were already executed; setting TransactionStatus to Rollback
                    // is the only signal sent back.
                    if (executionParameters?.UpdateProgressAction?.Invoke(i, singleValuesBatchCount, "Saving field " + customField.Title + " values") ?.Cancel== true)
                    {
                        executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
                        return;
                    }
                }
            }, transaction);
        }
        /// <summary>
        /// Replaces the stored values of one field in this order: check for cancel, prepare a
        /// Select command on the same Connection, delete the old values, then write the new ones
        /// through the virtual InsertAllCustomFieldValues. The delete and the insert share the
        /// internal transaction, and executionParameters is also handed to RunTransactionally.
        /// </summary>
        private void AddCustomFieldsDictionaryValues(ExecutionParameters executionParameters, CustomField customField, ValueOfCustomField[] singleValues, DbTransaction transaction = null)
        {
            // clear old records
            RunTransactionally(internalTransaction =>
            {
                if (executionParameters?.UpdateProgressAction?.Invoke(null, null, "Loading field " + customField.Title + " values")?.Cancel == true)
                {
                    executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
                    return;
                }
                var customFieldsCommand = new Select.CustomFields.CustomFieldsCommandsBase<ConnectionType>(ConfigurationData, ConfigurationData.ConnectionString);
                customFieldsCommand.SetConnection(Connection);
                // start create command for loading values
                customFieldsCommand.GetCustomFieldValues(customField.FieldName, internalTransaction);
                DeleteCustomFieldDictionaryValues(executionParameters, customField, internalTransaction);
                InsertAllCustomFieldValues(executionParameters, customField, singleValues, internalTransaction);
            }
            , transaction, executionParameters);
        }
        /// <summary>
        /// Cancel-aware wrapper that deletes stored values by the field's id alone, passing null
        /// for object type and object id.
        /// </summary>
        private void DeleteCustomFieldDictionaryValues(ExecutionParameters executionParameters, CustomField customField, DbTransaction transaction = null)
        {
            if (executionParameters?.UpdateProgressAction?.Invoke(null, null, "Cleansing field " + customField.Title + " values")?.Cancel == true)
            {
                executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
                return;
            }
            DeleteCustomFieldObjectValues(customField.CustomFieldId, null, null, transaction);
        }
        private void InsertCustomFieldValues(CustomField customField, ValueOfCustomField[] rows, DbTransaction transaction = null)
        {
            // Builds one insert for the whole batch. Each row becomes a SELECT of field id, object
            // type, object id and value, and the SELECTs are joined with UNION ALL into the ROWS
            // custom parameter.
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            List<string> customFieldValueQueries = new List<string>();
            var unionAll = Environment.NewLine + "UNION ALL" + Environment.NewLine;
            for (int i = 0; i < rows.Length; i++)
            {
                var valueOfCustomField = rows[i];
                // Names are numbered by position within this batch, so each command starts again
                // at row_0 and type_0 and no name repeats within it.
                string parameterName = string.Format("row_{0}", i);
                string objectTypeParameterName = string.Format("type_{0}", i);
                #region Version with all values in one insert
                command.AddParameter(parameterName, valueOfCustomField.Value);
                command.AddParameter(objectTypeParameterName, valueOfCustomField.ObjectTypeIdValue.ObjectType);
                // Field id and object id are formatted straight into the text as numbers, while
                // object type and value travel as parameters. For field id 7 and two rows on
                // objects 12 and 15, the fragment reads "SELECT 7, @type_0, 12, @row_0", then a
                // line "UNION ALL", then "SELECT 7, @type_1, 15, @row_1".
                customFieldValueQueries.Add("SELECT "
                   + string.Format("{0}, ", customField.CustomFieldId)
                     + "@" + objectTypeParameterName + ", "
                     + string.Format("{0}, ", valueOfCustomField.ObjectTypeIdValue.Id)
                     + "@" + parameterName
                   );
                
                #endregion
            }
            // ROWS goes in through AddCustomParameter because it carries command text, whereas
            // AddParameter carries values.
            command.AddCustomParameter("ROWS", string.Join(unionAll, customFieldValueQueries));
            command.Execute();
        }
        /// <summary>
        /// Splits the new value with the same rules as the bulk path, so a comma list on a multiple
        /// values field becomes several rows. It then rewrites that one object's values for the
        /// field.
        /// </summary>
        public void UpdateCustomFieldValues(CustomField customField, ValueOfCustomField value, DbTransaction transaction = null)
        {
            var singleValues = PrepareSingleValues(customField, new ObjectTypeIdValue[] { value.ObjectTypeIdValue });
            UpdateCustomFieldValues(customField.CustomFieldId, value.ObjectTypeIdValue.ObjectType, value.ObjectTypeIdValue.Id, singleValues.Select(x => x.Value), transaction);
        }
        /// <summary>
        /// Deletes the object's values for this field first, then inserts each given value, all
        /// within one RunTransactionally call on the caller's transaction. An empty sequence leaves
        /// only the delete.
        /// </summary>
        public void UpdateCustomFieldValues(int customFieldId, string objectType, int objectId, IEnumerable<string> fieldValues, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                DeleteCustomFieldObjectValues(customFieldId, objectType, objectId, internalTransaction);
                foreach (var fieldValue in fieldValues)
                {
                    InsertCustomFieldValue(customFieldId, objectType, objectId, fieldValue, internalTransaction);
                }
            }
            , transaction);
        }

        #region Insert Single
        /// <summary>
        /// These overloads funnel into the four-argument form, passing null for whichever of field
        /// id, object type and object id they leave open.
        /// </summary>
        internal void DeleteCustomFieldObjectValues(CustomField field, DbTransaction transaction = null)
        {
            DeleteCustomFieldObjectValues(field.CustomFieldId, transaction);
        }
        internal void DeleteCustomFieldObjectValues(string objectType, int objectId, DbTransaction transaction = null)
        {
            DeleteCustomFieldObjectValues(null, objectType, objectId, transaction);
        }
        internal void DeleteCustomFieldObjectValues(int customFieldId, DbTransaction transaction = null)
        {
            DeleteCustomFieldObjectValues(customFieldId, null, null, transaction);
        }
        internal void InsertCustomFieldValue(int customFieldId, string objectType, int objectId, string value, DbTransaction transaction = null)
        {
            // Null or empty values are skipped without error. Whitespace-only values are not
            // caught here, though PrepareSingleValues already drops them on the paths that use it.
            if (string.IsNullOrEmpty(value))
            {
                return; // we don't need to insert empty values
            }
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("custom_field_id", customFieldId)
                .AddParameter("object_type", objectType)
                .AddParameter("object_id", objectId)
                .AddParameter("value", value)
                .ExecuteNonQueryManaged();
        }
        /// <summary>
        /// All three filters are bound as parameters even when null; the command text decides how a
        /// null one limits the delete.
        /// </summary>
        internal void DeleteCustomFieldObjectValues(int? customFieldId, string objectType, int? objectId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
               .AddParameter("custom_field_id", customFieldId)
               .AddParameter("object_type", objectType)
               .AddParameter("object_id", objectId)
               .ExecuteNonQueryManaged();
        }
        #endregion

        /// <summary>
        /// Per-run state shared by the steps of one InsertOrUpdateOrDeleteCustomFields call. The
        /// options are fixed at construction, and TransactionStatus is the only settable member. A
        /// step sets it to Rollback when its progress callback returns Cancel.
        /// </summary>
        public class ExecutionParameters : ITransactionStatus
        {
            public ExecutionParameters(bool rebuildDictionaryIfNecessary, bool deleteClassificatorData, ProgressSupport.UpdateProgress updateProgressAction)
            {
                RebuildDictionaryIfNecessary = rebuildDictionaryIfNecessary;
                DeleteClassificatorData = deleteClassificatorData;
                UpdateProgressAction = updateProgressAction;
            }
            /// <summary>
            /// Starts at the enum's default value; in this class, steps only ever change it to
            /// Rollback.
            /// </summary>
            public TransactionStatusEnum TransactionStatus { get; set; }
            public bool RebuildDictionaryIfNecessary { get; private set; }
            public ProgressSupport.UpdateProgress UpdateProgressAction { get; private set; }
            public bool DeleteClassificatorData { get; private set; }
        }
        /// <summary>
        /// Inserts one definition without progress reporting. It then reads the identity on the
        /// same internal transaction right after the insert and returns it as a nullable int.
        /// </summary>
        public System.Nullable<int> InsertCustomField(CustomField customField, DbTransaction transaction = null)
        {
            return RunTransactionally((internalTransaction) =>
            {
                InsertCustomField(null, customField, internalTransaction);
                return GetIdentity(internalTransaction, false);
            }
            , transaction);
        }
        /// <summary>
        /// Items flagged IsToDelete are deleted whatever their id; the rest are inserted when
        /// CustomFieldId is 0 and updated otherwise. The same joinClassificatorCustomFields flag
        /// loads fields for title repair and becomes DeleteClassificatorData. Deletes run first,
        /// then titles are repaired, then inserts and updates, all inside one outer
        /// RunTransactionally with the shared ExecutionParameters.
        /// </summary>
        public void InsertOrUpdateOrDeleteCustomFields(CustomField[] items, bool rebuildDictionaryIfNecessary, ProgressSupport.UpdateProgress updateProgressAction, bool joinClassificatorCustomFields, DbTransaction transaction = null)
        {
            var data = new ExecutionParameters(rebuildDictionaryIfNecessary, joinClassificatorCustomFields, updateProgressAction);
            var itemsToDelete = items.Where(x => x.IsToDelete).ToArray();
            var itemsToInsert = items.Where(x => !x.IsToDelete && x.CustomFieldId == 0).ToArray();
            var itemsToUpdate = items.Where(x => !x.IsToDelete && x.CustomFieldId != 0).ToArray();
            data?.UpdateProgressAction?.Invoke(null, null, "Processing fields");
            RunTransactionally((internalTransaction =>
            {

                RunTransactionally(internalTransaction, new ActionDataWithCommonParam<ExecutionParameters, CustomField>(ProcessDeleteCustomField, data, itemsToDelete));
                // Title repair has to come before the inserts and updates, because it changes
                // field.Title on the same objects those steps write. It runs after the deletes, so
                // CheckIfCustomFieldExists is called once they have executed.
                RepairCustomFieldsTitles(itemsToInsert.Concat(itemsToUpdate), joinClassificatorCustomFields, internalTransaction);

                RunTransactionally(internalTransaction, new ActionDataWithCommonParam<ExecutionParameters, CustomField>(ProcessInsertCustomField, data, itemsToInsert),
                 new ActionDataWithCommonParam<ExecutionParameters, CustomField>(ProcessUpdateCustomField, data, itemsToUpdate));
            }
            )
            , transaction, data);
            data?.UpdateProgressAction?.Invoke(null, null, "Processing fields");
        }

        /// <summary>
        /// Deletes a field in this order: its data on the object tables (and classificator data
        /// when asked), its documentation links, the definition, then its per-object values.
        /// executionParameters must not be null here, since DeleteClassificatorData is read without
        /// a null check.
        /// </summary>
        private void ProcessDeleteCustomField(ExecutionParameters executionParameters, CustomField customField, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                DeleteCustomFieldData(customField, executionParameters.DeleteClassificatorData, internalTransaction);
                DeleteDocumentationCustomFieldByFieldId(customField, internalTransaction);
                DeleteCustomField(customField, internalTransaction);
                DeleteCustomFieldObjectValues(customField, internalTransaction);
            }
            , transaction);
        }

        /// <summary>
        /// Renames incoming fields whose title would clash, appending "(2)", "(3)" and so on until
        /// CheckIfCustomFieldExists returns false. It changes field.Title in place and writes
        /// nothing itself.
        /// </summary>
        private void RepairCustomFieldsTitles(IEnumerable<CustomField> customFields, bool joinClassificatorCustomFields, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // get classificator custom fields, so we check if there will be no conflict in title or field name. 
                var selectCommandBase = new Select.CustomFields.CustomFieldsCommandsBase<ConnectionType>(ConfigurationData, ConfigurationData.ConnectionString);
                selectCommandBase.SetConnection(Connection);
                // Loaded fields are wrapped as CustomField so Code and Title can be compared
                // below. The Select is deferred, so each FirstOrDefault projects again.
                var customFieldsClassificator = selectCommandBase.GetCustomFields(null, null, joinClassificatorCustomFields, transaction).Select(x => new CustomField(x));
                // Collects the original titles of renamed fields. The conditions below compare it
                // with the title of the known field that has the same code.
                var recalculatedTitles = new List<string>();
                foreach (var field in customFields)
                {
                    // The code match is ordinal and case-sensitive, and a known field with a null
                    // Code never matches.
                    var fieldWithTheSameCode = customFieldsClassificator.FirstOrDefault(x => x.Code?.Equals(field.Code) == true);
                    var isFieldTitleAlreadyUsed = selectCommandBase.CheckIfCustomFieldExists(field.Title, internalTransaction);
                    bool isFieldWithTheSameTitleFound = fieldWithTheSameCode?.Title.Equals(field.Title) == false // check only if title differs from saved (no need to recalculate title then)
                        && !recalculatedTitles.Contains(fieldWithTheSameCode?.Title) // don't recalculate same field twice (already recalculated in previous loop step)
                        && isFieldTitleAlreadyUsed;
                    // Finds a known field holding exactly this title, for the code comparison in
                    // the second condition.
                    var fieldWithTheSameTitle = customFieldsClassificator.FirstOrDefault(x => field.Title?.Equals(x.Title) == true);
                    bool isFieldWithTheSameCodeFound = fieldWithTheSameCode == null // check only if title differs from saved (no need to recalculate title then), we need FieldWithTheSameCode == null because we don't want to repair titles that are OK (FieldWithTheSameCode.Code == field.Code) when there is only a classificator field with the same title,
                    && isFieldTitleAlreadyUsed
                    && !recalculatedTitles.Contains(fieldWithTheSameCode?.Title)
                    && field.Code?.Equals(fieldWithTheSameTitle?.Code)==false;//the exception (not recalculate the title) is when TitleBasedOnClassificator = true and titles are used but codes are the same
                    // Example for the second condition: an incoming field with Code "X" and Title
                    // "Owner" is renamed when no known field has code "X" and "Owner" is used by a
                    // known field with code "Y". If no known field holds "Owner" at all, the code
                    // check still passes as long as Code is set, since Equals(null) is false. If a
                    // known field with code "X" already has the title "Owner", neither condition
                    // holds and the title stays.
                    if (isFieldWithTheSameTitleFound || isFieldWithTheSameCodeFound)
                    {
                        // save title in list so we don't fix it twice (on both insert and update)
                        recalculatedTitles.Add(field.Title);
                        // Numbering starts at 2. The loop runs while the candidate exists, and its
                        // first check is on the unchanged title.
                        int count = 2;
                        string title = field.Title;
                        string newTitle = field.Title;
                        int titleLength = field.Title.Length;
                        // repeat until you can't use resolved title
                        while (selectCommandBase.CheckIfCustomFieldExists(newTitle, internalTransaction))
                        {
                            // Keeps room for "(" + count + ")" within 250 characters, always
                            // cutting from the original title. Example: a 249-character title at
                            // count 2 gives 250 - 1 - 2 = 247, so it is cut to 247 and "(2)"
                            // brings it to 250. At count 10 the limit drops to 246. Shorter titles
                            // stay whole.
                            int maxTitleLength = 250 - count.ToString().Length - 2;
                            if (titleLength >= maxTitleLength)
                            {
                                title = field.Title.Substring(0, maxTitleLength);
                            }
                            newTitle = string.Format("{0}({1})", title, count);

                            count++;
                        }
                        // The field object itself carries the new title into the insert or update
                        // that follows.
                        field.Title = newTitle;
                    }
                }
            }
            , transaction);
        }

        /// <summary>
        /// Same delete sequence as the other overload, with three differences: the classificator
        /// flag is passed explicitly, a progress message is sent first with no cancel check, and
        /// executionParameters is handed to RunTransactionally.
        /// </summary>
        private void ProcessDeleteCustomField(ExecutionParameters executionParameters, CustomField customField, bool deleteClassificatorData, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                executionParameters?.UpdateProgressAction?.Invoke(null, null, "Deleting " + customField.Title + " field...");
                DeleteCustomFieldData(customField, deleteClassificatorData, internalTransaction);
                DeleteDocumentationCustomFieldByFieldId(customField, internalTransaction);
                DeleteCustomField(customField, internalTransaction);
                DeleteCustomFieldObjectValues(customField, internalTransaction);
            }
            , transaction, executionParameters);
        }
        /// <summary>
        /// Inserts the definition, then calls DeleteCustomFieldDictionaryValues for the same item.
        /// Each of the two steps checks for cancel on its own.
        /// </summary>
        private void ProcessInsertCustomField(ExecutionParameters executionParameters, CustomField customField, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                InsertCustomField(executionParameters, customField, internalTransaction);
                // delete dictionary values
                DeleteCustomFieldDictionaryValues(executionParameters, customField, internalTransaction);
            }, transaction, executionParameters);
        }

        /// <summary>
        /// executionParameters must not be null, since RebuildDictionaryIfNecessary is read without
        /// a null check after the update.
        /// </summary>
        private void ProcessUpdateCustomField(ExecutionParameters executionParameters, CustomField customField, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // do update definition in transaction
                UpdateCustomField(executionParameters, customField, internalTransaction);
                // The lookup list is rebuilt only when asked. A change to an open single or multiple values definition
                // reloads all values, a change back to normal only deletes them, and any other change leaves the list
                // as it is.
                if (executionParameters.RebuildDictionaryIfNecessary)
                {
                    // recalculate dictionary values
                    if (customField.GeneralTypeChange == CustomField.GeneralTypeChangeEnum.NormalToOpenSingleValueDefinition
                        || customField.GeneralTypeChange == CustomField.GeneralTypeChangeEnum.NormalToOpenMultipleValuesDefinition)
                    {
                        LoadAndInsertAllCustomFieldValues(executionParameters, customField, internalTransaction);
                    }
                    else if (customField.GeneralTypeChange == CustomField.GeneralTypeChangeEnum.OpenDefinitonToNormal)// clear dictionary values
                    {
                        DeleteCustomFieldDictionaryValues(executionParameters, customField, internalTransaction);
                    }
                }
            }, transaction);
        }

        /// <summary>
        /// Writes the editable attributes of a definition by CustomFieldId: position, title,
        /// description, visibility per object kind, type, definition and class. It does not send
        /// field_name or code, unlike InsertCustomField. After a cancel nothing is written.
        /// </summary>
        private void UpdateCustomField(ExecutionParameters executionParameters, CustomField customField, DbTransaction transaction = null)
        {
            if (executionParameters?.UpdateProgressAction?.Invoke(null, null, "Updating field " + customField.Title + "...")?.Cancel == true)
            {
                executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
                return;
            }
            GetCommand(MethodBase.GetCurrentMethod(), transaction).AddParameter("custom_field_id", customField.CustomFieldId)
                .AddParameter("ordinal_position", customField.OrdinalPosition)
                .AddParameter("title", customField.Title)
                .AddParameter("description", customField.Description)
                .AddParameter("table_visibility", customField.TableVisibility)
                .AddParameter("procedure_visibility", customField.ProcedureVisibility)
                .AddParameter("column_visibility", customField.ColumnVisibility)
                .AddParameter("relation_visibility", customField.RelationVisibility)
                .AddParameter("key_visibility", customField.KeyVisibility)
                .AddParameter("trigger_visibility", customField.TriggerVisibility)
                .AddParameter("parameter_visibility", customField.ParameterVisibility)
                .AddParameter("module_visibility", customField.ModuleVisibility)
                .AddParameter("documentation_visibility", customField.DocumentationVisibility)
                .AddParameter("term_visibility", customField.TermVisibility)
                .AddParameter("type", customField.Type)
                .AddParameter("definition", customField.Definition)
                .AddParameter("custom_field_class_id", customField.CustomFieldClassId)
                .AddParameter("modified_by", Data.Base.Tools.LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }
        /// <summary>
        /// Writes a new definition including field_name and code, which UpdateCustomField does not
        /// send, and stamps the current user as creator and modifier. On cancel it returns without
        /// writing, and the only trace is TransactionStatus.
        /// </summary>
        private void InsertCustomField(ExecutionParameters executionParameters, CustomField customField, DbTransaction transaction = null)
        {
            if (executionParameters?.UpdateProgressAction?.Invoke(null, null, "Adding " + customField.Title + " field...")?.Cancel == true)
            {
                executionParameters.TransactionStatus = TransactionStatusEnum.Rollback;
                return;
            }
            GetCommand(MethodBase.GetCurrentMethod(), transaction).AddParameter("ordinal_position", customField.OrdinalPosition)
                .AddParameter("field_name", customField.FieldName)
                .AddParameter("title", customField.Title)
                .AddParameter("code", customField.Code)
                .AddParameter("description", customField.Description)
                .AddParameter("table_visibility", customField.TableVisibility)
                .AddParameter("procedure_visibility", customField.ProcedureVisibility)
                .AddParameter("column_visibility", customField.ColumnVisibility)
                .AddParameter("relation_visibility", customField.RelationVisibility)
                .AddParameter("key_visibility", customField.KeyVisibility)
                .AddParameter("trigger_visibility", customField.TriggerVisibility)
                .AddParameter("parameter_visibility", customField.ParameterVisibility)
                .AddParameter("module_visibility", customField.ModuleVisibility)
                .AddParameter("documentation_visibility", customField.DocumentationVisibility)
                .AddParameter("term_visibility", customField.TermVisibility)
                .AddParameter("type", customField.Type)
                .AddParameter("definition", customField.Definition)
                .AddParameter("custom_field_class_id", customField.CustomFieldClassId)
                .AddParameter("created_by", Data.Base.Tools.LoginStrategy.GetUserName())
                .AddParameter("modified_by", Data.Base.Tools.LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Clears the field's data on each of the ten listed object tables with one command per
        /// table, then optionally the classificator data. All of these run on the same internal
        /// transaction.
        /// </summary>
        private void DeleteCustomFieldData(CustomField customField, bool deleteClassificatorData, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                DeleteCustomFieldData(customField, "columns", internalTransaction);
                DeleteCustomFieldData(customField, "databases", internalTransaction);
                DeleteCustomFieldData(customField, "modules", internalTransaction);
                DeleteCustomFieldData(customField, "parameters", internalTransaction);
                DeleteCustomFieldData(customField, "procedures", internalTransaction);
                DeleteCustomFieldData(customField, "tables", internalTransaction);
                DeleteCustomFieldData(customField, "tables_relations", internalTransaction);
                DeleteCustomFieldData(customField, "triggers", internalTransaction);
                DeleteCustomFieldData(customField, "unique_constraints", internalTransaction);
                DeleteCustomFieldData(customField, "glossary_terms", internalTransaction);
                if (deleteClassificatorData)
                {
                    DeleteClassificatorCustomFieldData(customField.CustomFieldId, internalTransaction);
                }
            },
            transaction);
        }
        private void DeleteCustomField(CustomField customField, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction).AddParameter("custom_field_id", customField.CustomFieldId).ExecuteNonQueryManaged();
        }
        /// <summary>
        /// Passes the current user as modified_by alongside the field id.
        /// </summary>
        private void DeleteClassificatorCustomFieldData(int customFieldId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("custom_field_id", customFieldId)
                .AddParameter("modified_by", Data.Base.Tools.LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }
        /// <summary>
        /// FIELD_NAME and TABLE_NAME go in through AddCustomParameter, like ROWS, rather than as
        /// bound values. created_by and modified_by carry the current user.
        /// </summary>
        private void DeleteCustomFieldData(CustomField customField, string tableName, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("FIELD_NAME", customField.FieldName)
                .AddCustomParameter("TABLE_NAME", tableName)
                .AddParameter("created_by", Data.Base.Tools.LoginStrategy.GetUserName())
                .AddParameter("modified_by", Data.Base.Tools.LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }
    }
}
