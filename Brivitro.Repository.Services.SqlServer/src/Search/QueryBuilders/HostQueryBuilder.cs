/*
 * Builds the SQL for the host facet of search, counting results per host with the largest count
 * first. Only rows with both a host and a database id count. The current user must also hold the
 * documentation-view permission, either across the whole repository or for that row's database.
 * Every active filter applies except the host filter.
 */
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Features.Search;
using static Brivitro.Persistence.Features.Search.SearchGroupEnum;
using Brivitro.Repository.Services.Features.Search;
using Brivitro.Repository.Services.Features.Search.Interfaces;
using static Brivitro.Repository.Services.Features.Search.QueryBuilders.SearchQueryNames;
using Brivitro.Repository.Services.SqlServer.Features.Search.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.Search.QueryBuilders;

internal class HostQueryBuilder : BaseFilterQueryBuilder
{
    internal HostQueryBuilder(ISearchGroupsService searchGroupsService, ISearchParameterService searchParameterService,
        IUnitOfWork unitOfWork)
        : base(searchGroupsService, searchParameterService, unitOfWork)
    {
    }

    /// <summary>
    /// Uses the HasPlatformFilters groups, the same value the platform builder uses.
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

        // The permission name is inserted as a column name in both permission subqueries below, so
        // it picks which flag column must equal 1.
        string permissionType = RoleActionType.TypeToString(RoleActionType.RoleAction.DocumentationView);
        // A row passes the permission check when either condition holds. The first is that the
        // user has the flag set in the repository-wide cache, which lets every database through.
        // The second is that the row's database_id appears among the user's permitted databases
        // with the flag set. The query only names @user_id, so the command that runs it must bind
        // that parameter. The Host fragment is left out so a chosen host does not hide the other
        // hosts.
        return @$"
            SELECT 
                count(*) AS [count],
                [host]
            FROM ({query}) AS [{TempTableName}] 
            WHERE [{TempTableName}].[host] IS NOT NULL 
                AND [{TempTableName}].[database_id] IS NOT NULL
                AND (
                    EXISTS (
                        SELECT [pfull].[user_id] 
                        FROM [cache_permissions_repository_full] [pfull] 
                        WHERE [pfull].[user_id] = @user_id AND [pfull].[{permissionType}] = 1
                    )
                    OR
                    [{TempTableName}].[database_id] IN (
                        SELECT [pobj].[object_id]
                        FROM [permissions_databases_full_v] [pobj]
                        WHERE [pobj].[user_id] = @user_id AND [pobj].[{permissionType}] = 1
                    )
                )
                {filtersSubQuery.Platform} 
                {filtersSubQuery.DataSourceType} 
                {filtersSubQuery.DataSource} 
                {filtersSubQuery.ObjectType} 
                {filtersSubQuery.ObjectSubType} 
                {filtersSubQuery.SearchIn} 
                {filtersSubQuery.CustomField}
            GROUP BY [host]
            ORDER BY [count] DESC";
    }
}
