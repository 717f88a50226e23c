/*
 * Builds the SQL for the data-source facet of search, counting matching results per data source
 * with the largest count first. GetQuery works in a fixed order: it loads custom-field
 * definitions, builds the base search query, and then gets the filter fragments. It then wraps the
 * base query in a derived table and keeps only rows that have a database id. Every active filter
 * is applied except the data-source filter itself.
 */
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Search;
using static Brivitro.Persistence.Features.Search.SearchGroupEnum;
using Brivitro.Repository.Services.Features.Search;
using Brivitro.Repository.Services.Features.Search.Interfaces;
using static Brivitro.Repository.Services.Features.Search.QueryBuilders.SearchQueryNames;
using Brivitro.Repository.Services.SqlServer.Features.Search.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.Search.QueryBuilders;

internal class DataSourceQueryBuilder : BaseFilterQueryBuilder
{
    internal DataSourceQueryBuilder(ISearchGroupsService searchGroupsService, ISearchParameterService searchParameterService,
        IUnitOfWork unitOfWork)
        : base(searchGroupsService, searchParameterService, unitOfWork)
    {
    }

    /// <summary>
    /// Gives the base builder the search groups returned by GetInOrder for HasDataSourceFilters.
    /// </summary>
    protected override async Task<SearchGroup[]> SearchGroupsToAppendInBuilder()
    {
        return await this.searchGroupsService.GetInOrder(SearchGroupEnum.HasDataSourceFilters);
    }

    public override async Task<string> GetQuery(SearchGroup? group, SearchFilters searchFilters, bool globalViewer = false, CancellationToken ct = default)
    {
        await this.SetCustomFieldDefinitions(ct);
        string query = await this.GetBaseQuery(group, searchFilters, globalViewer);
        FilterSubqueries filtersSubQuery = this.GetFiltersSubqueries(group, searchFilters);

        // Each fragment is inserted verbatim after the IS NOT NULL condition, so it must be empty
        // or begin with a connective such as AND for the WHERE clause to stay valid. Leaving out
        // the DataSource fragment means choosing one data source does not hide the others from
        // these counts. Grouping by all four columns gives one row per distinct combination of id,
        // source type, database type and name.
        return @$"            SELECT 
                count(*) AS [count],
                [database_id], 
                [data_source_type],
                [database_type],
                [database_name]
            FROM ({query}) AS [{TempTableName}] 
            WHERE [{TempTableName}].[database_id] IS NOT NULL
                {filtersSubQuery.Host}
                {filtersSubQuery.Platform} 
                {filtersSubQuery.DataSourceType} 
                {filtersSubQuery.ObjectType} 
                {filtersSubQuery.ObjectSubType} 
                {filtersSubQuery.SearchIn} 
                {filtersSubQuery.CustomField}
            GROUP BY [database_id], [data_source_type], [database_type], [database_name]
            ORDER BY [count] DESC";
    }
}
