/*
 * Builds the ranked result query for one search group. The group's base query is wrapped with the
 * filter fragments and gains a computed [search_match] rank. Rows whose rank is NULL are removed,
 * the rest are ordered by rank ascending, and an optional TOP(@count) caps the output. The rank is
 * a CASE expression built from three tiers per field: exact match, prefix, and contains.
 */
using Brivitro.Application.Features.CustomFields.Services;
using Brivitro.Persistence;
using static Brivitro.Persistence.Features.Search.SearchGroupEnum;
using Brivitro.Repository.Services.Features.Search;
using Brivitro.Repository.Services.Features.Search.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.Search.Services;
using System.Linq;
using System.Text;

namespace Brivitro.Repository.Services.SqlServer.Features.Search.QueryBuilders;

internal abstract class BaseResultsQueryBuilder : BaseQueryBuilder
{
    internal BaseResultsQueryBuilder(ISearchParameterService searchParameterService, IUnitOfWork unitOfWork) : base(searchParameterService, unitOfWork)
    {
    }

    protected string GetGroupQuery(SearchGroup group, SearchFilters searchFilters, bool appendSelectTopParam, bool globalViewer)
    {
        // Calls the BaseQueryBuilder overload, which takes no appendSelectTopParam argument.
        var baseQuery = GetGroupQuery(group, searchFilters, globalViewer);
        // Reads customFieldDefinitions as they stand, so they should be loaded before this runs.
        var filterSubqueries = new FilterSubqueries(group, searchFilters, this.customFieldDefinitions, this.searchParameterService);
        // For Column, TOP 1 WITH TIES is ordered by a ROW_NUMBER partitioned by [id]. This keeps
        // only the rows numbered 1, which means one row per id. The search-in condition is not a
        // WHERE fragment here; it acts through [search_match] IS NOT NULL.
        var isColumn = group == SearchGroup.Column;

        // to avoid parsing performance issue with context long SQL code, we named each fragment instead of reassigning string
        var filterQuery = $"""

            SELECT * 
                ,{GetSearchInSubquery(searchFilters, group)} AS [search_match]
            FROM ({baseQuery}) AS [{BaseFilterQueryBuilder.TABLE_ALIAS}]
            WHERE 1=1 
                {filterSubqueries.Host}
                {filterSubqueries.Platform} 
                {filterSubqueries.DataSource} 
                {filterSubqueries.DataSourceType} 
                {filterSubqueries.ObjectType} 
                {filterSubqueries.ObjectSubType} 
                {filterSubqueries.CustomField}
            """;
        
        // Fragments are composed properly here
        return $"""

            SELECT {(appendSelectTopParam ? "TOP(@count) *" : "*")} FROM (
                {(isColumn ? "SELECT TOP 1 WITH TIES * FROM(" : string.Empty)} 
                    {filterQuery}
                ) AS [t]
                WHERE [t].[search_match] IS NOT NULL
                {(isColumn ? "ORDER BY ROW_NUMBER() OVER (PARTITION BY [t].[id] ORDER BY [t].[id] DESC, [t].[type])) AS [t]" : string.Empty)}
            ORDER BY [t].[search_match]
            """;
    }

    private string GetSearchInSubquery(SearchFilters searchFilters, SearchGroup group)
    {
        StringBuilder queryBuilderEqual = new();
        StringBuilder queryBuilderStarts = new();
        StringBuilder queryBuilderContains = new();
        // All is true on an empty SearchIn. So for Keyword, an empty list or a list of only custom
        // fields yields a NULL rank, and the outer WHERE then drops every row.
        if (group == SearchGroup.Keyword
            && searchFilters.SearchIn.All(field => field.StartsWith("field", System.StringComparison.CurrentCultureIgnoreCase)))
        {
            return "NULL";
        }
        
        foreach (var field in searchFilters.SearchIn)
        {
            if (group == SearchGroup.Keyword && field.StartsWith("field", System.StringComparison.CurrentCultureIgnoreCase))
                continue;

            BuildSearchInFieldFilter(queryBuilderEqual, queryBuilderStarts, queryBuilderContains, field);
        }

        // All equality WHENs come first, then all prefix WHENs, then all contains WHENs, so the
        // strongest tier wins. For example, a name equal to the input ranks 0, a title starting
        // with it ranks 201, and a description containing it ranks 402.
        return $"CASE {queryBuilderEqual} {queryBuilderStarts} {queryBuilderContains} ELSE NULL END";
    }

    private void BuildSearchInFieldFilter(StringBuilder queryBuilderEqual, StringBuilder queryBuilderStarts, StringBuilder queryBuilderContains, string field)
    {
        int? fieldRank = GetSearchFieldRank(field);
        // Fields without a rank add no WHEN, which also keeps unrecognized names out of the
        // bracketed column reference.
        if (fieldRank == null)
        {
            return;
        }

        // The column is compared through UPPER, so matches are case-insensitive only if @input is
        // already upper case. Backslash is the LIKE escape character, so @input may carry escaped
        // % and _.
        queryBuilderEqual.AppendLine($"WHEN UPPER([{BaseFilterQueryBuilder.TABLE_ALIAS}].[{field}]) = @input THEN {fieldRank}");
        queryBuilderStarts.AppendLine($"WHEN UPPER([{BaseFilterQueryBuilder.TABLE_ALIAS}].[{field}]) LIKE @input+'%' escape '\\' THEN {200 + fieldRank}");
        queryBuilderContains.AppendLine($"WHEN UPPER([{BaseFilterQueryBuilder.TABLE_ALIAS}].[{field}]) LIKE '%'+@input+'%' escape '\\' THEN {400 + fieldRank}");

        // Searching in name also searches title, which adds ranks 1, 201 and 401.
        if (field == "name")
        {
            BuildSearchInFieldFilter(queryBuilderEqual, queryBuilderStarts, queryBuilderContains, "title");
        }
    }

    /// <summary>
    /// Fixed fields rank 0 to 3. Every custom field name accepted by CustomFieldNameValidator
    /// shares rank 4, and any other name returns null.
    /// </summary>
    private static int? GetSearchFieldRank(string field)
    {
        
        return field switch
        {
            "name" => 0,
            "title" => 1,
            "description" => 2,
            "definition" => 3,
            string customField when CustomFieldNameValidator.Validate(customField) => 4,
            _ => null
        };
    }
}
