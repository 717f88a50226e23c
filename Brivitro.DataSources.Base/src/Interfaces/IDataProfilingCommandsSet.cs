/*
 * Declares the asynchronous queries that a data source must answer to profile a table or view,
 * which every method identifies by schema and object name. Every method returns a Task and takes a
 * CancellationToken, plus an optional DbTransaction that defaults to null, so a caller can run a
 * profiling pass inside one transaction or without one. Most queries target a single field by name
 * and return the statistics and value-with-count models from DataProfiling.Model.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.Base.Models;

namespace Brivitro.DataSources.Base.Interfaces
{
    public interface IDataProfilingCommandsSet
    {
        /// <summary>
        /// Returns samples for several fields at once as SampleData. rowsCount is required but
        /// comes after the token, so callers must always supply it. maxResults may be null, and
        /// objectIsView and returnOnlyNotNullValues default to false.
        /// </summary>
        Task<SampleData> GetObjectSampleData(string objectSchema, string objectName, List<ProfilingField> fieldNames,
            int? maxResults,
            CancellationToken cancellationToken,
            long rowsCount,
            DbTransaction transaction = null,
            bool objectIsView = false,
            bool returnOnlyNotNullValues = false
        );

        /// <summary>
        /// Returns the row count as a long, unlike the int Count of the value-with-count models.
        /// </summary>
        Task<long> GetObjectRowsCount(string objectSchema, string objectName,
            CancellationToken cancellationToken,
            DbTransaction transaction = null);

        Task<NumericFieldGeneralStatistics> GetNumericFieldValuesStatistics(string objectSchema, string objectName, string fieldName,
            CancellationToken cancellationToken,
            DbTransaction transaction = null);

        Task<StringFieldGeneralStatistics> GetStringFieldValuesStatistics(string objectSchema, string objectName, string fieldName,
            CancellationToken cancellationToken,
            DbTransaction transaction = null);

        Task<StringFieldLenghtGeneralStatistics> GetStringFieldValuesLengthStatistics(string objectSchema, string objectName, string fieldName,
            CancellationToken cancellationToken,
            DbTransaction transaction = null);

        /// <summary>
        /// Returns entries that pair a FieldValueContentType, which may itself be null, with a long
        /// count.
        /// </summary>
        Task<IEnumerable<ValueContentTypeStatistics>> GetStringFieldValueContentTypesCountsStatistics(string objectSchema, string objectName, string fieldName,
                       CancellationToken cancellationToken,
            DbTransaction transaction = null);

        /// <summary>
        /// Has the same parameters and result type as the string variant above.
        /// </summary>
        Task<IEnumerable<ValueContentTypeStatistics>> GetAnyFieldValueContentTypesCountsStatistics(string objectSchema, string objectName, string fieldName,
                       CancellationToken cancellationToken,
            DbTransaction transaction = null);

        Task<DateFieldGeneralStatistics> GetDateFieldValuesStatistics(string objectSchema, string objectName, string fieldName,
            CancellationToken cancellationToken,
            DbTransaction transaction = null);

        /// <summary>
        /// Both record counts below come back as long.
        /// </summary>
        Task<long> GetRecordsWithDefaultValueCount(string objectSchema, string objectName, string fieldName,
            CancellationToken cancellationToken,
            DbTransaction transaction = null);

        Task<long> GetRecordsWithUniqueValueCount(string objectSchema, string objectName, string fieldName,
            CancellationToken cancellationToken,
            DbTransaction transaction = null);

        /// <summary>
        /// Returns StringValueWithCount entries with int counts. Here the nullable maxResults comes
        /// before the token.
        /// </summary>
        Task<IEnumerable<StringValueWithCount>> GetStringFieldMostCommonlyUsedValues(string objectSchema, string objectName, string fieldName,
            int? maxResults,
            CancellationToken cancellationToken,
             DbTransaction transaction = null);

        /// <summary>
        /// Shares the string variant's signature and result type, so values of any field are
        /// reported as strings.
        /// </summary>
        Task<IEnumerable<StringValueWithCount>> GetAnyFieldMostCommonlyUsedValues(string objectSchema, string objectName,
            string fieldName,
                              int? maxResults,
                              CancellationToken cancellationToken,
            DbTransaction transaction = null);

        /// <summary>
        /// Results are keyed by a non-nullable int, whereas the date groupings below use int? or
        /// DayOfWeek?, so their group values may be null.
        /// </summary>
        Task<IEnumerable<IntValueWithCount>> GetStringValuesLenghts(string objectSchema,
                                string objectName,
                                string fieldName,
                                CancellationToken cancellationToken,
            DbTransaction transaction = null);

        Task<IEnumerable<NullableIntValueWithCount>> GetDateValuesHours(string objectSchema,
            string objectName,
            string fieldName,
            CancellationToken cancellationToken,
            DbTransaction transaction = null);

        Task<IEnumerable<DayOfWeekValueWithCount>> GetDateValuesDayOfWeeks(string objectSchema,
            string objectName,
            string fieldName,
            CancellationToken cancellationToken,
            DbTransaction transaction = null);

        Task<IEnumerable<NullableIntValueWithCount>> GetDateValuesYears(string objectSchema,
            string objectName,
            string fieldName,
            CancellationToken cancellationToken,
            DbTransaction transaction = null);

        Task<IEnumerable<NullableIntValueWithCount>> GetDateValuesMonths(string objectSchema,
            string objectName,
            string fieldName,
            CancellationToken cancellationToken,
            DbTransaction transaction = null);

        /// <summary>
        /// Takes the column name first, before schema and object name, unlike every other method
        /// here, and answers with a bool.
        /// </summary>
        Task<bool> CheckIfColumnIsEncrypted(string columnFieldName, string objectSchema, string objectName, CancellationToken cancellationToken,
            DbTransaction transaction = null);
    }
}
