/*
 * Supplies the PostgreSQL-style SQL pieces that the base data profiling commands build on over
 * Npgsql connections. Identifiers are wrapped in double quotes, and any embedded quotes are
 * doubled. A row cap becomes a LIMIT clause, and LENGTH and SUBSTRING are given as the function
 * names.
 */
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Redshift.Configuration;
using System;
using Dapper;
using Npgsql;

namespace Brivitro.DataSources.DbConnection.Redshift.Commands
{
    public class DataProfilingCommandsSet : DataProfilingCommandsSetBase<NpgsqlConnection>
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
            // A null or empty schema gives an unqualified name; otherwise, for example, schema
            // sales and name my"t become "sales"."my""t".
            if (!String.IsNullOrEmpty(objectSchema))
                return "\"" + EscapeIdentifier(objectSchema) + "\".\"" + EscapeIdentifier(objectName) + "\"";
            return "\"" + EscapeIdentifier(objectName) + "\"";
        }

        protected override string GetMaxResultsQueryPart(int? maxResults)
        {
            // A null cap adds no clause. Zero is still emitted, as "LIMIT 0".
            if (maxResults != null)
            {
                return String.Format("LIMIT {0}", maxResults);
            }
            return "";
        }

        protected override string GetLengthFunctionName()
        {
            return "LENGTH";
        }

        protected override string GetSubstringFunctionName()
        {
            return "SUBSTRING";
        }

        private static string EscapeIdentifier(string identifier)
        {
            // Doubling keeps an embedded quote from ending the quoted identifier. Null returns
            // null, which concatenates as empty, giving "".
            return identifier?.Replace("\"", "\"\"");
        }
    }
}
