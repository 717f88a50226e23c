/*
 * Builds the SQL for the platform facet of search, counting results per database_type and
 * data_source_type pair with the largest count first. It loads custom-field definitions, builds
 * the base search query and the filter fragments, and wraps the base query in a derived table.
 * Rows without a database type, or whose type is the executable-unit value, are not counted. Every
 * active filter applies except the platform filter.
 */
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Search;
using static Brivitro.Persistence.Features.Search.SearchGroupEnum;
using Brivitro.Repository.Services.Features.Search;
using Brivitro.Repository.Services.Features.Search.Interfaces;
using static Brivitro.Repository.Services.Features.Search.QueryBuilders.SearchQueryNames;
using Brivitro.Repository.Services.SqlServer.Features.Search.Services;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Features.Search.QueryBuilders;

internal class PlatformQueryBuilder : BaseFilterQueryBuilder
{
    internal PlatformQueryBuilder(ISearchGroupsService searchGroupsService, ISearchParameterService searchParameterService,
        IUnitOfWork unitOfWork)
        : base(searchGroupsService, searchParameterService, unitOfWork)
    {
    }

    /// <summary>
    /// Gives the base builder the search groups returned by GetInOrder for HasPlatformFilters.
    /// </summary>
    protected override async Task<SearchGroup[]> SearchGroupsToAppendInBuilder()
    {
        return await this.searchGroupsService.GetInOrder(SearchGroupEnum.HasPlatformFilters);
    }

    public override async Task<string> GetQuery(SearchGroup? group, SearchFilters searchFilters, bool globalViewer = false, CancellationToken ct = default)
    {
        await this.SetCustomFieldDefinitions(ct);
        string query = await this.GetBaseQuery(group, searchFilters, globalViewer);
        FilterSubqueries filtersSubQuery = this.GetFiltersSubqueries(group, searchFilters);

        // This value is placed into the SQL as a quoted literal, not as a parameter.
        string excutableUnitType = "EXECUTABLE_UNIT";
        // The `<>` comparison alone already drops NULL types, because a comparison with NULL is
        // not true in SQL. The explicit IS NOT NULL check states this outright. Each fragment
        // follows these conditions and must be empty or begin with its own connective.
        return @$"
            SELECT 
                count(*) AS [count],
                [database_type],
                [data_source_type]
            FROM ({query}) AS [{TempTableName}] 
            WHERE [{TempTableName}].[database_type] <> '{excutableUnitType}' AND [{TempTableName}].[database_type] IS NOT NULL  
                {filtersSubQuery.Host} 
                {filtersSubQuery.DataSourceType} 
                {filtersSubQuery.DataSource} 
                {filtersSubQuery.ObjectType} 
                {filtersSubQuery.ObjectSubType}
                {filtersSubQuery.SearchIn} 
                {filtersSubQuery.CustomField}
            GROUP BY [database_type], [data_source_type]
            ORDER BY [count] DESC";
    }
}
