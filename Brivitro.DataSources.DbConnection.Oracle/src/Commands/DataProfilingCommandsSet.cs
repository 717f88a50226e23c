/*
 * Supplies the Oracle dialect for the shared data-profiling base class. It covers double-quoted
 * identifiers, ROWNUM row limits, LENGTH and SUBSTR, and SAMPLE clauses. The day-of-week query
 * runs inside RunTransactionallyAsync: it first executes the SetSessionNlsTerritory command, then
 * the profiling query, both on one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Tools;
using Devart.Data.Universal;

namespace Brivitro.DataSources.DbConnection.Oracle.Commands
{
    public class DataProfilingCommandsSet : DataProfilingCommandsSetBase<UniConnection>
    {
        public DataProfilingCommandsSet(ConfigurationDataBase configurationData) 
            : base(configurationData)
        {
        }

        public override async Task<IEnumerable<DayOfWeekValueWithCount>> GetDateValuesDayOfWeeks(string objectSchema, string objectName,
            string fieldName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            string queryName = MethodName.GetMethodName();
            return await RunTransactionallyAsync(async internalTransaction =>
            {
                // Awaited before the profiling query, on the same transaction, so that query runs
                // after this command in one session.
                await SetSessionNlsTerritory(cancellationToken, internalTransaction);

                return await GetCommand(queryName, internalTransaction)
                        .AddCustomParameter("FIELD_NAME", GetFieldName(fieldName))
                        .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                        .ExecuteForObjectsAsync<InitializableDayOfWeekValueWithCount>(cancellationToken);
            }, cancellationToken, transaction);
        }

        protected override string GetFieldName(string fieldName)
        {
            // Quotes the name as given, e.g. Amount becomes "Amount"; quoted Oracle identifiers
            // are case-sensitive, so the stored case must match.
            return $"\"{fieldName}\"";
        }

        protected override string GetObjectName(string objectSchema, string objectName)
        {
            // Oracle can have null owner if user is not defined, but then it's using current user
            return string.IsNullOrEmpty(objectSchema) ? $"\"{objectName}\"" : $"\"{objectSchema}\".\"{objectName}\"";
        }

        protected override string GetMaxResultsQueryPart(int? maxResults)
        {            
            // Example: 100 gives ROWNUM <= 100; null gives the always-true 1 = 1, so the
            // surrounding condition stays valid SQL either way.
            return maxResults.HasValue ? $"ROWNUM <= {maxResults}" : $"1 = 1";
        }

        private async Task<int> SetSessionNlsTerritory(CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            string queryName = MethodName.GetMethodName();
            // Unlike the other GetCommand call, this passes "Specific" as well; the result is the
            // count returned by ExecuteNonQueryManagedAsync.
            return await GetCommand(queryName, "Specific", transaction)
                .ExecuteNonQueryManagedAsync(cancellationToken);
        }

        protected override string GetNotNullQueryPart(ProfilingField fieldName, bool returnOnlyNotNullValues)
        {          
            // The field is quoted through GetFieldName; when all values are wanted, 1 = 1 leaves
            // the filter always true.
            return returnOnlyNotNullValues ? $"{GetFieldName(fieldName.FieldName)} IS NOT NULL" : "1 = 1";
        }

        protected override string GetLengthFunctionName()
        {
            return "LENGTH";
        }

        protected override string GetSubstringFunctionName()
        {
            return "SUBSTR";
        }

        public override string GetTableSample(double tablesamplePercent, bool objectIsView, int? maxResults)
        {
            // Invariant culture keeps '.' as the decimal separator whatever the thread culture,
            // e.g. 12.5 gives SAMPLE(12.500000); objectIsView and maxResults are not used.
            return $"SAMPLE({string.Format(CultureInfo.InvariantCulture, "{0:F6}", tablesamplePercent)})";
        }
    }
}
