/*
 * Runs the classificator queries for a SQL back end whose connection type is chosen by the generic
 * parameter. Each public method gets a command from the base class by handing GetCommand the
 * current method and an optional caller transaction, may add parameters, and maps the rows to
 * model objects, strings or a bool. GetClassifications is the one multi-step path: inside a
 * transaction from RunTransactionallyAsync it awaits thirteen commands in a fixed order on that
 * same transaction. The order is deletion and creation of temp tables, seven search passes that
 * take the filters, then display-name, rank and suggestion updates, and a final select.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Select.Classificator;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Classificator;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;


namespace Brivitro.Data.Sql.Base.Commands.Select.Classificator
{
    /// <summary>
    /// Generic over the provider's DbConnection type; the new() constraint lets the base class
    /// construct connections of that type.
    /// </summary>
    public class ClassificatorCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IClassificatorCommands
    where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Passes "Select.Classificator" to the base constructor along with the configuration data.
        /// </summary>
        public ClassificatorCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Select.Classificator")
        {
        }

        /// <summary>
        /// GetCommand receives MethodBase.GetCurrentMethod(), so renaming this or any sibling
        /// method changes what GetCommand is given.
        /// </summary>
        public List<ClassificatorDbDataModel> GetClassificators(DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteForObjects<ClassificatorDbDataModel>();
        }

        /// <summary>
        /// Unlike the other queries, the field name here is put into the command as text through
        /// custom parameters, not as a bound value.
        /// </summary>
        public List<ClassificationStats> GetClassificationStats(string customFieldFieldName, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);

            // With no field name, the select slot gets the literal text null and the group-by slot
            // gets nothing, so the query groups without a custom field.
            if (string.IsNullOrEmpty(customFieldFieldName))
            {
                command.AddCustomParameter("CUSTOM_FIELD_FIELD_NAME", "null");
                command.AddCustomParameter("GROUP_BY_CUSTOM_FIELD_FIELD_NAME", string.Empty);
            }
            else
            {
                // Doubling each closing bracket keeps the name inside one bracket-quoted SQL
                // Server identifier; for example a]b becomes [c].[a]]b] in the select slot.
                var escapedFieldName = customFieldFieldName.Replace("]", "]]");
                command.AddCustomParameter("CUSTOM_FIELD_FIELD_NAME", $"[c].[{escapedFieldName}]");
                // The leading comma lets this text be appended to a GROUP BY list that already has
                // other columns, e.g. ,[c].[Region] for a field named Region.
                command.AddCustomParameter("GROUP_BY_CUSTOM_FIELD_FIELD_NAME", $",[c].[{escapedFieldName}]");
            }

            return command.ExecuteForObjects<ClassificationStats>();
        }

        /// <summary>
        /// Binds classificatorId as the classificator_id parameter and returns the mapped rules.
        /// </summary>
        public List<ClassificationRule> GetClassificationRules(int classificatorId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("classificator_id", classificatorId)
                .ExecuteForObjects<ClassificationRule>();
        }

        public List<ClassificationMaskPresence> GetClassificationMasksPresence(DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteForObjects<ClassificationMaskPresence>();
        }

        /// <summary>
        /// Same mapping as GetClassificationMasksPresence, narrowed by the mask_name parameter.
        /// </summary>
        public List<ClassificationMaskPresence> GetClassificationMaskPresence(string maskName, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("mask_name", maskName)
                .ExecuteForObjects<ClassificationMaskPresence>();
        }

        /// <summary>
        /// Returns whatever ExecuteForIfExistsManaged reports for the mask_name parameter.
        /// </summary>
        public bool CheckIfMaskExists(string maskName, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("mask_name", maskName)
                .ExecuteForIfExistsManaged();
        }

        public List<ClassificationMaskPattern> GetClassificationMasksPatterns(DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                 .ExecuteForObjects<ClassificationMaskPattern>();
        }

        /// <summary>
        /// Same mapping as GetClassificationMasksPatterns, narrowed by the mask_name parameter.
        /// </summary>
        public List<ClassificationMaskPattern> GetClassificationMaskPatterns(string maskName, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("mask_name", maskName)
                .ExecuteForObjects<ClassificationMaskPattern>();
        }

        /// <summary>
        /// Reads only the field_name column of each row, as a string.
        /// </summary>
        public List<string> GetFieldsTitlesForClassification(DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                 .ExecuteForValues<string>("field_name");
        }

        /// <summary>
        /// Wraps the whole pipeline in RunTransactionallyAsync; the lambda receives
        /// internalTransaction, and the caller's transaction is passed alongside it.
        /// </summary>
        public async Task<List<Brivitro.Model.Data.Classificator.Classification>> GetClassifications(int classificatorId, IEnumerable<CustomField> fields, IEnumerable<string> fieldValueNames, IEnumerable<int> databasesIds, CancellationToken cancellationToken, Action progressAction, DbTransaction transaction = null)
        {
            return await RunTransactionallyAsync((internalTransaction) =>
            {
                return GetClassificationsTask(classificatorId, fields, fieldValueNames, databasesIds, cancellationToken, progressAction, internalTransaction);
            }, true, transaction);
        }

        /// <summary>
        /// Every step is awaited before the next starts and all share internalTransaction, so later
        /// steps run on the same connection and transaction as the table creation before them.
        /// Moving a step changes which earlier writes it can read.
        /// </summary>
        private async Task<List<Brivitro.Model.Data.Classificator.Classification>> GetClassificationsTask(int classificatorId, IEnumerable<CustomField> fields, IEnumerable<string> fieldValueNames, IEnumerable<int> databasesIds, CancellationToken cancellationToken, Action progressAction, DbTransaction internalTransaction)
        {
            // Deletion comes before creation so that tables left on this connection by a previous
            // run do not clash with the new ones.
            await DeleteTempTables(cancellationToken, internalTransaction);
            // progressAction is called after each of the thirteen steps, thirteen times in all; a
            // null action is skipped.
            progressAction?.Invoke();
            await CreateTempTables(cancellationToken, internalTransaction);
            progressAction?.Invoke();

            // The four id-based search passes here and below, and SearchByTermClassification, each
            // take an id, the field value names and the database ids, build a command and execute
            // it without reading results.
            await SearchByTermName(classificatorId, fieldValueNames, databasesIds, cancellationToken, internalTransaction);
            progressAction?.Invoke();
            await SearchByColumnTitle(classificatorId, fieldValueNames, databasesIds, cancellationToken, internalTransaction);
            progressAction?.Invoke();
            // This pass takes the CustomField objects instead of the classificator id and value
            // names.
            await SearchByTermClassification(fields, databasesIds, cancellationToken, internalTransaction);
            progressAction?.Invoke();
            await SearchByColumnName(classificatorId, fieldValueNames, databasesIds, cancellationToken, internalTransaction);
            progressAction?.Invoke();
            await SearchByTermDescription(classificatorId, fieldValueNames, databasesIds, cancellationToken, internalTransaction);
            progressAction?.Invoke();
            await SearchByColumnDescription(classificatorId, fieldValueNames, databasesIds, cancellationToken, internalTransaction);
            progressAction?.Invoke();
            // This pass takes both the value names and the CustomField objects, and runs after all
            // other searches.
            await SearchByOtherColumnsWithSameName(fieldValueNames, fields, databasesIds, cancellationToken, internalTransaction);
            progressAction?.Invoke();
            await FixDisplayName(cancellationToken, internalTransaction);
            progressAction?.Invoke();
            // The update steps run only after all search passes have finished.
            await SetFinalRank(cancellationToken, internalTransaction);
            progressAction?.Invoke();
            await InsertSuggestions(cancellationToken, internalTransaction);
            progressAction?.Invoke();

            // The only step that returns rows; its result is the method's result.
            var results = await ReturnFinalClassifications(cancellationToken, internalTransaction);
            progressAction?.Invoke();
            return results;
        }

        /// <summary>
        /// Uses MethodName.GetMethodName() instead of reflection, because inside an async method
        /// the current reflected method differs from the declared one.
        /// </summary>
        private async Task DeleteTempTables(CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            await GetCommand(MethodName.GetMethodName(), transaction)
                .ExecuteNonQueryManagedAsync(cancellationToken);
        }

        private async Task CreateTempTables(CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            await GetCommand(MethodName.GetMethodName(), transaction)
                .ExecuteNonQueryManagedAsync(cancellationToken);
        }

        /// <summary>
        /// fieldValueNames and databasesIds are enumerated here with ToList; a null sequence makes
        /// ToList throw ArgumentNullException before the command runs.
        /// </summary>
        private async Task SearchByTermName(int classificatorId, IEnumerable<string> fieldValueNames, IEnumerable<int> databasesIds, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodName.GetMethodName(), transaction)
                .AddParameter("classificator_id", classificatorId);
            // The value names go in with the prefix rul, as in the other classificator-id passes.
            SetCustomFieldsValuesFields(command, fieldValueNames.ToList(), "rul");
            SetDatabasesIdsCondition(command, databasesIds.ToList());

            await command.ExecuteNonQueryManagedAsync(cancellationToken);
        }

        private async Task SearchByColumnTitle(int classificatorId, IEnumerable<string> fieldValueNames, IEnumerable<int> databasesIds, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodName.GetMethodName(), transaction)
                .AddParameter("classificator_id", classificatorId);
            SetCustomFieldsValuesFields(command, fieldValueNames.ToList(), "rul");
            SetDatabasesIdsCondition(command, databasesIds.ToList());

            await command.ExecuteNonQueryManagedAsync(cancellationToken);
        }

        /// <summary>
        /// fields is materialized three separate times, so it must be a sequence that gives the
        /// same items on every pass.
        /// </summary>
        private async Task SearchByTermClassification(IEnumerable<CustomField> fields, IEnumerable<int> databasesIds, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodName.GetMethodName(), transaction);
            // The three field helpers all get the prefix term here, unlike
            // SearchByOtherColumnsWithSameName.
            SetCustomFieldsWithNulls(command, fields.ToArray(), "term");
            SetCustomFields(command, fields.ToArray(), "term");
            SetIsFieldNullCondition(command, fields.ToArray(), "term");

            // Adds the database id filter after the field settings, as in the other passes.
            SetDatabasesIdsCondition(command, databasesIds.ToList());

            await command.ExecuteNonQueryManagedAsync(cancellationToken);
        }

        private async Task SearchByColumnName(int classificatorId, IEnumerable<string> fieldValueNames, IEnumerable<int> databasesIds, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodName.GetMethodName(), transaction)
                .AddParameter("classificator_id", classificatorId);
            SetCustomFieldsValuesFields(command, fieldValueNames.ToList(), "rul");
            SetDatabasesIdsCondition(command, databasesIds.ToList());

            await command.ExecuteNonQueryManagedAsync(cancellationToken);
        }

        private async Task SearchByTermDescription(int classificatorId, IEnumerable<string> fieldValueNames, IEnumerable<int> databasesIds, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodName.GetMethodName(), transaction)
                .AddParameter("classificator_id", classificatorId);
            SetCustomFieldsValuesFields(command, fieldValueNames.ToList(), "rul");
            SetDatabasesIdsCondition(command, databasesIds.ToList());

            await command.ExecuteNonQueryManagedAsync(cancellationToken);
        }

        private async Task SearchByColumnDescription(int classificatorId, IEnumerable<string> fieldValueNames, IEnumerable<int> databasesIds, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodName.GetMethodName(), transaction)
                .AddParameter("classificator_id", classificatorId);
            SetCustomFieldsValuesFields(command, fieldValueNames.ToList(), "rul");
            SetDatabasesIdsCondition(command, databasesIds.ToList());

            await command.ExecuteNonQueryManagedAsync(cancellationToken);
        }

        /// <summary>
        /// Combines both inputs: the CustomField objects get the prefix col and the value names get
        /// clas.
        /// </summary>
        private async Task SearchByOtherColumnsWithSameName(IEnumerable<string> fieldValueNames, IEnumerable<CustomField> fields, IEnumerable<int> databasesIds, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodName.GetMethodName(), transaction);
            SetCustomFieldsWithNulls(command, fields.ToArray(), "col");
            // The null-condition helper gets an empty prefix here, while
            // SearchByTermClassification passes term for the same helper.
            SetIsFieldNullCondition(command, fields.ToArray(), string.Empty);

            SetDatabasesIdsCondition(command, databasesIds.ToList());
            SetFields(command, fields.ToArray(), "col");

            // The value-name helpers take the list with the clas prefix; both calls enumerate
            // fieldValueNames again.
            SetCustomFieldsValuesWithNulls(command, fieldValueNames.ToList(), "clas");
            SetIsFieldValueNullCondition(command, fieldValueNames.ToList(), "clas");

            await command.ExecuteNonQueryManagedAsync(cancellationToken);
        }

        /// <summary>
        /// Takes no parameters and runs after all search passes have written their rows.
        /// </summary>
        private async Task FixDisplayName(CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            await GetCommand(MethodName.GetMethodName(), transaction)
                .ExecuteNonQueryManagedAsync(cancellationToken);
        }

        /// <summary>
        /// Runs after FixDisplayName and before InsertSuggestions.
        /// </summary>
        private async Task SetFinalRank(CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            await GetCommand(MethodName.GetMethodName(), transaction)
                .ExecuteNonQueryManagedAsync(cancellationToken);
        }

        /// <summary>
        /// The last write before the final select.
        /// </summary>
        private async Task InsertSuggestions(CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            await GetCommand(MethodName.GetMethodName(), transaction)
                .ExecuteNonQueryManagedAsync(cancellationToken);
        }

        /// <summary>
        /// Before execution, SetCustomFieldsForSelect is given cols and CUSTOM_FIELDS; the rows are
        /// mapped to Classification objects and the token is honoured while reading.
        /// </summary>
        private async Task<List<Brivitro.Model.Data.Classificator.Classification>> ReturnFinalClassifications(CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await GetCommand(MethodName.GetMethodName(), transaction)
                .SetCustomFieldsForSelect("cols", "CUSTOM_FIELDS")
                .ExecuteForObjectsAsync<Brivitro.Model.Data.Classificator.Classification>(cancellationToken);
        }
    }
}
