/*
 * Runs faceted search against SQL Server. Each public method picks a query builder, gets raw SQL
 * text from it, binds the shared parameter set from GetSqlParameters, and reads rows through a
 * keyless EF Core set with FromSqlRaw. Result methods then add the full workflow status list and
 * per-object badges to each row, while facet methods map count rows to DTOs. Most methods stop
 * early when the filters name no SearchIn scope, returning null or an empty array. Keyword facets
 * instead go through MediatR to a top-keywords query limited to database ids taken from the
 * filters.
 */
using Brivitro.Application.Features.Badges.Services;
using Brivitro.Application.Features.Keywords.Queries.GetTopKeywords;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Search;
using static Brivitro.Persistence.Features.Search.SearchGroupEnum;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Features.Search.DTO;
using Brivitro.Repository.Services.Features.Search.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.ExtensionMethods;
using Brivitro.Repository.Services.SqlServer.Features.Search.QueryBuilders;
using Brivitro.Repository.Services.Tools;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using System.Linq;
using MediatR;
using SearchFiltersAdditional = Brivitro.Repository.Services.Features.Search.SearchFilters;

namespace Brivitro.Repository.Services.SqlServer.Features.Search.Services;

public class FacetedSearchService : IFacetedSearchService
{
    private readonly RepositoryDbContext context;
    private readonly ICurrentUserService currentUserService;
    private readonly IPermissionAnyObjectService permission;
    private readonly ISearchGroupsService searchGroupsService;
    private readonly IGlobalSQLParametersProvider globalSQLParametersProvider;
    private readonly IWorkflowStatusQueryService workflowStatusQueryService;
    private readonly IBadgeLinksQueryService badgeLinksQueryService;
    private readonly ISearchParameterService searchParameterService;
    private readonly IUnitOfWork unitOfWork;
    private readonly IMediator mediator;

    private const int DEFAULT_PAGE_SIZE = 4;

    public FacetedSearchService(
        RepositoryDbContext context,
        ICurrentUserService currentUserService,
        IPermissionAnyObjectService permission,
        ISearchGroupsService searchGroupsService,
        IGlobalSQLParametersProvider globalSQLParametersProvider,
        IWorkflowStatusQueryService workflowStatusQueryService,
        IBadgeLinksQueryService badgeLinksQueryService,
        ISearchParameterService searchParameterService,
        IUnitOfWork unitOfWork,
        IMediator mediator)
    {
        this.context = context;
        this.currentUserService = currentUserService;
        this.permission = permission;
        this.searchGroupsService = searchGroupsService;
        this.globalSQLParametersProvider = globalSQLParametersProvider;
        this.workflowStatusQueryService = workflowStatusQueryService;
        this.badgeLinksQueryService = badgeLinksQueryService;
        this.searchParameterService = searchParameterService;
        this.unitOfWork = unitOfWork;
        this.mediator = mediator;
    }

    /// <summary>
    /// The shared GetResults returns null when SearchIn is empty, so filters built from the bare
    /// string must carry a non-empty SearchIn for any group to come back.
    /// </summary>
    public Task<SearchResultsDTO> GetQuickResults(SearchGroup group, string filter, CancellationToken ct)
        => GetResults(group, new SearchFiltersAdditional(filter), new QuickResultQueryBuilder(searchParameterService, unitOfWork), ct);

    public Task<SearchResultsDTO> GetResults(SearchGroup group, SearchFiltersAdditional searchFilters, CancellationToken ct)
        => GetResults(group, searchFilters, new ResultsQueryBuilder(searchParameterService, unitOfWork), ct);

    /// <summary>
    /// Unlike the other methods, this one has no SearchIn check; unsupported filters get the
    /// keyword group with no data instead of null, so callers always receive the group metadata.
    /// </summary>
    public async Task<SearchResultsDTO> GetKeywords(SearchFiltersAdditional searchFilters, SieveModel sieveModel, CancellationToken ct)
    {
        if (!searchFilters.IsKeywordSupported())
        {
            return new SearchResultsDTO()
            {
                Group = new ValueNameDTO(SearchGroupEnum.EnumToString(SearchGroup.Keyword), SearchGroupEnum.GetDisplayName(SearchGroup.Keyword)),
                Data = Array.Empty<SearchResultDTO>()
            };
        }

        // All data sources are loaded without permission filtering; they are used only to turn the
        // filters into database ids for the keyword query.
        var databases = await unitOfWork.DataSourcesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceDTO>(ct);

        // Paging, sorting and Sieve filters pass through unchanged, so a page size of 10 and page
        // 2 reach the keyword handler exactly as the caller sent them.
        var result = await mediator.Send(new GetTopKeywordsQuery()
        {
            DatabaseIds = searchFilters.ExtractDatabaseIds(databases),
            Filters = sieveModel.Filters,
            Page = sieveModel.Page,
            Sorts = sieveModel.Sorts,
            PageSize = sieveModel.PageSize
        }, ct);

        // Each keyword becomes a result whose model sets only Name. Statuses and badges are left
        // empty, and the keyword's occurrence count is passed as the last argument.
        return new SearchResultsDTO
        {
            Group = new ValueNameDTO(SearchGroupEnum.EnumToString(SearchGroup.Keyword), SearchGroupEnum.GetDisplayName(SearchGroup.Keyword)),
            Data = result.Value.Items.Select(result => new SearchResultDTO(new SearchModel
            {
                Name = result.Keyword
            },
            Array.Empty<WorkflowStatuses>(),
            Array.Empty<Persistence.Features.Badges.Models.BadgeItemDTO>(),
            result.Count))
        };
    }

    /// <summary>
    /// Paged form of the result query for one group. It returns an empty array rather than null
    /// when no scope is given.
    /// </summary>
    public async Task<IEnumerable<SearchResultDTO>> GetGroupResults(SearchGroup group, SearchFiltersAdditional searchFilters, OffsetLimitParameters parameters, CancellationToken ct)
    {
        if (HasEmptySearchIn(searchFilters))
        {
            return Array.Empty<SearchResultDTO>();
        }

        // The current user's HasDocumentationView flag is passed to the builder, so the generated
        // SQL can differ per user.
        var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);

        var sql = await new ResultsGroupQueryBuilder(searchParameterService, unitOfWork)
            .GetQuery(group, searchFilters, permissions.HasDocumentationView, ct);

        // For example, Limit 20 and Offset 40 bind @count = 20 and @offset = 40. A null limit or
        // offset binds 0.
        var sqlParameters = await GetSqlParameters(searchFilters.Input, parameters.Limit, parameters.Offset);

        var queryResults = await context.SearchModel.FromSqlRaw(sql, sqlParameters).ToListAsync(ct);

        var statuses = await workflowStatusQueryService.GetAllStatuses(ct);

        // Badges for every row are fetched in one call keyed by id and object type.
        // GetValueOrEmptyList gives rows without badges an empty list instead of failing the
        // lookup.
        var badges = await badgeLinksQueryService.GetBadges(
            queryResults.Select(result => new Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.ObjectIdWithType(result.Id, result.ObjectType)),
            ct);

        return queryResults.Select(result => new SearchResultDTO(
            result,
            statuses,
            badges.GetValueOrEmptyList(result.Id, result.ObjectType)));
    }

    /// <summary>
    /// Returns null when there is no scope, or when a specific group does not support asset type
    /// facets. A null group skips the group check and always queries.
    /// </summary>
    public async Task<IEnumerable<AssetTypeFilterDTO>> GetAssetTypeFilters(SearchGroup? group, SearchFiltersAdditional searchFilters, CancellationToken ct)
    {
        if (HasEmptySearchIn(searchFilters) || group != null && !SearchGroupEnum.HasAssetTypeFilters(group.Value))
        {
            return null;
        }

        // The documentation-view flag is fixed to false here, unlike the data source, platform and
        // host facets, which pass the user's flag.
        var sql = await new AssetTypeQueryBuilder(searchGroupsService, searchParameterService, unitOfWork).GetQuery(group, searchFilters, false, ct);

        // No limit or offset is given, so @count and @offset both bind 0 for every facet count
        // query.
        var sqlParameters = await GetSqlParameters(searchFilters.Input);

        var queryResults = await context.AssetTypeFilter.FromSqlRaw(sql, sqlParameters).ToListAsync(ct);

        return queryResults.Select(objectType => new AssetTypeFilterDTO(objectType));
    }

    public async Task<IEnumerable<SubtypeFilterDTO>> GetObjectSubtypeFilters(SearchGroup? group, SearchFiltersAdditional searchFilters, CancellationToken ct)
    {
        if (HasEmptySearchIn(searchFilters) || group != null && !SearchGroupEnum.HasObjectSubtypeFilters(group.Value))
        {
            return null;
        }

        var sql = await new ObjectSubTypeQueryBuilder(searchGroupsService, searchParameterService, unitOfWork).GetQuery(group, searchFilters, false, ct);

        var sqlParameters = await GetSqlParameters(searchFilters.Input);

        var queryResults = await context.SubtypeFilter.FromSqlRaw(sql, sqlParameters).ToListAsync(ct);

        return queryResults.Select(objectSubType => new SubtypeFilterDTO(objectSubType));
    }

    /// <summary>
    /// Gated by HasDataSourceFilters for a specific group. Otherwise it follows the same build,
    /// bind and map steps as the other facet methods.
    /// </summary>
    public async Task<IEnumerable<DatabaseFilterDTO>> GetDataSourceFilters(SearchGroup? group, SearchFiltersAdditional searchFilters, CancellationToken ct)
    {
        if (HasEmptySearchIn(searchFilters) || group != null && !SearchGroupEnum.HasDataSourceFilters(group.Value))
        {
            return null;
        }

        var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);

        var sql = await new DataSourceQueryBuilder(searchGroupsService, searchParameterService, unitOfWork).GetQuery(group, searchFilters, permissions.HasDocumentationView, ct);

        var sqlParameters = await GetSqlParameters(searchFilters.Input);

        var queryResults = await context.DatabaseFilter.FromSqlRaw(sql, sqlParameters).ToListAsync(ct);

        return queryResults.Select(dataSource => new DatabaseFilterDTO(dataSource));
    }

    /// <summary>
    /// Same shape as the data source facet, but gated by HasDataSourceTypeFilters and read through
    /// the DataSourceTypeFilter set.
    /// </summary>
    public async Task<IEnumerable<DataSourceTypeDTO>> GetDataSourceTypeFilters(SearchGroup? group, SearchFiltersAdditional searchFilters, CancellationToken ct)
    {
        if (HasEmptySearchIn(searchFilters) || group != null && !SearchGroupEnum.HasDataSourceTypeFilters(group.Value))
        {
            return null;
        }

        var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);

        var sql = await new DataSourceTypeQueryBuilder(searchGroupsService, searchParameterService, unitOfWork).GetQuery(group, searchFilters, permissions.HasDocumentationView, ct);

        var sqlParameters = await GetSqlParameters(searchFilters.Input);

        var queryResults = await context.DataSourceTypeFilter.FromSqlRaw(sql, sqlParameters).ToListAsync(ct);

        return queryResults.Select(data => new DataSourceTypeDTO(data));
    }

    /// <summary>
    /// Platform facets are counted for a null group, or for any group where HasPlatformFilters is
    /// true.
    /// </summary>
    public async Task<IEnumerable<PlatformFilterDTO>> GetPlatformFilters(SearchGroup? group, SearchFiltersAdditional searchFilters, CancellationToken ct)
    {
        if (HasEmptySearchIn(searchFilters) || group != null && !SearchGroupEnum.HasPlatformFilters(group.Value))
        {
            return null;
        }

        var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);

        var sql = await new PlatformQueryBuilder(searchGroupsService, searchParameterService, unitOfWork).GetQuery(group, searchFilters, permissions.HasDocumentationView, ct);

        var sqlParameters = await GetSqlParameters(searchFilters.Input);

        var queryResults = await context.PlatformFilter.FromSqlRaw(sql, sqlParameters).ToListAsync(ct);

        return queryResults.Select(platform => new PlatformFilterDTO(platform));
    }

    /// <summary>
    /// Uses the same HasPlatformFilters gate as the platform facet, so host facets appear for
    /// exactly the groups that have platform facets.
    /// </summary>
    public async Task<IEnumerable<HostFilterDTO>> GetHostFilters(SearchGroup? group, SearchFiltersAdditional searchFilters, CancellationToken ct)
    {
        if (HasEmptySearchIn(searchFilters) || group != null && !SearchGroupEnum.HasPlatformFilters(group.Value))
        {
            return null;
        }

        var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);

        var sql = await new HostQueryBuilder(searchGroupsService, searchParameterService, unitOfWork).GetQuery(group, searchFilters, permissions.HasDocumentationView, ct);

        var sqlParameters = await GetSqlParameters(searchFilters.Input);

        var queryResults = await context.HostFilter.FromSqlRaw(sql, sqlParameters).ToListAsync(ct);

        // Only Host and Count are copied from each row into the DTO.
        return queryResults.Select(host => new HostFilterDTO(host.Host, host.Count));
    }

    /// <summary>
    /// Counts values of one custom field. It returns null for an empty scope or an unknown field
    /// name.
    /// </summary>
    public async Task<IEnumerable<CustomFieldFilterValueDTO>> GetCustomFieldFilterValues(string fieldName, SearchGroup? group, SearchFiltersAdditional searchFilters, CancellationToken ct)
    {
        if (HasEmptySearchIn(searchFilters))
        {
            return null;
        }

        var queryBuilder = new CustomFieldQueryBuilder(fieldName, searchGroupsService, searchParameterService, unitOfWork);
        // Must finish before customFieldDefinitions is read on the next line. Without it, the
        // definition lookup would have nothing to search.
        await queryBuilder.SetCustomFieldDefinitions(ct);

        // The match is an exact string comparison done in memory over the loaded definitions, and
        // the first match wins.
        var cfDefinition = queryBuilder.customFieldDefinitions.Where(cf => cf.FieldName == fieldName).FirstOrDefault();

        if (cfDefinition == null)
        {
            return null;
        }

        var queryResults = await GetCustomFieldValueCount(group, searchFilters, cfDefinition, queryBuilder, ct);

        return Brivitro.Repository.Services.Features.Search.Builders.CustomFieldFilterValueDTOsBuilder.Build(queryResults, cfDefinition);
    }

    /// <summary>
    /// Lists the custom fields usable as filters for the group, limited by the current user's
    /// classification view rights. AsNoTracking fits because the entities are only read and mapped.
    /// </summary>
    public async Task<FiltersDTO> GetFilters(SearchGroup? group, CancellationToken ct)
    {
        var fields = await context.CustomFields
            .Where(SearchGroupEnum.GetCustomFieldFilterExpression(group))
            .FilterByClassificationView(context, currentUserService)
            .AsNoTracking()
            .ToListAsync(ct);

        var filters = new FiltersDTO(group, fields.Select(x => new CustomFieldFilterDTO(x)));

        // The permission check runs on the built DTO before it is returned, so callers only see
        // its result after this await completes.
        await filters.ValidatePermissions(permission);

        return filters;
    }

    /// <summary>
    /// Clears any selection for this field in the caller's filters object before building the count
    /// query. The change stays on that object after the method returns.
    /// </summary>
    private async Task<List<CustomFieldCountResult>> GetCustomFieldValueCount(SearchGroup? group, SearchFiltersAdditional searchFilters, CustomFields field,
        CustomFieldQueryBuilder queryBuilder, CancellationToken ct)
    {
        if (HasEmptySearchIn(searchFilters))
        {
            return null;
        }

        // Covers both cases: an existing entry is overwritten with null, and a missing one is
        // added with a null value.
        if (searchFilters.CustomFields.ContainsKey(field.FieldName))
        {
            searchFilters.CustomFields[field.FieldName] = null;
        }
        else
        {
            searchFilters.CustomFields.Add(field.FieldName, null);
        }

        // The same builder instance that loaded the definitions builds the query, so those
        // definitions are reused.
        var sql = await queryBuilder.GetQuery(group, searchFilters, false, ct);

        var sqlParameters = await GetSqlParameters(searchFilters.Input);

        var queryResults = await context.CustomFieldCountResult.FromSqlRaw(sql, sqlParameters).ToListAsync(ct);
        return queryResults;
    }

    /// <summary>
    /// Shared by quick and full results, which differ only in the builder passed in. It returns
    /// null, not an empty DTO, when no scope is given.
    /// </summary>
    private async Task<SearchResultsDTO?> GetResults(SearchGroup group, SearchFiltersAdditional searchFilters, BaseQueryBuilder queryBuilderProvider, CancellationToken ct)
    {
        if (HasEmptySearchIn(searchFilters))
        {
            return null;
        }

        var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);

        var sql = await queryBuilderProvider.GetQuery(group, searchFilters, permissions.HasDocumentationView, ct);

        // Only the limit is given, so the offset binds 0 and the first page is always read.
        var sqlParameters = await GetSqlParameters(searchFilters.Input, DEFAULT_PAGE_SIZE);

        var queryResults = await context.SearchModel.FromSqlRaw(sql, sqlParameters).ToListAsync(ct);

        var statuses = await workflowStatusQueryService.GetAllStatuses(ct);

        var badges = await badgeLinksQueryService.GetBadges(
            queryResults.Select(result => new Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.ObjectIdWithType(result.Id, result.ObjectType)),
            ct);

        // The group's string key and display name come from the requested group, not from the rows
        // returned.
        return new SearchResultsDTO
        {
            Group = new ValueNameDTO(SearchGroupEnum.EnumToString(group), SearchGroupEnum.GetDisplayName(group)),
            Data = queryResults.Select(result => new SearchResultDTO(result, statuses, badges.GetValueOrEmptyList(result.Id, result.ObjectType)))
        };
    }

    /// <summary>
    /// Builds the parameter array every raw query binds: the normalized search text, limit and
    /// offset, then the global parameters, then the search-group parameters. For example, an input
    /// of " order line " is trimmed to "order line" and then escaped. Its space becomes an
    /// underscore, and the text is upper-cased to "ORDER_LINE", assuming escaping leaves plain
    /// letters unchanged.
    /// </summary>
    private async Task<SqlParameter[]> GetSqlParameters(string searchInput, int? limit = null, int? offset = null)
    {
        var parameters = new[] {
            new SqlParameter("@input", EscapingSql.Escape(searchInput?.Trim()).Replace(' ', '_').ToUpper()),
            new SqlParameter("@count", limit ?? 0),
            new SqlParameter("@offset", offset ?? 0)
        };

        // Global and search-group parameters are added on every call, so every builder's SQL can
        // refer to them whether or not it uses them.
        var globalParameters = await globalSQLParametersProvider.GetQueryParametersAsync();
        var searchGroupParameters = searchParameterService.GetParameters();

        return parameters.Concat(globalParameters).Concat(searchGroupParameters).ToArray();
    }

    /// <summary>
    /// A null filters object, a null SearchIn and an empty SearchIn all count as empty. The
    /// null-conditional access keeps a null filters object from throwing.
    /// </summary>
    private static bool HasEmptySearchIn(SearchFiltersAdditional searchFilters)
        => searchFilters?.SearchIn == null || !searchFilters.SearchIn.Any();
}
