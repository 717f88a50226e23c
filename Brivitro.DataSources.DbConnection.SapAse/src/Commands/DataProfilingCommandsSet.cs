/*
 * Supplies the SAP ASE dialect pieces that the shared data profiling base combines into queries
 * over an AseConnection: bare field names, schema-qualified object names, an optional TOP limit
 * and a truncated string column.
 */
using AdoNetCore.AseClient;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Configuration;

namespace Brivitro.DataSources.DbConnection.SapAse.Commands
{
    public class DataProfilingCommandsSet : DataProfilingCommandsSetBase<AseConnection>
    {
        public DataProfilingCommandsSet(ConfigurationDataBase configurationData)
            : base(configurationData)
        {
        }

        protected override string GetFieldName(string fieldName)
        {
            return fieldName;
        }

        protected override string GetObjectName(string objectSchema, string objectName)
        {
            // A null or empty schema gives the bare name, so ("dbo", "T") becomes "dbo.T" and ("",
            // "T") becomes "T".
            if (!string.IsNullOrEmpty(objectSchema))
                return objectSchema + "." + objectName;
            return objectName;
        }

        protected override string GetMaxResultsQueryPart(int? maxResults)
        {
            if (maxResults != null)
                return $"TOP {maxResults}";
            return "";
        }

        protected override string GetStringFieldName(string fieldName)
        {
            // Keeps the first 250 characters and adds '...' only when longer, aliased back to the
            // field name; a 300-character value returns 250 characters plus '...'.
            return
                $@"(
                {GetSubstringFunctionName()}({GetFieldName(fieldName)}, 1, 250) +
                CASE
                    WHEN {GetLengthFunctionName()}({GetFieldName(fieldName)}) > 250
                        THEN '...'
                    ELSE ''
                END
                ) as {GetFieldName(fieldName)}";
        }
    }
}
