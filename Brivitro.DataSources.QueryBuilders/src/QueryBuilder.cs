using System.Text.RegularExpressions;
using Brivitro.DataSources.QueryBuilders.Interfaces;

namespace Brivitro.DataSources.QueryBuilders;

/// <summary>
/// ANSI SQL: double-quoted identifiers, CURRENT_TIMESTAMP, FETCH FIRST. The dialects below change only what differs.
/// </summary>
public class QueryBuilder : IQueryBuilder
{
    protected virtual string OpenQuote => "\"";

    protected virtual string CloseQuote => "\"";

    public string GetFieldName(string fieldName)
    {
        if (string.IsNullOrEmpty(fieldName))
        {
            return fieldName;
        }

        return string.Join(".", fieldName.Split('.').Select(QuotePart));
    }

    public virtual string GetNowFunction() => "CURRENT_TIMESTAMP";

    public virtual string GetDateAddFunction(string dateExpression, string unit, int amount)
        => $"({dateExpression} + INTERVAL '{amount}' {unit})";

    public virtual string ApplyLimit(string selectQuery, int limit)
        => $"{selectQuery}\r\nFETCH FIRST {limit} ROWS ONLY";

    /// <summary>
    /// A closing quote inside the name is doubled, so the name can't end the quoted identifier.
    /// </summary>
    private string QuotePart(string part) => OpenQuote + part.Replace(CloseQuote, CloseQuote + CloseQuote) + CloseQuote;
}

/// <summary>SQL Server, Azure SQL, Synapse: [name], GETDATE(), DATEADD, TOP.</summary>
public class SqlServerQueryBuilder : QueryBuilder
{
    protected override string OpenQuote => "[";

    protected override string CloseQuote => "]";

    public override string GetNowFunction() => "GETDATE()";

    public override string GetDateAddFunction(string dateExpression, string unit, int amount)
        => $"DATEADD({unit}, {amount}, {dateExpression})";

    /// <summary>
    /// TOP goes right after the query's first SELECT, so an ORDER BY of the query stays valid.
    /// </summary>
    public override string ApplyLimit(string selectQuery, int limit)
        => Regex.Replace(selectQuery, @"^\s*SELECT\s+", $"SELECT TOP ({limit}) ", RegexOptions.IgnoreCase);
}

/// <summary>MySQL, MariaDB, Aurora MySQL, Percona: `name`, NOW(), DATE_ADD, LIMIT.</summary>
public class MySqlQueryBuilder : QueryBuilder
{
    protected override string OpenQuote => "`";

    protected override string CloseQuote => "`";

    public override string GetNowFunction() => "NOW()";

    public override string GetDateAddFunction(string dateExpression, string unit, int amount)
        => $"DATE_ADD({dateExpression}, INTERVAL {amount} {unit})";

    public override string ApplyLimit(string selectQuery, int limit) => $"{selectQuery}\r\nLIMIT {limit}";
}

/// <summary>PostgreSQL, Aurora PostgreSQL, Redshift: "name", NOW(), interval arithmetic, LIMIT.</summary>
public class PostgreSqlQueryBuilder : QueryBuilder
{
    public override string GetNowFunction() => "NOW()";

    public override string GetDateAddFunction(string dateExpression, string unit, int amount)
        => $"({dateExpression} + INTERVAL '{amount} {unit}')";

    public override string ApplyLimit(string selectQuery, int limit) => $"{selectQuery}\r\nLIMIT {limit}";
}

/// <summary>Snowflake: "name", CURRENT_TIMESTAMP(), DATEADD, LIMIT.</summary>
public class SnowflakeQueryBuilder : QueryBuilder
{
    public override string GetNowFunction() => "CURRENT_TIMESTAMP()";

    public override string GetDateAddFunction(string dateExpression, string unit, int amount)
        => $"DATEADD({unit}, {amount}, {dateExpression})";

    public override string ApplyLimit(string selectQuery, int limit) => $"{selectQuery}\r\nLIMIT {limit}";
}

/// <summary>Oracle: "name", SYSDATE, day intervals, FETCH FIRST.</summary>
public class OracleQueryBuilder : QueryBuilder
{
    public override string GetNowFunction() => "SYSDATE";
}

/// <summary>Db2: "name", CURRENT TIMESTAMP, labeled durations (n DAYS), FETCH FIRST.</summary>
public class Db2QueryBuilder : QueryBuilder
{
    public override string GetNowFunction() => "CURRENT TIMESTAMP";

    public override string GetDateAddFunction(string dateExpression, string unit, int amount)
        => $"({dateExpression} + ({amount}) {unit}S)";
}
