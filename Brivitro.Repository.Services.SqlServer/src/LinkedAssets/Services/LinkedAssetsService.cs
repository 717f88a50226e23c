/*
 * Reads the assets linked to a domain or an area, optionally widened to nested areas, and turns
 * them into DTOs carrying importance flags, badges and container data. Each public method passes
 * exactly one of domainId or areaId, and the private helpers pick the domain or area branch from
 * that. Each branch builds an EF Core query that joins the base asset query to DomainLinks or
 * AreaLinks, appends a UNION ALL of nested-area links, and groups by object to remove duplicates.
 * Paged lists go through Sieve, while counts use only Sieve filtering. The "importants" path runs
 * raw SQL, picks a few links per type in memory, reloads the assets by those link ids, and groups
 * the DTOs by type, with terms split further by subtype.
 */
using System.Linq.Expressions;
using Brivitro.Application.Common.Builders;
using Brivitro.Application.Features.Badges.Queries;
using Brivitro.Application.Features.Badges.Services;
using Brivitro.Persistence.Extensions;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Persistence.Sieve;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject.Extensions;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.DTO;
using Brivitro.Repository.Services.Features.LinkedAssets.DTO;
using Brivitro.Repository.Services.Features.LinkedAssets.Interfaces;
using Brivitro.Repository.Services.Features.LinkedAssets.Models;
using Brivitro.Repository.Services.Tools;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using Sieve.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.LinkedAssets.Services;

public class LinkedAssetsService : ILinkedAssetsService
{
    private readonly RepositoryDbContext repositoryContext;
    private readonly IBaseAssetQueryService baseAssetQueryService;
    private readonly IBadgeLinksQueryService badgeLinksQueryService;
    /// <summary>
    /// Applies the caller's SieveModel (filters, sorts, paging) to the projected asset query in
    /// GetAssetsQuery, and only its filters in GetAssetsQueryCount.
    /// </summary>
    private readonly ISieveProcessor sieveProcessor;

    /// <summary>
    /// Compared against ObjectType in GetAssetTypesWithCountsQuery, so that only terms are counted
    /// per subtype.
    /// </summary>
    private readonly string termType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term);
    /// <summary>
    /// Badge lookup key type for assets flagged IsReporting, used by GetObjectIdWithTypeForBadge
    /// for both the badge request and the later lookup.
    /// </summary>
    private static readonly string reportingType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Reporting);

    public LinkedAssetsService(RepositoryDbContext repositoryContext, IBaseAssetQueryService baseAssetQueryService, IBadgeLinksQueryService badgeLinksQueryService, ISieveProcessor sieveProcessor)
    {
        this.repositoryContext = repositoryContext;
        this.baseAssetQueryService = baseAssetQueryService;
        this.badgeLinksQueryService = badgeLinksQueryService;
        this.sieveProcessor = sieveProcessor;
    }

    /// <summary>
    /// Loads one Sieve page of assets first. Links and badges are then fetched only for the ids on
    /// that page, so their cost grows with the page size rather than with the whole context.
    /// </summary>
    public async Task<IEnumerable<LinkedAssetDTO>> Get(GetLinkedAssetsQuery query, CancellationToken cancellationToken)
    {
        // The inner await builds the query, because the base asset service is asynchronous. The
        // outer await runs it.
        var assets = await (await GetAssetsQuery(query, cancellationToken))
            .ToListAsync(cancellationToken);
        // The ids stay an in-memory sequence and are sent to SQL as an IN list by the Contains
        // calls in the link queries.
        var ids = assets.Select(x => x.ObjectId);

        // DomainContext decides which link table is the root context. Its matching id (DomainId or
        // AreaId) must be set.
        var assetLinks = await (query.DomainContext
                ? GetLinksForDomainQuery(query, ids)
                : GetLinksForAreaQuery(query, ids))
            .ToListAsync(cancellationToken);

        // Fetches badges for the whole page in one call rather than once per asset.
        var badges = await badgeLinksQueryService.GetBadgeDefinitionsFiltered(
            assets.Select(GetObjectIdWithTypeForBadge), cancellationToken);

        // Each asset's Areas come from its links that have an AreaId. Links without one add no
        // area entry. The finder scans the full assetLinks list once per asset.
        return MapToLinkedAssetDTOs(assets, assetLinks, badges, objectId => assetLinks
            .Where(l => l.ObjectId == objectId && l.AreaId.HasValue)
            .Select(al => new BaseInformationArchitectureObjectDTO(al)));
    }

    /// <summary>
    /// Builds the same joins as Get but skips ordering and paging, so the total counts every
    /// filtered asset rather than one page.
    /// </summary>
    public async Task<int> Count(GetLinkedAssetsQuery query, CancellationToken ct)
    {
        return await GetAssetsQueryCount(query, ct);
    }

    /// <summary>
    /// Passing null for areaId makes GetImportants and its helpers take the domain branch.
    /// </summary>
    public Task<Dictionary<ObjectLinkDTO, IEnumerable<LinkedAssetDTO>>> GetImportantsForDomain(int domainId,
        IEnumerable<int> nestedAreaIds, CancellationToken ct)
    {
        return GetImportants(domainId, null, nestedAreaIds, ct);
    }

    public Task<Dictionary<ObjectLinkDTO, IEnumerable<LinkedAssetDTO>>> GetImportantsForArea(int areaId,
        IEnumerable<int> nestedAreaIds, CancellationToken ct)
    {
        return GetImportants(null, areaId, nestedAreaIds, ct);
    }

    public async Task<List<LinkQueryModel>> GetAssetTypesWithCountsForDomain(int domainId,
        IEnumerable<int> nestedAreaIds, bool sort, CancellationToken ct)
    {
        return await (await GetAssetTypesWithCountsQuery(domainId, null, nestedAreaIds, sort, ct)).ToListAsync(ct);
    }

    public async Task<List<LinkQueryModel>> GetAssetTypesWithCountsForArea(int areaId,
        IEnumerable<int> nestedAreaIds, bool sort, CancellationToken ct)
    {
        return await (await GetAssetTypesWithCountsQuery(null, areaId, nestedAreaIds, sort, ct)).ToListAsync(ct);
    }

    /// <summary>
    /// Passing no nested area ids means only links made directly on the domain are returned.
    /// </summary>
    public Task<List<ContainerLink>> GetDomainContainerLinks(int domainId, CancellationToken ct)
    {
        return GetCointainerLinks(domainId, null, ct);
    }

    public Task<List<ContainerLink>> GetAreaContainerLinks(int areaId, CancellationToken ct)
    {
        return GetCointainerLinks(null, areaId, ct);
    }

    #region Private

    /// <summary>
    /// Works in three steps: choose the important links, reload the assets behind those exact link
    /// ids, then group the DTOs by type.
    /// </summary>
    private async Task<Dictionary<ObjectLinkDTO, IEnumerable<LinkedAssetDTO>>> GetImportants(int? domainId, int? areaId,
        IEnumerable<int> nestedAreaIds,
        CancellationToken cancellationToken)
    {
        var (domainLinks, areaLinks) = await GetImportantLinks(domainId, areaId, nestedAreaIds, cancellationToken);
        // Returns early with an empty dictionary when nothing is linked, which skips the asset and
        // badge queries.
        if (!domainLinks.Any() && !areaLinks.Any())
        {
            return new Dictionary<ObjectLinkDTO, IEnumerable<LinkedAssetDTO>>();
        }

        // These Cast<int> calls succeed because GetImportantLinks keeps only rows whose
        // DomainLinkId or AreaLinkId has a value.
        var domainLinkIds = domainLinks.Select(x => x.DomainLinkId).Cast<int>();
        var areaLinkIds = areaLinks.Select(x => x.AreaLinkId).Cast<int>();

        var assets = await (await GetAssetsQueryFilterByLinkIds(domainId, areaId, nestedAreaIds, domainLinkIds,
                areaLinkIds, cancellationToken))
            .ToListAsync(cancellationToken);
        // Ordering here decides the order in which MapToGrouppedLinkedAssetDTOs meets each type
        // group.
        var orderedAssets = assets.OrderByObjectType();
        var badges = await badgeLinksQueryService.GetBadgeDefinitionsFiltered(
            orderedAssets.Select(GetObjectIdWithTypeForBadge), cancellationToken);

        // Domain and area links are passed together so each DTO's flags reflect both kinds.
        return MapToGrouppedLinkedAssetDTOs(orderedAssets, domainLinks.Concat(areaLinks), badges);
    }

    /// <summary>
    /// Materializes the raw SQL result, then trims it in memory for each ObjectType and TermSubtype
    /// pair. Within a pair, rows are sorted with important ones first and child-important ones
    /// next, and only the first row per ObjectId is kept, so each object keeps its most important
    /// link.
    /// </summary>
    private async Task<(IEnumerable<BaseLinkedAssetQueryModel> domainLinks, IEnumerable<BaseLinkedAssetQueryModel>
            areaLinks)>
        GetImportantLinks(int? domainId, int? areaId, IEnumerable<int> nestedAreaIds, CancellationToken ct)
    {
        var allQuery = await repositoryContext.BaseLinkedAssetQueryModel
            .FromSqlRaw(LinksQueryProvider.Get(domainId, areaId, nestedAreaIds))
            .ToListAsync(ct);

        var query = allQuery
            .GroupBy(x => new { x.ObjectType, x.TermSubtype })
            .SelectMany(group =>
            {
                var distinctLinks = group
                    .OrderByDescending(x => x.IsImportant.GetValueOrDefault())
                    .ThenByDescending(x => x.IsChildImportant.GetValueOrDefault())
                    .GroupBy(x => x.ObjectId)
                    .Select(x => x.First())
                    .ToList();

                var importantLinks = distinctLinks
                    .Where(x => x.IsImportant.GetValueOrDefault() || x.IsChildImportant.GetValueOrDefault())
                    .ToList();

                // With three or more important links, all of them are kept and no others are
                // added. For example, if five are important, all five are returned.
                if (importantLinks.Count > 2)
                {
                    return importantLinks;
                }

                var otherLinks = distinctLinks.Except(importantLinks);
                // With fewer than three important links, the rest are filled from other links up
                // to three in total. For example, one important A plus others B, C and D gives A,
                // B, C. UnionBy on ObjectId stops an object from appearing twice.
                return importantLinks.UnionBy(otherLinks, x => x.ObjectId).Take(3);
            });

        // Rows are split by which link id is set. A row that had both ids would appear in both
        // lists.
        var domainLinks = query.Where(x => x.DomainLinkId.HasValue);
        var areaLinks = query.Where(x => x.AreaLinkId.HasValue);

        return (domainLinks, areaLinks);
    }

    private async Task<IQueryable<BaseAssetQueryModel>> GetAssetsQuery(GetLinkedAssetsQuery queryModel,
        CancellationToken ct = default)
    {
        var assetsQuery = await GetAssetsQueryCommon(queryModel, ct);
        // The default order is applied only when the caller gave no Sieve sort, so an explicit
        // sort is not overridden. NestedAreaIds must not be null here.
        if (string.IsNullOrEmpty(queryModel.SieveModel.Sorts))
        {
            assetsQuery = assetsQuery.Order(queryModel.NestedAreaIds.Any());
        }

        // The grouping key is the distinct asset. An asset linked both directly and through nested
        // areas therefore appears once.
        var projectedQuery = assetsQuery.Select(x => x.Key);
        return sieveProcessor.Apply(queryModel.SieveModel, projectedQuery);
    }

    private async Task<int> GetAssetsQueryCount(GetLinkedAssetsQuery queryModel, CancellationToken ct = default)
    {
        var assetsQuery = await GetAssetsQueryCommon(queryModel, ct);
        var projectedQuery = assetsQuery.Select(x => x.Key);

        return await sieveProcessor.ApplyFiltering(queryModel.SieveModel, projectedQuery)
            .CountAsync(ct);
    }

    /// <summary>
    /// Starts from the type query with permissions applied, keeps only links of the requested type,
    /// and groups the join rows by object. Calling .Value on a null DomainId or AreaId throws
    /// InvalidOperationException.
    /// </summary>
    private async Task<IQueryable<IGrouping<BaseAssetQueryModel, LinkedAssetQueryModel>>> GetAssetsQueryCommon(
        GetLinkedAssetsQuery queryModel, CancellationToken ct)
    {
        var assetQuery = await GetFilteredObjectQuery(queryModel.ObjectType, queryModel.ObjectSubType, ct);

        var stringType = SharedObjectTypeEnum.TypeToString(queryModel.ObjectType);
        // In area context the single predicate filters both the context area links and the nested
        // area links.
        return (queryModel.DomainContext
                ? GetJoinToLinksForDomainQuery(queryModel.DomainId!.Value, queryModel.NestedAreaIds, assetQuery,
                    link => link.ObjectType == stringType,
                    link => link.ObjectType == stringType)
                : GetJoinToLinksForAreaQuery(queryModel.AreaId!.Value, queryModel.NestedAreaIds, assetQuery,
                    link => link.ObjectType == stringType))
            .GroupBy(x => x.Object);
    }

    /// <summary>
    /// In domain context, domain links are filtered by domainLinkIds and nested area links by
    /// areaLinkIds. In area context, areaLinkIds filters both the area's own links and the nested
    /// ones.
    /// </summary>
    private async Task<IQueryable<BaseAssetQueryModel>> GetAssetsQueryFilterByLinkIds(int? domainId, int? areaId,
        IEnumerable<int> nestedAreaIds,
        IEnumerable<int> domainLinkIds, IEnumerable<int> areaLinkIds, CancellationToken ct = default)
    {
        var assetQuery = await baseAssetQueryService.GetAllBaseObjectQuery(ct);

        return (domainId != null
                ? GetJoinToLinksForDomainQuery((int)domainId, nestedAreaIds, assetQuery,
                    link => domainLinkIds.Contains(link.DomainLinkId),
                    link => areaLinkIds.Contains(link.AreaLinkId))
                : GetJoinToLinksForAreaQuery((int)areaId!, nestedAreaIds, assetQuery, link =>
                    areaLinkIds.Contains(link.AreaLinkId)))
            .GroupBy(x => x.Object)
            .Order(nestedAreaIds.Any())
            .Select(x => x.Key);
    }

    /// <summary>
    /// Has no grouping, so the result holds one entry per joined link row. A null IsImportant
    /// becomes false.
    /// </summary>
    private async Task<List<ContainerLink>> GetCointainerLinks(int? domainId, int? areaId, CancellationToken ct)
    {
        return await (await GetAllAssetsQuery(domainId, areaId, null, ct))
            .Select(x => new ContainerLink
            {
                ObjectType = x.Object.ObjectType,
                ObjectId = x.Object.ObjectId,
                IsImportant = x.IsImportant ?? false
            })
            .ToListAsync(ct);
    }

    /// <summary>
    /// Counts distinct objects per type. The first GroupBy includes ObjectId, so an object that
    /// joins twice collapses to one row. The second GroupBy drops ObjectId and counts what remains.
    /// For example, object 7 linked directly and again in nested area 12 gives two join rows, then
    /// one grouped row, and adds 1 to its type's count.
    /// </summary>
    private async Task<IQueryable<LinkQueryModel>> GetAssetTypesWithCountsQuery(int? domainId, int? areaId,
        IEnumerable<int> nestedAreaIds,
        bool sort, CancellationToken ct = default)
    {
        var assetsQuery = await GetAllAssetsQuery(domainId, areaId, nestedAreaIds, ct);
        var grouppedQuery = assetsQuery
            .GroupBy(x => new
            {
                x.Object.ObjectType,
                x.Object.IconId,
                ObjectSubType = x.Object.ObjectType == termType ? x.Object.ObjectSubtype : x.Object.ObjectType,
                x.Object.ListName,
                x.Object.ObjectId,
                x.Object.Sort
            })
            .Select(x => new { x.Key.ObjectType, x.Key.IconId, x.Key.ObjectSubType, x.Key.ListName, x.Key.Sort })
            .GroupBy(x => new { x.ObjectType, x.IconId, SubType = x.ObjectSubType, x.ListName, x.Sort });

        var query = grouppedQuery.Select(x => new LinkQueryModel
        {
            ObjectType = x.Key.ObjectType,
            IconId = x.Key.IconId,
            SubType = x.Key.SubType,
            ListName = x.Key.ListName,
            Sort = x.Key.Sort,
            Count = x.Count()
        });

        // When sorting is requested, rows are ordered by Sort, with ListName breaking ties.
        return sort
            ? query.OrderBy(x => x.Sort)
                .ThenBy(x => x.ListName)
            : query;
    }

    /// <summary>
    /// Null predicates mean every link of the context, and of any nested areas, is joined without
    /// further filtering.
    /// </summary>
    private async Task<IQueryable<LinkedAssetQueryModel>> GetAllAssetsQuery(int? domainId, int? areaId,
        IEnumerable<int>? nestedAreaIds, CancellationToken ct = default)
    {
        var assetQuery = await baseAssetQueryService.GetAllBaseObjectQuery(ct);

        return domainId != null
            ? GetJoinToLinksForDomainQuery((int)domainId, nestedAreaIds, assetQuery, null, null)
            : GetJoinToLinksForAreaQuery((int)areaId!, nestedAreaIds, assetQuery, null);
    }

    /// <summary>
    /// Returns the context links of the requested type for the given asset ids. Links from nested
    /// areas are appended when any nested ids are given, and a null or empty list means domain
    /// links only.
    /// </summary>
    private IQueryable<AreaLinksQueryModel> GetLinksForDomainQuery(GetLinkedAssetsQuery query,
        IEnumerable<int> assetIds)
    {
        var stringType = SharedObjectTypeEnum.TypeToString(query.ObjectType);
        IQueryable<AreaLinksQueryModel> links = repositoryContext.DomainLinks
            .Where(x => x.DomainId == query.DomainId && x.ObjectType == stringType && assetIds.Contains(x.ObjectId))
            .Select(LinkedAssetsProjections.GetContextDomainProjection);

        if (query.NestedAreaIds == null || !query.NestedAreaIds.Any())
        {
            return links;
        }

        var linksFromAreas = GetLinksForNetedAreaQuery(query.NestedAreaIds, stringType, assetIds);

        return links.Concat(linksFromAreas);
    }

    private IQueryable<AreaLinksQueryModel> GetLinksForAreaQuery(GetLinkedAssetsQuery query,
        IEnumerable<int> assetIds)
    {
        var stringType = SharedObjectTypeEnum.TypeToString(query.ObjectType);
        IQueryable<AreaLinksQueryModel> links = repositoryContext.AreaLinks
            .Where(x => x.AreaId == query.AreaId!.Value && x.ObjectType == stringType && assetIds.Contains(x.ObjectId))
            .Select(LinkedAssetsProjections.GetContextAreaProjection);

        if (query.NestedAreaIds == null || !query.NestedAreaIds.Any())
        {
            return links;
        }

        var linksFromAreas = GetLinksForNetedAreaQuery(query.NestedAreaIds, stringType, assetIds);
        return links.Concat(linksFromAreas);
    }

    /// <summary>
    /// Same filter as the context link queries, but across every nested area id, using the
    /// projection for nested areas.
    /// </summary>
    private IQueryable<AreaLinksQueryModel> GetLinksForNetedAreaQuery(IEnumerable<int> nestedAreaIds, string objectType,
        IEnumerable<int> assetIds)
    {
        return repositoryContext.AreaLinks
            .Where(x => nestedAreaIds.Contains(x.AreaId) && x.ObjectType == objectType && assetIds.Contains(x.ObjectId))
            .Select(LinkedAssetsProjections.GetNestedAreaProjection);
    }

    /// <summary>
    /// Groups the links by ObjectId and ObjectType once, then looks up each asset in O(1). An asset
    /// with no links gets an empty list, so all three flags come out false. The Select is deferred,
    /// so each enumeration of the result builds new DTOs.
    /// </summary>
    private static IEnumerable<LinkedAssetDTO> MapToLinkedAssetDTOs(IEnumerable<BaseAssetQueryModel> assets,
        IEnumerable<IBaseLinkedAsset> links,
        BadgesDictionary<BadgeForObjectDto> badges,
        Func<int, IEnumerable<BaseInformationArchitectureObjectDTO>>? areaFinderFunc = null)
    {
        var grouppedLinks = links
            .GroupBy(x => new { x.ObjectId, x.ObjectType })
            .ToDictionary(x => x.Key, x => x.ToList());

        return assets.Select(asset => MapToLinkedAssetDTO(asset));

        LinkedAssetDTO MapToLinkedAssetDTO(BaseAssetQueryModel asset)
        {
            var relatedLinks = grouppedLinks.GetValueOrDefault(new { asset.ObjectId, asset.ObjectType },
                new List<IBaseLinkedAsset>());

            var badgesForObject = badges
                .GetValueOrEmptyList(GetObjectIdWithTypeForBadge(asset));

            // An asset counts as editable or important if any one of its related links is a
            // context container or important.
            return new LinkedAssetDTO
            {
                Areas = areaFinderFunc is null
                    ? Enumerable.Empty<BaseInformationArchitectureObjectDTO>()
                    : areaFinderFunc(asset.ObjectId),
                IsEditable = relatedLinks.Any(l => l.IsContextContainer),
                IsImportant = relatedLinks.Any(l => l.IsImportant ?? false),
                IsChildImportant = relatedLinks.Any(l => l.IsChildImportant ?? false),
                Object = new LinkedAssetObjectDTOBuilder(asset)
                    .BuildDefault()
                    .AddBadges(badgesForObject)
                    .GetDTO(),
                Container = asset.Container is null ? null :
                    new LinkedAssetObjectDTOBuilder(asset.Container!)
                        .BuildDefault()
                        .GetDTO()
            };
        }
    }

    /// <summary>
    /// Groups assets by ObjectType into one dictionary entry each. Terms are split further by
    /// ObjectSubtype and ordered by the first item's Sort, then ListName, and each term key carries
    /// that subtype, its upper-cased ListName and its IconId. The full links list is passed to
    /// every MapToLinkedAssetDTOs call, which regroups it each time.
    /// </summary>
    private Dictionary<ObjectLinkDTO, IEnumerable<LinkedAssetDTO>> MapToGrouppedLinkedAssetDTOs(
        IEnumerable<BaseAssetQueryModel> assets,
        IEnumerable<IBaseLinkedAsset> links, BadgesDictionary<BadgeForObjectDto> badges)
    {
        // Shadows the field of the same name and holds the same value.
        var termType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term);
        var result = new Dictionary<ObjectLinkDTO, IEnumerable<LinkedAssetDTO>>();

        foreach (var group in assets.GroupBy(x => x.ObjectType))
        {
            if (group.Key == termType)
            {
                //exception for terms which have subtypes
                foreach (var subtypeGroup in group
                             .GroupBy(x => x.ObjectSubtype)
                             .OrderBy(x => x.First().Sort)
                             .ThenBy(x => x.First().ListName))
                {
                    var obj = subtypeGroup.First();
                    result.Add(new ObjectLinkDTO(group.Key, subtypeGroup.Key,
                            DisplayNameHelper.MapToUpperCase(obj.ListName),
                            obj.IconId),
                        MapToLinkedAssetDTOs(subtypeGroup, links, badges));
                }

                continue;
            }

            result.Add(new ObjectLinkDTO(group.Key), MapToLinkedAssetDTOs(group, links, badges));
        }

        return result;
    }

    /// <summary>
    /// Asks for the type's base query with permissions applied. The subtype is used only for terms
    /// and is ignored for all other types.
    /// </summary>
    private async Task<IQueryable<BaseAssetQueryModel>> GetFilteredObjectQuery(
        SharedObjectTypeEnum.ObjectType objectType, string objectSubtype, CancellationToken ct = default)
    {
        var stringType = SharedObjectTypeEnum.TypeToString(objectType);
        var query = await baseAssetQueryService.GetBaseObjectQuery(objectType, option =>
        {
            option.ApplyPermissions = true;
        }, ct);

        //terms have subtypes
        if (objectType == SharedObjectTypeEnum.ObjectType.Term)
        {
            return query.Where(x => x.ObjectSubtype == objectSubtype);
        }

        return query;
    }

    /// <summary>
    /// Keeps only the domain's links, after the optional predicate, and joins them to the assets as
    /// context rows. Nested area links are then appended as a UNION ALL, so one asset can appear in
    /// several rows, and callers group by Object to remove the duplicates.
    /// </summary>
    private IQueryable<LinkedAssetQueryModel> GetJoinToLinksForDomainQuery(int domainId, IEnumerable<int>? areaIds,
        IQueryable<BaseAssetQueryModel> assetQuery,
        Expression<Func<DomainLinks, bool>>? filterDomainLinkPredicate,
        Expression<Func<AreaLinks, bool>>? filterAreaLinkPredicate)
    {
        var domainLinks = repositoryContext.DomainLinks
            .Where(x => x.DomainId == domainId);

        if (filterDomainLinkPredicate != null)
        {
            domainLinks = domainLinks.Where(filterDomainLinkPredicate);
        }

        var domainLinksQuery = GetJoinToLinksForContexQuery(domainLinks, assetQuery);
        var nestedAreaLinksQuery = GetJoinToLinksForNestedAreaQuery(areaIds, assetQuery, filterAreaLinkPredicate);
        return nestedAreaLinksQuery != null ? domainLinksQuery.Concat(nestedAreaLinksQuery) : domainLinksQuery;
    }

    private IQueryable<LinkedAssetQueryModel> GetJoinToLinksForAreaQuery(int areaId, IEnumerable<int>? areaIds,
        IQueryable<BaseAssetQueryModel> assetQuery, Expression<Func<AreaLinks, bool>>? filterLinkPredicate)
    {
        var areaLinks = repositoryContext.AreaLinks
            .Where(x => x.AreaId == areaId);

        if (filterLinkPredicate != null)
        {
            areaLinks = areaLinks.Where(filterLinkPredicate);
        }

        var areaLinksQuery = GetJoinToLinksForContexQuery(areaLinks, assetQuery);
        var nestedAreaLinksQuery = GetJoinToLinksForNestedAreaQuery(areaIds, assetQuery, filterLinkPredicate);
        return nestedAreaLinksQuery != null ? areaLinksQuery.Concat(nestedAreaLinksQuery) : areaLinksQuery;
    }

    /// <summary>
    /// Joins on the pair ObjectType and ObjectId. A context link's importance becomes IsImportant,
    /// and IsChildImportant is always false here.
    /// </summary>
    private IQueryable<LinkedAssetQueryModel> GetJoinToLinksForContexQuery(IQueryable<ILinkImportant> contextQueryLinkToJoin, IQueryable<BaseAssetQueryModel> assetQuery)
    {
        return assetQuery.Join(contextQueryLinkToJoin,
            obj => new { obj.ObjectType, obj.ObjectId },
            areaLink => new { areaLink.ObjectType, areaLink.ObjectId },
            (obj, areaLink) => new LinkedAssetQueryModel
            {
                Object = obj,
                IsImportant = areaLink.IsImportant,
                IsChildImportant = false
            }
        );
    }

    /// <summary>
    /// Returns null when there are no nested area ids, so callers skip the Concat. A nested link's
    /// importance is reported as IsChildImportant, with IsImportant false.
    /// </summary>
    private IQueryable<LinkedAssetQueryModel>? GetJoinToLinksForNestedAreaQuery(IEnumerable<int>? areaIds, IQueryable<BaseAssetQueryModel> assetQuery, Expression<Func<AreaLinks, bool>>? filterLinkPredicate)
    {
        if (areaIds == null || !areaIds.Any())
        {
            return null;
        }

        var links = repositoryContext.AreaLinks
            .Where(x => areaIds.Contains(x.AreaId));

        if (filterLinkPredicate != null)
        {
            links = links.Where(filterLinkPredicate);
        }

        return assetQuery.Join(
            links,
            obj => new { obj.ObjectType, obj.ObjectId },
            areaLink => new { areaLink.ObjectType, areaLink.ObjectId },
            (obj, areaLink) => new LinkedAssetQueryModel
            {
                Object = obj,
                IsImportant = false,
                IsChildImportant = areaLink.IsImportant
            });
    }

    /// <summary>
    /// Reporting assets are keyed by the reporting type whatever their ObjectType. The same key is
    /// used for both the badge request and the lookup, so they match.
    /// </summary>
    private static ObjectIdWithType GetObjectIdWithTypeForBadge(BaseAssetQueryModel asset)
    {
        return asset.IsReporting
            ? new ObjectIdWithType(asset.ObjectId, reportingType)
            : new ObjectIdWithType(asset.ObjectId, asset.ObjectType);
    }

    #endregion
}
