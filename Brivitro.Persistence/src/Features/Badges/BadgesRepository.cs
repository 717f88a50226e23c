/*
 * Reads and counts badge definitions and badge links for the badge pages. Definitions come from
 * the database or from the badge memory cache. The log joins each badge link to the objects of the
 * composite query, one row per link. The asset lists keep the objects of a type group that have at
 * least one matching link. Each list and count pair builds the same query; Sieve applies filter,
 * sort and paging to the lists but only filtering to the counts, so each total spans all pages.
 */
using System.Linq.Expressions;
using Brivitro.Persistence.Features.Badges.Cache;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Persistence.Features.Base;
using Brivitro.Persistence.Features.Objects.Interfaces;
using Brivitro.Persistence.Sieve;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;

namespace Brivitro.Persistence.Features.Badges;

using BadgeDefinition = Brivitro.Repository.EntityFrameworkModel.Models.Badges;

/// <summary>
/// Badge definitions, and the catalogued objects that carry badges. Objects are read through the permission-aware
/// object queries, so only objects the current user may view appear in the log and the asset lists.
/// </summary>
internal class BadgesRepository : Repository<BadgeDefinition>, IBadgesRepository
{
    private readonly CustomRepositoryContext context;
    private readonly IBadgesMemoryCache badgesMemoryCache;
    private readonly IObjectsCompositeQueryProvider objectsCompositeQueryProvider;
    private readonly IGrouppedAssetsQueryProvider grouppedAssetsQueryProvider;
    private readonly ISieveProcessor sieveProcessor;

    public BadgesRepository(CustomRepositoryContext customRepositoryContext,
        IBadgesMemoryCache badgesMemoryCache,
        IObjectsCompositeQueryProvider objectsCompositeQueryProvider,
        IGrouppedAssetsQueryProvider grouppedAssetsQueryProvider,
        ISieveProcessor sieveProcessor) : base(customRepositoryContext)
    {
        context = customRepositoryContext;
        this.badgesMemoryCache = badgesMemoryCache;
        this.objectsCompositeQueryProvider = objectsCompositeQueryProvider;
        this.grouppedAssetsQueryProvider = grouppedAssetsQueryProvider;
        this.sieveProcessor = sieveProcessor;
    }

    /// <summary>
    /// All definitions in their sort order, kept in the memory cache between calls.
    /// </summary>
    public async Task<IList<BadgeDefinition>> GetBadgeDefinitions(CancellationToken cancellationToken)
        => await badgesMemoryCache.GetOrCreateAsync(async () => await context.Badges
            .AsNoTracking()
            .OrderBy(badge => badge.Sort)
            .ToListAsync(cancellationToken), cancellationToken);

    /// <summary>
    /// Exact title match, giving the first row found or null. The entity is tracked by the context,
    /// unlike the cached definitions.
    /// </summary>
    public Task<BadgeDefinition> GetByTitleAsync(string title, CancellationToken cancellationToken)
        => context.Badges.FirstOrDefaultAsync(badge => badge.Title == title, cancellationToken);

    /// <summary>
    /// Loads every badge with its links as tracked entities, without a cancellation token.
    /// </summary>
    public Task<List<BadgeDefinition>> GetAllWithLinksAsync()
        => context.Badges.Include(badge => badge.BadgeLinks).OrderBy(badge => badge.Sort).ToListAsync();

    /// <summary>
    /// The highest sort position in use, 0 when there are no badges.
    /// </summary>
    public async Task<int> GetMaxSort(CancellationToken cancellationToken = default)
        => await context.Badges.MaxAsync(badge => badge.Sort, cancellationToken) ?? 0;

    /// <summary>
    /// One row per badge link on a visible object, newest change first unless the model sorts otherwise.
    /// </summary>
    public async Task<List<AssetWithBadgeModel>> GetBadgesLog(SieveModel sieveModel, CancellationToken cancellationToken)
    {
        // Apply then adds the model's filters, sorts and page to this already ordered query.
        var query = (await GetBadgesLogQuery(cancellationToken)).OrderByDescending(entry => entry.BadgeLastModificationDate);
        return await sieveProcessor.Apply(sieveModel, query).ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Only filtering is applied, so the count covers every page that GetBadgesLog returns for the
    /// same model.
    /// </summary>
    public async Task<int> GetBadgesLogCount(SieveModel sieveModel, CancellationToken cancellationToken)
        => await sieveProcessor.ApplyFiltering(sieveModel, await GetBadgesLogQuery(cancellationToken)).CountAsync(cancellationToken);

    public async Task<List<BaseAssetModelWithDescription>> GetBadgesAssets(SieveModel sieveModel,
        SharedObjectTypeGroupEnum.ObjectTypeGroup group, CancellationToken cancellationToken)
    {
        var query = await GetBadgesAssetsQuery(sieveModel, group, cancellationToken);
        return await sieveProcessor.Apply(sieveModel, query).ToListAsync(cancellationToken);
    }

    public async Task<int> GetBadgesAssetsCount(SieveModel sieveModel, SharedObjectTypeGroupEnum.ObjectTypeGroup group,
        CancellationToken cancellationToken)
    {
        var query = await GetBadgesAssetsQuery(sieveModel, group, cancellationToken);
        // As with the log, only filtering is applied, so the count spans every page of
        // GetBadgesAssets.
        return await sieveProcessor.ApplyFiltering(sieveModel, query).CountAsync(cancellationToken);
    }

    /// <summary>
    /// The badges linked to the given objects (matching the filter), with the look of their definitions.
    /// </summary>
    public async Task<List<BadgeDefinitionForObjectModel>> GetBadgeDefinitionsForObjects(HashSet<ObjectIdWithType> objects,
        Expression<Func<BadgeLinks, bool>> filterExpression, CancellationToken cancellationToken)
    {
        // An empty set returns an empty list without querying the database.
        if (objects.Count == 0)
        {
            return new List<BadgeDefinitionForObjectModel>();
        }

        // The links are first narrowed to the given objects, and then also by the filter when one
        // is passed.
        IQueryable<BadgeLinks> links = context.BadgeLinks.AsNoTracking().Where(BadgeLinksRepository.GetWhereExpression(objects));
        if (filterExpression is not null)
        {
            links = links.Where(filterExpression);
        }

        // Icon, color and sort are read through the Badge navigation inside the query, so each
        // link becomes one model row carrying its definition's look.
        return await links
            .Select(link => new BadgeDefinitionForObjectModel(link.ObjectId, link.ObjectType, link.BadgeId,
                link.Badge.IconType, link.Badge.Color, link.Badge.Sort))
            .ToListAsync(cancellationToken);
    }

    private async Task<IQueryable<AssetWithBadgeModel>> GetBadgesLogQuery(CancellationToken cancellationToken)
    {
        // The inner join below drops every link whose object is not in this query.
        var assets = await objectsCompositeQueryProvider.GetObjectsQuery<BaseAssetModel>(cancellationToken);
        // Joins on the pair of object id and object type. Both anonymous types need the same
        // member names, Id and Type, for the keys to compare. An object with two badges gives two
        // rows.
        return from link in context.BadgeLinks
               join asset in assets on new { Id = link.ObjectId, Type = link.ObjectType } equals new { asset.Id, asset.Type }
               select new AssetWithBadgeModel
               {
                   // The asset columns are copied as they are; the badge columns come from the
                   // link, with BadgeUserId taken from LicenseId.
                   Id = asset.Id,
                   Type = asset.Type,
                   DataSourceId = asset.DataSourceId,
                   Name = asset.Name,
                   Title = asset.Title,
                   SubType = asset.SubType,
                   Status = asset.Status,
                   Source = asset.Source,
                   ParentId = asset.ParentId,
                   IconId = asset.IconId,
                   ShowSchema = asset.ShowSchema,
                   Schema = asset.Schema,
                   SubTypeName = asset.SubTypeName,
                   ParentType = asset.ParentType,
                   DisplayNameFilter = asset.DisplayNameFilter,
                   BadgeLinkId = link.BadgeLinkId,
                   BadgeComment = link.Comment,
                   BadgeUserId = link.LicenseId,
                   BadgeLastModificationDate = link.LastModificationDate,
                   BadgeId = link.BadgeId
               };
    }

    /// <summary>
    /// Visible objects of the group that carry a badge; with a badgeId filter in the model, that badge.
    /// </summary>
    private async Task<IQueryable<BaseAssetModelWithDescription>> GetBadgesAssetsQuery(SieveModel sieveModel,
        SharedObjectTypeGroupEnum.ObjectTypeGroup group, CancellationToken cancellationToken)
    {
        // Badge ids come from the model's badge id filters. For example, a filter for badge 3
        // keeps only the objects linked to badge 3, and with no such filter every object with any
        // badge stays.
        var badgeIds = SieveParameterExtractor.GetIntsFromFilters(sieveModel, SieveParameters.BADGE_ID).ToList();
        var links = badgeIds.Count == 0 ? context.BadgeLinks : context.BadgeLinks.Where(link => badgeIds.Contains(link.BadgeId));
        // These assets are already limited to the group and to the objects the user may view.
        var assets = await grouppedAssetsQueryProvider.GetObjectsWithViewPermissionGrouppedByTypeQuery<BaseAssetModelWithDescription>(group, cancellationToken);
        // Any over the links keeps each object once however many links match, unlike the log.
        return assets.Where(asset => links.Any(link => link.ObjectId == asset.Id && link.ObjectType == asset.Type));
    }
}
