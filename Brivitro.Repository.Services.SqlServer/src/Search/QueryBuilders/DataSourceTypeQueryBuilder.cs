/*
 * Builds the SQL for the data-source-type facet of search. It loads custom-field definitions,
 * builds the base search query and the filter fragments, and wraps the base query in a derived
 * table. It then counts the rows that have a non-null data_source_type, with the largest count
 * first. Every active filter applies except the data-source-type filter.
 */
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Search;
using static Brivitro.Persistence.Features.Search.SearchGroupEnum;
using Brivitro.Repository.Services.Features.Search;
using Brivitro.Repository.Services.Features.Search.Interfaces;
using static Brivitro.Repository.Services.Features.Search.QueryBuilders.SearchQueryNames;
using Brivitro.Repository.Services.SqlServer.Features.Search.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.Search.QueryBuilders;

internal class DataSourceTypeQueryBuilder : BaseFilterQueryBuilder
{
    internal DataSourceTypeQueryBuilder(ISearchGroupsService searchGroupsService, ISearchParameterService searchParameterService,
        IUnitOfWork unitOfWork)
        : base(searchGroupsService, searchParameterService, unitOfWork)
    {
    }

    /// <summary>
    /// Gives the base builder the search groups returned by GetInOrder for
    /// HasDataSourceTypeFilters.
    /// </summary>
    protected override async Task<SearchGroup[]> SearchGroupsToAppendInBuilder()
    {
        return await this.searchGroupsService.GetInOrder(SearchGroupEnum.HasDataSourceTypeFilters);
    }

    public override async Task<string> GetQuery(SearchGroup? group, SearchFilters searchFilters, bool globalViewer = false, CancellationToken ct = default)
    {
        await this.SetCustomFieldDefinitions(ct);
        string query = await this.GetBaseQuery(group, searchFilters, globalViewer);
        FilterSubqueries filtersSubQuery = this.GetFiltersSubqueries(group, searchFilters);

        // The DataSourceType fragment is left out, so a chosen type still leaves the other types
        // counted. The DataSource fragment stays in, so choosing a data source narrows these type
        // counts. Each fragment follows the IS NOT NULL condition and must be empty or begin with
        // its own connective.
        return @$"
            SELECT 
                count(*) AS [count],
                [data_source_type]
            FROM ({query}) AS [{TempTableName}] 
            WHERE [{TempTableName}].[data_source_type] IS NOT NULL 
                {filtersSubQuery.Host} 
                {filtersSubQuery.Platform} 
                {filtersSubQuery.DataSource} 
                {filtersSubQuery.ObjectType} 
                {filtersSubQuery.ObjectSubType} 
                {filtersSubQuery.SearchIn} 
                {filtersSubQuery.CustomField}
            GROUP BY [data_source_type]
            ORDER BY [count] DESC";
    }
}
