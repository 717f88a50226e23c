/*
 * Supplies the MySQL-specific SQL pieces that a shared data-profiling base class asks for:
 * backtick-quoted identifiers, a LIMIT clause and the LENGTH function name. The default-value
 * count gets a command by the name from MethodName.GetMethodName(), adds the quoted field and
 * object names as custom parameters, and reads back one long value.
 */
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Devart.Data.Universal;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Tools;

namespace Brivitro.DataSources.DbConnection.MySql.Commands;

public class DataProfilingCommandsSet : DataProfilingCommandsSetBase<UniConnection>
{
    public DataProfilingCommandsSet(ConfigurationDataBase configurationData) :
        base(configurationData)
    {
    }

    public override async Task<long> GetRecordsWithDefaultValueCount(string objectSchema, string objectName, string fieldName,
        CancellationToken cancellationToken, DbTransaction transaction = null)
    {
        var command = GetCommand(MethodName.GetMethodName(), transaction)
          .AddCustomParameter("FIELD_NAME", GetFieldName(fieldName))
          .AddCustomParameter("OBJECT_NAME", GetObjectName(objectSchema, objectName));

        return await command.ExecuteScalarManagedAsync<long>(cancellationToken);
    }

    protected override string GetFieldName(string fieldName)
    {
        return "`" + EscapeIdentifier(fieldName) + "`";
    }

    protected override string GetObjectName(string objectSchema, string objectName)
    {
        // A null or empty schema gives only the object name. For example, schema "db" with name
        // "a`b" yields `db`.`a``b`.
        if (!string.IsNullOrEmpty(objectSchema))
            return "`" + EscapeIdentifier(objectSchema) + "`.`" + EscapeIdentifier(objectName) + "`";

        return "`" + EscapeIdentifier(objectName) + "`";
    }

    protected override string GetMaxResultsQueryPart(int? maxResults)
    {
        // A null maxResults gives an empty string, so no row limit is added. A value of 10 gives
        // "LIMIT 10".
        if (maxResults.HasValue)
            return $"LIMIT {maxResults}";

        return string.Empty;
    }

    protected override string GetLengthFunctionName()
    {
        return "LENGTH";
    }

    private static string EscapeIdentifier(string identifier)
    {
        // Doubling each backtick keeps the name inside its quotes. A null identifier stays null.
        return identifier?.Replace("`", "``");
    }
}
