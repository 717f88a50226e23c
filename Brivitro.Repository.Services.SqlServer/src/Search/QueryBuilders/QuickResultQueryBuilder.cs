/*
 * Builds a SQL query that returns at most @count rows from a single group's query, narrowed only
 * by the search-in filter. Unlike the facet builders, it takes no list of search groups and
 * ignores the host, platform, data source, type and custom field fragments.
 */
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Search;
using static Brivitro.Persistence.Features.Search.SearchGroupEnum;
using Brivitro.Repository.Services.Features.Search;
using Brivitro.Repository.Services.Features.Search.Interfaces;
using static Brivitro.Repository.Services.Features.Search.QueryBuilders.SearchQueryNames;
using Brivitro.Repository.Services.SqlServer.Features.Search.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.Search.QueryBuilders;

internal class QuickResultQueryBuilder : BaseQueryBuilder
{
    internal QuickResultQueryBuilder(ISearchParameterService searchParameterService, IUnitOfWork unitOfWork)
        : base(searchParameterService, unitOfWork)
    {
    }

    public override async Task<string> GetQuery(SearchGroup? group, SearchFilters searchFilters, bool globalViewer = false, CancellationToken ct = default)
    {
        // With no group, an empty string is returned and no query is built.
        if (group is null)
        {
            return string.Empty;
        }

        // Custom field definitions are loaded before the filter subqueries are built, the same
        // order every GetQuery in these files keeps.
        await this.SetCustomFieldDefinitions(ct);
        FilterSubqueries filterSubqueries = this.GetFiltersSubqueries(group, searchFilters);

        // WHERE 1=1 gives the appended search-in fragment a condition to follow, as the facet
        // queries do with their IS NOT NULL checks. The row limit comes from the @count query
        // parameter.
        return @$"
            SELECT TOP(@count) *
            FROM ({this.GetGroupQuery(group.Value, searchFilters, false)}) AS [{TempTableName}]
            WHERE 1=1 {filterSubqueries.SearchIn}
        ";
    }
}
