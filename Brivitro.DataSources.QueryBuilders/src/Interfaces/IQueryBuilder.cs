namespace Brivitro.DataSources.QueryBuilders.Interfaces;

/// <summary>
/// The pieces of SQL that differ between the documented databases' dialects.
/// </summary>
public interface IQueryBuilder
{
    /// <summary>
    /// Quotes an identifier; a dotted name (alias.column, schema.table) is quoted part by part.
    /// </summary>
    string GetFieldName(string fieldName);

    /// <summary>
    /// The expression giving the current date and time.
    /// </summary>
    string GetNowFunction();

    /// <summary>
    /// The expression adding <paramref name="amount"/> units (DAY, MONTH ...) to <paramref name="dateExpression"/>;
    /// a negative amount goes back in time.
    /// </summary>
    string GetDateAddFunction(string dateExpression, string unit, int amount);

    /// <summary>
    /// The query returning at most <paramref name="limit"/> rows of <paramref name="selectQuery"/>
    /// (a SELECT without its own row limit).
    /// </summary>
    string ApplyLimit(string selectQuery, int limit);
}
