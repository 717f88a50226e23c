/*
 * Builds the SQL for the object-subtype facet of search. It loads custom-field definitions, builds
 * the base search query and the filter fragments, and wraps the base query in a derived table. It
 * then counts the rows with a non-null subtype, with the largest count first. Every active filter
 * applies except the subtype filter, so a chosen subtype leaves the others visible.
 */
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Search;
using static Brivitro.Persistence.Features.Search.SearchGroupEnum;
using Brivitro.Repository.Services.Features.Search;
using Brivitro.Repository.Services.Features.Search.Interfaces;
using static Brivitro.Repository.Services.Features.Search.QueryBuilders.SearchQueryNames;
using Brivitro.Repository.Services.SqlServer.Features.Search.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.Search.QueryBuilders;

internal class ObjectSubTypeQueryBuilder : BaseFilterQueryBuilder
{
    internal ObjectSubTypeQueryBuilder(ISearchGroupsService searchGroupsService, ISearchParameterService searchParameterService,
        IUnitOfWork unitOfWork)
        : base(searchGroupsService, searchParameterService, unitOfWork)
    {
    }

    /// <summary>
    /// Gives the base builder the search groups returned by GetInOrder for HasObjectSubtypeFilters.
    /// </summary>
    protected override async Task<SearchGroup[]> SearchGroupsToAppendInBuilder()
    {
        return await this.searchGroupsService.GetInOrder(SearchGroupEnum.HasObjectSubtypeFilters);
    }

    public override async Task<string> GetQuery(SearchGroup? group, SearchFilters searchFilters, bool globalViewer = false, CancellationToken ct = default)
    {
        await this.SetCustomFieldDefinitions(ct);
        // Passes the caller's globalViewer on, so this facet is built the same way as the
        // other facets for global viewers too.
        string query = await this.GetBaseQuery(group, searchFilters, globalViewer);
        FilterSubqueries filtersSubQuery = this.GetFiltersSubqueries(group, searchFilters);

        // Grouping by type, subtype, subtype_name and icon_id gives one row per distinct
        // combination. For example, a subtype seen with two different icon_id values yields two
        // rows, each with its own count. The ObjectType fragment stays in, so choosing a type
        // narrows the subtype counts.
        return @$"
            SELECT 
                count(*) AS [count],
                [type],
                [subtype],
                [subtype_name],
                [icon_id]
            FROM ({query}) AS [{TempTableName}] 
            WHERE [subtype] IS NOT NULL
                {filtersSubQuery.Host} 
                {filtersSubQuery.Platform} 
                {filtersSubQuery.DataSource} 
                {filtersSubQuery.DataSourceType} 
                {filtersSubQuery.ObjectType} 
                {filtersSubQuery.SearchIn} 
                {filtersSubQuery.CustomField}
            GROUP BY [type], [subtype], [subtype_name], [icon_id]
            ORDER BY [count] DESC";
    }
}
