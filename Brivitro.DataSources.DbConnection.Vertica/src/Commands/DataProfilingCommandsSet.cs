/*
 * Supplies the Vertica-specific SQL fragments for data profiling by overriding the hooks of
 * DataProfilingCommandsSetBase. Identifiers are wrapped in double quotes with embedded quotes
 * doubled, and schema names are optional. Row limits are written as LIMIT clauses, and table
 * sampling uses TABLESAMPLE.
 */
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Vertica.Configuration;
using Vertica.Data.VerticaClient;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;

namespace Brivitro.DataSources.DbConnection.Vertica.Commands
{
    public class DataProfilingCommandsSet : DataProfilingCommandsSetBase<VerticaConnection>
    {
        public DataProfilingCommandsSet(ConfigurationDataBase configurationData) : base(configurationData)
        {
        }

        protected override string GetFieldName(string fieldName)
        {
            return "\"" + EscapeIdentifier(fieldName) + "\"";
        }

        protected override string GetObjectName(string objectSchema, string objectName)
        {
            if (!string.IsNullOrEmpty(objectSchema))
            {
                // For schema my"s and table t this yields "my""s"."t".
                return "\"" + EscapeIdentifier(objectSchema) + "\".\"" + EscapeIdentifier(objectName) + "\"";
            }
            return "\"" + EscapeIdentifier(objectName) + "\"";
        }

        protected override string GetMaxResultsQueryPart(int? maxResults)
        {
            if (maxResults != null)
            {
                // A null maxResults gives an empty string, so no clause is added; zero still
                // produces LIMIT 0.
                return string.Format("LIMIT {0}", maxResults);
            }
            return "";
        }

        protected override string GetLengthFunctionName()
        {
            return "LENGTH";
        }

        public override string GetTableSample(double tablesamplePercent, bool objectIsView, int? maxResults)
        {
            if (!objectIsView)
            {
                // The invariant culture keeps a dot as the decimal separator whatever the thread
                // culture is, so 12.5 becomes TABLESAMPLE(12.500000); views get no sampling
                // clause.
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "TABLESAMPLE({0:F6})", tablesamplePercent);
            }
            return string.Empty;
        }

        private static string EscapeIdentifier(string name)
        {
            // A null name stays null, so callers that concatenate it get empty quotes.
            return name?.Replace("\"", "\"\"");
        }
    }
}
