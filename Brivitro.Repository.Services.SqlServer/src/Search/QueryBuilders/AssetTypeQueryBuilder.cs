/*
 * Builds a SQL statement that counts search hits per distinct [type] value. GetQuery first loads
 * the custom field definitions. It then takes the UNION ALL of the per-group base queries from the
 * base class and wraps it with the shared filter fragments. Rows are grouped by type, with the
 * largest counts first.
 */
using Brivitro.Persistence;
using static Brivitro.Persistence.Features.Search.SearchGroupEnum;
using Brivitro.Repository.Services.Features.Search;
using Brivitro.Repository.Services.Features.Search.Interfaces;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Search.QueryBuilders;

internal class AssetTypeQueryBuilder : BaseFilterQueryBuilder
{
    internal AssetTypeQueryBuilder(ISearchGroupsService searchGroupsService, ISearchParameterService searchParameterService, IUnitOfWork unitOfWork)
        : base(searchGroupsService, searchParameterService, unitOfWork)
    {
    }

    /// <summary>
    /// When no group is passed, the union covers the groups the groups service returns for the
    /// HasAssetTypeFilters predicate, in the service's order.
    /// </summary>
    protected override async Task<SearchGroup[]> SearchGroupsToAppendInBuilder()
        => await this.searchGroupsService.GetInOrder(x => HasAssetTypeFilters(x));

    public override async Task<string> GetQuery(SearchGroup? group, SearchFilters searchFilters, bool globalViewer = false, CancellationToken ct = default)
    {
        // Must run before GetFiltersSubqueries, which reads customFieldDefinitions; otherwise that
        // field holds null or an earlier load.
        await this.SetCustomFieldDefinitions(ct);

        var baseQuery = await GetBaseQuery(group, searchFilters, globalViewer);
        var filterSubqueries = base.GetFiltersSubqueries(group, searchFilters);

        // The ObjectType fragment is not applied here, so the counts span every type that the
        // other filters let through.
        return $"""

            SELECT 
                count(*) AS [count],
                [type]
            FROM ({baseQuery}) AS [{TABLE_ALIAS}] 
            WHERE 1=1 
                {filterSubqueries.Host}
                {filterSubqueries.Platform} 
                {filterSubqueries.DataSource} 
                {filterSubqueries.DataSourceType} 
                {filterSubqueries.ObjectSubType} 
                {filterSubqueries.SearchIn} 
                {filterSubqueries.CustomField}
            GROUP BY [type]
            ORDER BY [count] DESC
            """;
    }
}
