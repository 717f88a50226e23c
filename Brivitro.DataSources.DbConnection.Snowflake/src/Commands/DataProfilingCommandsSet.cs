/*
 * Runs Snowflake profiling queries. Each public query method gets a command through GetCommand
 * using the name from MethodName.GetMethodName(), fills placeholders such as FIELD_NAME and
 * OBJECT_NAME with double-quoted identifiers, and maps the returned rows into initializable
 * models. Identifier quoting, the TOP clause and the TABLESAMPLE clause are overridden here for
 * Snowflake syntax. CreateCommand builds every command on the shared connection with the
 * configured timeout.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.DbConnection.Commands.Base;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Tools;
using Snowflake.Data.Client;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.DataSources.DbConnection.Snowflake.Commands
{
    public class DataProfilingCommandsSet : DataProfilingCommandsSetBase<SnowflakeDbConnection>
    {
        public DataProfilingCommandsSet(ConfigurationDataBase configurationData) : base(configurationData)
        {
        }

        public override async Task<SampleData> GetObjectSampleData(string objectSchema, string objectName, List<ProfilingField> fieldNames,
            int? maxResults, CancellationToken cancellationToken, long rowsCount, DbTransaction transaction = null, bool objectIsView = false, bool returnOnlyNotNullValues = false)
        {
            var fieldNamesPart = GetFieldNames(fieldNames);

            // Field names keep the order of the request list, so they can label the columns of
            // each values row.
            var result = new SampleData()
            {
                FieldNames = fieldNames.Select(x => x.FieldName).ToArray()
            };

            var rawData = await GetCommand(MethodName.GetMethodName(),
                transaction)
                .AddCustomParameter("FIELD_NAME", fieldNamesPart)
                .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                .AddCustomParameter("NOT_NULL_RESULTS_QUERY_PART", GetNotNullQueryPart(fieldNames, returnOnlyNotNullValues))
                .AddCustomParameter("TABLESAMPLE", GetTableSample(0d, objectIsView, maxResults))
                .ExecuteForObjectsAsync<InitializableRawData>(cancellationToken);

            // Each returned row becomes one inner array, so the result is jagged with one entry
            // per row. An empty result gives an empty array.
            result.Values = rawData.Select(x => x.Data.ToArray()).ToArray();

            return result;
        }

        public override async Task<NumericFieldGeneralStatistics> GetNumericFieldValuesStatistics(string objectSchema, string objectName,
            string fieldName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await GetCommand(MethodName.GetMethodName(),
                transaction)
                .AddCustomParameter("FIELD_NAME", GetFieldName(fieldName))
                .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                .ExecuteForObjectAsync<DataProfiling.Model.InitializableNumericFieldGeneralStatistics>(cancellationToken);
        }

        public override async Task<StringFieldLenghtGeneralStatistics> GetStringFieldValuesLengthStatistics(string objectSchema, string objectName,
            string fieldName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await GetCommand(MethodName.GetMethodName(),
                transaction)
                .AddCustomParameter("FIELD_NAME", GetFieldName(fieldName))
                .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                .ExecuteForObjectAsync<DataProfiling.Model.InitializableStringFieldLenghtGeneralStatistics>(cancellationToken);
        }

        public override async Task<IEnumerable<DayOfWeekValueWithCount>> GetDateValuesDayOfWeeks(string objectSchema, string objectName,
             string fieldName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await GetCommand(MethodName.GetMethodName(),
                transaction)
                .AddCustomParameter("FIELD_NAME", GetFieldName(fieldName))
                .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName))
                .ExecuteForObjectsAsync<InitializableDayOfWeekIsoValueWithCount>(cancellationToken);
        }

        public override DbCommand CreateCommand(string commandText, DbTransaction transaction = null)
        {
            var command = Connection.CreateCommand();
            command.CommandText = commandText;
            command.CommandTimeout = ConfigurationData.CommandsTimeout;
            // The transaction is set only when one is given; otherwise the property is left as the
            // connection created it.
            if (transaction != null)
                command.Transaction = transaction;

            return command;
        }

        protected override string GetFieldName(string fieldName)
        {
            // Embedded quotes are doubled, so my"col becomes "my""col". A null name concatenates
            // as empty and yields "".
            return string.Concat("\"", fieldName?.Replace("\"", "\"\""), "\"");
        }

        protected override string GetObjectName(string objectSchema, string objectName)
        {
            // Schema sales with name orders gives "sales"."orders". A null or empty schema gives
            // just "orders", with each part quoted and escaped like GetFieldName.
            return !string.IsNullOrEmpty(objectSchema) ? string.Concat("\"", objectSchema.Replace("\"", "\"\""), "\"", ".", "\"", objectName?.Replace("\"", "\"\""), "\"") : string.Concat("\"", objectName?.Replace("\"", "\"\""), "\"");
        }

        protected override string GetMaxResultsQueryPart(int? maxResults)
        {
            // A maxResults of 10 gives "TOP 10", and null gives an empty string so the placeholder
            // drops out.
            if (maxResults.HasValue)
                return $"TOP {maxResults}";
            return string.Empty;
        }

        public override string GetTableSample(double tablesamplePercent, bool objectIsView, int? maxResults)
        {
            // A maxResults of 500 gives "TABLESAMPLE (500 ROWS)". Without it, the clause is
            // "TABLESAMPLE (100)", a 100 percent sample that keeps every row.
            return $"TABLESAMPLE {((!maxResults.HasValue) ? "(100)" : $"({maxResults} ROWS)")}";
        }
    }
}
