/*
 * Counts search hits per distinct value of a single custom field column chosen at construction. By
 * default it unions the base queries of every group from the groups service except Keyword. It
 * then applies the shared filter fragments and groups by that column, largest counts first.
 */
using Brivitro.Persistence;
using static Brivitro.Persistence.Features.Search.SearchGroupEnum;
using Brivitro.Repository.Services.Features.Search;
using Brivitro.Repository.Services.Features.Search.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.Search.Services;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Search.QueryBuilders;

internal class CustomFieldQueryBuilder : BaseFilterQueryBuilder
{
    private readonly string customFieldName;
    
    internal CustomFieldQueryBuilder(string customFieldName, ISearchGroupsService searchGroupsService, ISearchParameterService searchParameterService, IUnitOfWork unitOfWork)
        : base(searchGroupsService, searchParameterService, unitOfWork)
    {
        this.customFieldName = customFieldName;
    }

    protected override async Task<SearchGroup[]> SearchGroupsToAppendInBuilder()
    {
        var allGroups = await this.searchGroupsService.GetAllInOrder();
        var resultGroups = allGroups.Where(
            group => group != SearchGroup.Keyword);
        return resultGroups.ToArray();
    }

    public override async Task<string> GetQuery(SearchGroup? group, SearchFilters searchFilters, bool globalViewer = false, CancellationToken ct = default)
    {
        // globalViewer is passed on so the base query matches the viewer's scope.
        var baseQuery = await GetBaseQuery(group, searchFilters, globalViewer);
        // Definitions are not loaded in this method. The value comes from an earlier
        // SetCustomFieldDefinitions call, or is null.
        var filterSubqueries = new FilterSubqueries(group, searchFilters, this.customFieldDefinitions, this.searchParameterService);
        // Closing brackets are doubled, so "a]b" becomes [a]]b]. AppendCustomFields adds the
        // column to the inner query only when the name appears in SearchIn or in one of the custom
        // field filter dictionaries.
        var fieldColumn = customFieldName?.Replace("]", "]]");

        return $"""

            SELECT 
                count(*) AS [count],
                [{fieldColumn}] AS [field_value]
            FROM ({baseQuery}) AS [{TABLE_ALIAS}] 
            WHERE 1=1  
                {filterSubqueries.Host} 
                {filterSubqueries.Platform} 
                {filterSubqueries.DataSourceType} 
                {filterSubqueries.DataSource} 
                {filterSubqueries.ObjectType} 
                {filterSubqueries.ObjectSubType}
                {filterSubqueries.SearchIn} 
                {filterSubqueries.CustomField}
            GROUP BY [{fieldColumn}]
            ORDER BY [count] DESC
            """;
    }
}
