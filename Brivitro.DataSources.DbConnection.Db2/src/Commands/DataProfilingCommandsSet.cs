/*
 * Supplies the Db2-specific SQL fragments that the shared data-profiling base uses to build
 * queries over an ODBC connection. These fragments are quoted identifiers, schema-qualified object
 * names, truncated string columns, row limits and table sampling. Field and object names all pass
 * through the same quote-doubling escape.
 */
using System;
using System.Data.Odbc;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Db2.Configuration;

namespace Brivitro.DataSources.DbConnection.Db2.Commands
{
    public class DataProfilingCommandsSet : DataProfilingCommandsSetBase<OdbcConnection>
    {
        public DataProfilingCommandsSet(ConfigurationDataBase configurationData) : base(configurationData)
        {
        }

        protected override string GetStringFieldName(string fieldName)
        {
            var codeunit32 = "CODEUNITS32";
            // Cuts values to 250 characters counted in CODEUNITS32 units, so multibyte characters
            // are not split, and appends '...' when the length exceeds 250. For example, a
            // 300-long value yields 250 characters plus '...'. The result is aliased back to the
            // quoted column name.
            return $@"CONCAT (
                {this.GetSubstringFunctionName()}({this.GetFieldName(fieldName)}, 1, 250, {codeunit32}),
                CASE
                    WHEN {this.GetLengthFunctionName()}({this.GetFieldName(fieldName)}) > 250
                        THEN '...'
                    ELSE ''
                END
                ) as {this.GetFieldName(fieldName)}";
        }

        protected override string GetFieldName(string fieldName)
        {
            return $"\"{EscapeIdentifier(fieldName)}\"";
        }

        protected override string GetObjectName(string objectSchema, string objectName)
        {
            if (!string.IsNullOrEmpty(objectSchema))
            {
                // With a schema this yields "sales"."orders"; without one it yields only the
                // quoted object name.
                return $"\"{EscapeIdentifier(objectSchema)}\".\"{EscapeIdentifier(objectName)}\"";
            }
            return $"\"{EscapeIdentifier(objectName)}\"";
        }

        protected override string GetMaxResultsQueryPart(int? maxResults)
        {
            // A null limit adds no clause, and 100 gives FETCH FIRST 100 ROWS ONLY.
            return maxResults.HasValue ? $@"FETCH FIRST {maxResults} ROWS ONLY" : "";
        }

        protected override string GetLengthFunctionName()
        {
            return "LENGTH";
        }

        public override string GetTableSample(double tablesamplePercent, bool objectIsView, int? maxResults)
        {
            // Views get no sampling clause. Invariant F6 formatting turns 12.5 into 12.500000 with
            // a dot in any culture.
            return objectIsView ? string.Empty : FormattableString.Invariant($"TABLESAMPLE SYSTEM({tablesamplePercent:F6})");
        }

        private static string EscapeIdentifier(string identifier)
        {
            // Doubles embedded quotes, so my"col becomes my""col inside the surrounding quotes.
            return identifier?.Replace("\"", "\"\"");
        }
    }
}
