namespace Brivitro.Repository.Services.Features.Search.QueryBuilders
{
    /// <summary>
    /// Names shared by the search SQL builders. The facet builders wrap the group query as
    /// "FROM (...) AS [TempTableName]"; the filter fragments (FilterSubqueries) refer to the rows
    /// as [q], so the two must stay equal.
    /// </summary>
    public static class SearchQueryNames
    {
        public const string TempTableName = "q";
    }
}
