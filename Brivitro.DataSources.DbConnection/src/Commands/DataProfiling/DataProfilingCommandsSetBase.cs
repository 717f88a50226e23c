/*
 * Runs data-profiling queries against a connection of the given type. Each public method fetches a
 * command by its own method name through the inherited GetCommand, fills named placeholders with
 * SQL fragments built by the protected helpers, and returns the result as a profiling model.
 * Identifier quoting, string truncation, not-null filters, row caps and table sampling are virtual
 * hooks. Their base forms emit backtick-quoted names, LEN and SUBSTRING, and empty cap and
 * sampling clauses, so a dialect subclass overrides only what differs. The sampled-row query is
 * the one that combines several hooks with the per-instance random source.
 */
using Brivitro.DataSources.Base.Exceptions;
using Brivitro.DataSources.Base.Interfaces;
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.DbConnection.Commands.Base;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Tools;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling
{
    public class DataProfilingCommandsSetBase<ConnectionType> : CommandsBase<ConnectionType>, IDataProfilingCommandsSet where ConnectionType : System.Data.Common.DbConnection, new()
    {
        /// <summary>
        /// Row count the sample query asks for; it is sent as LIMIT and also fed to the offset and
        /// sample-percent calculations, so changing it changes all three.
        /// </summary>
        protected int rowsToReturnCount;
        /// <summary>
        /// Passed to TableSample.GetOffsetValue on each sample call, so one generator is reused
        /// across calls on this instance.
        /// </summary>
        private Random random;

        /// <summary>
        /// Every instance starts with a 10000-row sample limit and its own Random; subclasses can
        /// change rowsToReturnCount after this runs.
        /// </summary>
        public DataProfilingCommandsSetBase(ConfigurationDataBase configurationData) : base(configurationData, "DataProfiling")
        {
            rowsToReturnCount = 10000;
            random = new Random();
        }

        /// <summary>
        /// FieldNames keeps the order of fieldNames, and Values holds one object array per returned
        /// row. maxResults reaches only the cap and sampling hooks, which ignore it in this base
        /// class. rowsCount should be the object's row count, as from GetObjectRowsCount, because
        /// the offset and sample percent are computed from it.
        /// </summary>
        public virtual async Task<Brivitro.DataSources.Base.DataProfiling.Model.SampleData> GetObjectSampleData(string objectSchema, string objectName, List<ProfilingField> fieldNames, int? maxResults, CancellationToken cancellationToken,
            long rowsCount, DbTransaction transaction = null, bool objectIsView = false, bool returnOnlyNotNullValues = false)
        {
            // The select list is built from the same list as FieldNames, so their order matches;
            // encrypted columns keep their names but their values are masked.
            var fieldName = GetFieldNames(fieldNames);
            var result = new Brivitro.DataSources.Base.DataProfiling.Model.SampleData()
            {
                FieldNames = fieldNames.Select(x => x.FieldName).ToArray()
            };
            // Offset and percent both depend on rowsCount against rowsToReturnCount; the offset
            // also draws on random, so repeated calls may read different windows.
            var offset = TableSample.GetOffsetValue(rowsCount, rowsToReturnCount, random);
            var tablesamplePercent = TableSample.GetSamplePercent(rowsCount, rowsToReturnCount);
            // Each placeholder gets SQL text from a helper: quoted identifiers, a select list, a
            // predicate that is "1 = 1" when no filter applies, and OFFSET and LIMIT written as
            // numbers in text.
            var data = (await GetCommand(MethodName.GetMethodName(nameof(GetObjectSampleData)), transaction)
                .AddCustomParameter("MAX_RESULTS_QUERY_PART", GetMaxResultsQueryPart(maxResults))
                .AddCustomParameter("FIELD_NAME", fieldName)
                .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                .AddCustomParameter("NOT_NULL_RESULTS_QUERY_PART", GetNotNullQueryPart(fieldNames, returnOnlyNotNullValues))
                .AddCustomParameter("TABLESAMPLE", GetTableSample(tablesamplePercent, objectIsView, maxResults))
                .AddCustomParameter("OFFSET", offset.ToString())
                .AddCustomParameter("LIMIT", rowsToReturnCount.ToString())
                .ExecuteForObjectsAsync<InitializableRawData>(cancellationToken)).ToList();
            // Each row's values become an array in reader column order; an empty result gives an
            // empty Values array while FieldNames stays filled.
            result.Values = data.Select(x => x.Data.ToArray()).ToArray();

            return result;
        }

        /// <summary>
        /// Its result is what GetObjectSampleData expects as rowsCount.
        /// </summary>
        public virtual async Task<long> GetObjectRowsCount(string objectSchema, string objectName,
            CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await GetCommand(MethodName.GetMethodName(nameof(GetObjectRowsCount)), transaction)
                .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                .ExecuteScalarManagedAsync<long>(cancellationToken);
        }

        /// <summary>
        /// Like the other statistics methods, it sends only the quoted field and object names and
        /// returns the initializable model type, which derives from the declared return type.
        /// </summary>
        public virtual async Task<Brivitro.DataSources.Base.DataProfiling.Model.NumericFieldGeneralStatistics> GetNumericFieldValuesStatistics(string objectSchema, string objectName,
            string fieldName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await GetCommand(MethodName.GetMethodName(nameof(GetNumericFieldValuesStatistics)), transaction)
                .AddCustomParameter("FIELD_NAME", GetFieldName(fieldName))
                .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                .ExecuteForObjectAsync<InitializableNumericFieldGeneralStatistics>(cancellationToken);
        }

        /// <summary>
        /// String statistics use the same two placeholders; what is measured is decided by the
        /// named command text alone.
        /// </summary>
        public virtual async Task<Brivitro.DataSources.Base.DataProfiling.Model.StringFieldGeneralStatistics> GetStringFieldValuesStatistics(string objectSchema,
            string objectName, string fieldName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await GetCommand(MethodName.GetMethodName(nameof(GetStringFieldValuesStatistics)), transaction)
                .AddCustomParameter("FIELD_NAME", GetFieldName(fieldName))
                .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                .ExecuteForObjectAsync<InitializableStringFieldGeneralStatistics>(cancellationToken);
        }
        public virtual async Task<Brivitro.DataSources.Base.DataProfiling.Model.StringFieldLenghtGeneralStatistics> GetStringFieldValuesLengthStatistics(string objectSchema,
           string objectName, string fieldName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await GetCommand(MethodName.GetMethodName(nameof(GetStringFieldValuesLengthStatistics)), transaction)
                .AddCustomParameter("FIELD_NAME", GetFieldName(fieldName))
                .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                .ExecuteForObjectAsync<InitializableStringFieldLenghtGeneralStatistics>(cancellationToken);
        }

        /// <summary>
        /// The String and Any variants send the same placeholders and differ only in which named
        /// command runs.
        /// </summary>
        public virtual async Task<IEnumerable<Brivitro.DataSources.Base.DataProfiling.Model.ValueContentTypeStatistics>> GetStringFieldValueContentTypesCountsStatistics(string objectSchema, string objectName, string fieldName,
            CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await GetCommand(MethodName.GetMethodName(nameof(GetStringFieldValueContentTypesCountsStatistics)), transaction)
                .AddCustomParameter("FIELD_NAME", GetFieldName(fieldName))
                .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                .ExecuteForObjectsAsync<InitializableValueContentTypeStatistics>(cancellationToken);
        }

        public virtual async Task<IEnumerable<Brivitro.DataSources.Base.DataProfiling.Model.ValueContentTypeStatistics>> GetAnyFieldValueContentTypesCountsStatistics(string objectSchema, string objectName, string fieldName,
            CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await GetCommand(MethodName.GetMethodName(nameof(GetAnyFieldValueContentTypesCountsStatistics)), transaction)
                .AddCustomParameter("FIELD_NAME", GetFieldName(fieldName))
                .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                .ExecuteForObjectsAsync<InitializableValueContentTypeStatistics>(cancellationToken);
        }

        public virtual async Task<Brivitro.DataSources.Base.DataProfiling.Model.DateFieldGeneralStatistics> GetDateFieldValuesStatistics(string objectSchema, string objectName,
            string fieldName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await GetCommand(MethodName.GetMethodName(nameof(GetDateFieldValuesStatistics)), transaction)
                .AddCustomParameter("FIELD_NAME", GetFieldName(fieldName))
                .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                .ExecuteForObjectAsync<InitializableDateFieldGeneralStatistics>(cancellationToken);
        }

        /// <summary>
        /// The base class has no query for default-value counts.
        /// </summary>
        public virtual async Task<long> GetRecordsWithDefaultValueCount(string objectSchema, string objectName, string fieldName,
            CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            // Because the method is async, the exception is stored in the returned task and
            // surfaces when it is awaited, not when the method is called.
            throw new DatasourceOperationNotSupportedException($"Getting count of records with default value of field is not supported.");
        }

        public virtual async Task<long> GetRecordsWithUniqueValueCount(string objectSchema, string objectName, string fieldName,
            CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await GetCommand(MethodName.GetMethodName(nameof(GetRecordsWithUniqueValueCount)), transaction)
                .AddCustomParameter("FIELD_NAME", GetFieldName(fieldName))
                .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                .ExecuteScalarManagedAsync<long>(cancellationToken);
        }

        /// <summary>
        /// maxResults reaches the query only through GetMaxResultsQueryPart, which is empty here,
        /// so the command text alone decides how many values come back.
        /// </summary>
        public virtual async Task<IEnumerable<Brivitro.DataSources.Base.DataProfiling.Model.StringValueWithCount>> GetStringFieldMostCommonlyUsedValues(string objectSchema,
            string objectName, string fieldName, int? maxResults, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await GetCommand(MethodName.GetMethodName(nameof(GetStringFieldMostCommonlyUsedValues)), transaction)
                .AddCustomParameter("MAX_RESULTS_QUERY_PART", GetMaxResultsQueryPart(maxResults))
                .AddCustomParameter("FIELD_NAME", GetFieldName(fieldName))
                .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                .ExecuteForObjectsAsync<InitializableStringValueWithCount>(cancellationToken);
        }
        /// <summary>
        /// Same placeholders as the string variant; only the named command differs.
        /// </summary>
        public virtual async Task<IEnumerable<Brivitro.DataSources.Base.DataProfiling.Model.StringValueWithCount>> GetAnyFieldMostCommonlyUsedValues(string objectSchema,
            string objectName, string fieldName, int? maxResults, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await GetCommand(MethodName.GetMethodName(nameof(GetAnyFieldMostCommonlyUsedValues)), transaction)
                .AddCustomParameter("MAX_RESULTS_QUERY_PART", GetMaxResultsQueryPart(maxResults))
                .AddCustomParameter("FIELD_NAME", GetFieldName(fieldName))
                .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                .ExecuteForObjectsAsync<InitializableStringValueWithCount>(cancellationToken);
        }

        public virtual async Task<IEnumerable<Brivitro.DataSources.Base.DataProfiling.Model.IntValueWithCount>> GetStringValuesLenghts(string objectSchema,
            string objectName, string fieldName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await GetCommand(MethodName.GetMethodName(nameof(GetStringValuesLenghts)), transaction)
                .AddCustomParameter("FIELD_NAME", GetFieldName(fieldName))
                .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                .ExecuteForObjectsAsync<InitializableIntValueWithCount>(cancellationToken);
        }

        /// <summary>
        /// Hours, years and months use the nullable-int model, so a null value column yields a null
        /// Value instead of failing.
        /// </summary>
        public virtual async Task<IEnumerable<Brivitro.DataSources.Base.DataProfiling.Model.NullableIntValueWithCount>> GetDateValuesHours(string objectSchema,
            string objectName, string fieldName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await GetCommand(MethodName.GetMethodName(nameof(GetDateValuesHours)), transaction)
                .AddCustomParameter("FIELD_NAME", GetFieldName(fieldName))
                .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                .ExecuteForObjectsAsync<InitializableNullableIntValueWithCount>(cancellationToken);
        }

        /// <summary>
        /// Rows are read with the ISO mapping, where 7 means Sunday; a query numbering days with 1
        /// as Sunday matches InitializableDayOfWeekValueWithCount instead.
        /// </summary>
        public virtual async Task<IEnumerable<Brivitro.DataSources.Base.DataProfiling.Model.DayOfWeekValueWithCount>> GetDateValuesDayOfWeeks(string objectSchema,
            string objectName, string fieldName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await GetCommand(MethodName.GetMethodName(nameof(GetDateValuesDayOfWeeks)), transaction)
                .AddCustomParameter("FIELD_NAME", GetFieldName(fieldName))
                .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                .ExecuteForObjectsAsync<InitializableDayOfWeekIsoValueWithCount>(cancellationToken);
        }

        public virtual async Task<IEnumerable<Brivitro.DataSources.Base.DataProfiling.Model.NullableIntValueWithCount>> GetDateValuesYears(string objectSchema,
            string objectName, string fieldName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await GetCommand(MethodName.GetMethodName(nameof(GetDateValuesYears)), transaction)
                .AddCustomParameter("FIELD_NAME", GetFieldName(fieldName))
                .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                .ExecuteForObjectsAsync<InitializableNullableIntValueWithCount>(cancellationToken);
        }

        public virtual async Task<IEnumerable<Brivitro.DataSources.Base.DataProfiling.Model.NullableIntValueWithCount>> GetDateValuesMonths(string objectSchema,
            string objectName, string fieldName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await GetCommand(MethodName.GetMethodName(nameof(GetDateValuesMonths)), transaction)
                .AddCustomParameter("FIELD_NAME", GetFieldName(fieldName))
                .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                .ExecuteForObjectsAsync<InitializableNullableIntValueWithCount>(cancellationToken);
        }

        /// <summary>
        /// Wraps a name in backticks and doubles any backtick inside it, so "a`b" becomes "`a``b`";
        /// a null name yields "``".
        /// </summary>
        protected virtual string GetFieldName(string fieldName)
        {
            return "`" + fieldName?.Replace("`", "``") + "`";
        }
        /// <summary>
        /// Single-quoted literal with inner quotes doubled: "it's" becomes "'it''s'"; null gives
        /// "''".
        /// </summary>
        protected virtual string GetStringValue(string stringValue)
        {
            return "'" + stringValue?.Replace("'", "''") + "'";
        }

        /// <summary>
        /// With a schema, "dbo" and "T" give "`dbo`.`T`"; with a null or empty schema only the name
        /// is quoted, and a null name then gives an empty string.
        /// </summary>
        protected virtual string GetObjectName(string objectSchema, string objectName)
        {
            if (!string.IsNullOrEmpty(objectSchema)) return GetFieldName(objectSchema) + "." + GetFieldName(objectName);
            else return objectName == null ? "" : GetFieldName(objectName);
        }

        /// <summary>
        /// The base form adds no row cap, so maxResults has no effect unless a subclass overrides
        /// this.
        /// </summary>
        protected virtual string GetMaxResultsQueryPart(int? maxResults)
        {
            return string.Empty;
        }

        /// <summary>
        /// Yields "1 = 1" when the list is empty or the flag is off, so the query's condition stays
        /// valid either way.
        /// </summary>
        protected virtual string GetNotNullQueryPart(List<ProfilingField> fieldNames, bool returnOnlyNotNullValues)
        {
            if (fieldNames?.Count == 0 || !returnOnlyNotNullValues) return "1 = 1";
            // Per-field conditions are joined with AND: string field A and numeric field B give
            // "`A` IS NOT NULL AND `A` <> '' AND `B` IS NOT NULL", so a row is kept only when
            // every field has a value.
            return string.Join(" AND ", fieldNames.Select(x => GetNotNullQueryPart(x, returnOnlyNotNullValues)));
        }

        protected virtual string GetNotNullQueryPart(ProfilingField fieldName, bool returnOnlyNotNullValues)
        {
            // Checked again here because this overload is virtual and can be called on its own.
            if (!returnOnlyNotNullValues) return "1 = 1";
            var fieldNameWithEscape = GetFieldName(fieldName.FieldName);
            // String fields also exclude the empty string.
            if (fieldName.IsString) return $"{fieldNameWithEscape} IS NOT NULL AND {fieldNameWithEscape} <> ''";
            return $"{fieldNameWithEscape} IS NOT NULL";
        }

        /// <summary>
        /// Builds a comma-separated select list in the order of fieldNames, each item aliased back
        /// to its field's name so result columns keep their names; an empty list yields an empty
        /// string.
        /// </summary>
        protected virtual string GetFieldNames(List<ProfilingField> fieldNames)
        {
            var result = string.Empty;
            foreach (var field in fieldNames)
            {
                // Encryption is checked first, so an encrypted string field is masked rather than
                // truncated.
                if (field.IsEncrypted)
                {
                    // A constant literal aliased to the field name keeps the column in the result
                    // without its stored value.
                    var fieldNameText = GetStringValue("*********") + " as " + GetFieldName(field.FieldName);
                    // result is empty only before the first item, so commas go only between items.
                    if (string.IsNullOrEmpty(result)) result = fieldNameText;
                    else result = $"{result}, {fieldNameText}";
                }
                else if (field.IsString)
                {
                    var fieldNameText = GetStringFieldName(field.FieldName);
                    if (string.IsNullOrEmpty(result)) result = fieldNameText;
                    else result = $"{result}, {fieldNameText}";
                }
                else
                {
                    // Other columns are selected unchanged: "Id" gives "`Id` as `Id`".
                    var fieldNameText = GetFieldName(field.FieldName) + " as " + GetFieldName(field.FieldName);
                    if (string.IsNullOrEmpty(result)) result = fieldNameText;
                    else result = $"{result}, {fieldNameText}";
                }
            }
            return result;
        }

        /// <summary>
        /// Keeps the first 250 characters and appends "..." only when the value is longer, so a
        /// 300-character value comes back as 253 characters and a 250-character one unchanged.
        /// </summary>
        protected virtual string GetStringFieldName(string fieldName)
        {
            return $@"CONCAT (
                {GetSubstringFunctionName()}({GetFieldName(fieldName)}, 1, 250),
                CASE
                    WHEN {GetLengthFunctionName()}({GetFieldName(fieldName)}) > 250
                        THEN '...'
                    ELSE ''
                END
                ) as {GetFieldName(fieldName)}";
        }

        /// <summary>
        /// This hook and the substring hook below supply the function names used by
        /// GetStringFieldName, for dialects that spell them differently.
        /// </summary>
        protected virtual string GetLengthFunctionName()
        {
            return "LEN";
        }

        protected virtual string GetSubstringFunctionName()
        {
            return "SUBSTRING";
        }

        /// <summary>
        /// Supplies the TABLESAMPLE placeholder; the base form is empty, so no sampling applies and
        /// the percent is ignored.
        /// </summary>
        public virtual string GetTableSample(double tablesamplePercent, bool objectIsView, int? maxResults)
        {
            return string.Empty;
        }

        /// <summary>
        /// The base form reports no encrypted columns; subclasses that can detect them override
        /// this and CheckIfColumnIsEncrypted.
        /// </summary>
        public virtual Task<List<string>> GetEncryptedColumns(string objectSchema, string objectName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return Task.FromResult(new List<string>());
        }
        /// <summary>
        /// Always false here, matching GetEncryptedColumns.
        /// </summary>
        public virtual Task<bool> CheckIfColumnIsEncrypted(string columnFieldName, string objectSchema, string objectName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return Task.FromResult(false);
        }
    }
}
