/*
 * Builds PostgreSQL-specific SQL fragments for the base profiling command set. Identifiers are
 * wrapped in double quotes, with embedded quotes escaped. Object names are schema-qualified when a
 * schema is given. Row caps are expressed as a trailing LIMIT clause.
 */
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Configuration;
using Npgsql;
using System;

namespace Brivitro.DataSources.DbConnection.PostgreSql.Commands;
public class DataProfilingCommandsSet : DataProfilingCommandsSetBase<NpgsqlConnection>
{
    public DataProfilingCommandsSet(ConfigurationDataBase configurationData) : base(configurationData)
    {
    }

    /// <summary>
    /// Doubling each quote keeps a name inside its quoted identifier, so my"col becomes my""col. A
    /// null name stays null, and interpolation then yields empty quotes.
    /// </summary>
    private static string EscapeIdentifier(string name) => name?.Replace("\"", "\"\"");

    protected override string GetFieldName(string fieldName) => $"\"{EscapeIdentifier(fieldName)}\"";

    protected override string GetObjectName(string objectSchema, string objectName)
    {
        if (!string.IsNullOrEmpty(objectSchema))
        {
            return $"\"{EscapeIdentifier(objectSchema)}\".\"{EscapeIdentifier(objectName)}\"";
        }
        else
        {
            return $"\"{EscapeIdentifier(objectName)}\"";
        }
    }

    /// <summary>
    /// A null maxResults adds no cap at all. A value of 10 yields "LIMIT 10".
    /// </summary>
    protected override string GetMaxResultsQueryPart(int? maxResults)
    {
        if (maxResults.HasValue)
        {
            return $"LIMIT {maxResults}";
        }
        else
        {
            return "";
        }
    }
    protected override string GetLengthFunctionName() => "LENGTH";
    protected override string GetSubstringFunctionName() => "SUBSTR";
}
