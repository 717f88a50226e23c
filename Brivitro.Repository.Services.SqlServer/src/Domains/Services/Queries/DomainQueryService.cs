/*
 * Reads domain rows and domain links from the repository database through Entity Framework Core,
 * and answers whether the current user may add a domain. Single-domain lookups build a query
 * filtered by id, and optionally by domain type, apply a projection, take the first match and hand
 * it to CheckingObjects.CheckIfExists before returning it. Other queries start from base queries
 * built by the injected provider services, which take a filter expression and must be awaited
 * before more LINQ is composed on them. Queries run without change tracking unless a WithTracking
 * method is used, so callers that mean to save changes to a result need those methods.
 */
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Features.InformationArchitecture.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Domains.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.Areas.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Common.Constans;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Tools;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace Brivitro.Repository.Services.SqlServer.Features.Domains.Services.Queries;
using Brivitro.Repository.EntityFrameworkModel.Models;

public class DomainQueryService : BaseService, IDomainQueryService
{
    /// <summary>
    /// Supplies the Id that both permission checks match against UserId.
    /// </summary>
    private readonly ICurrentUserService currentUserService;
    private readonly IDomainQueryProviderService domainQueryProviderService;
    private readonly IAreaLinkQueryProviderService areaLinkQueryProviderService;

    public DomainQueryService(
        RepositoryDbContext repositoryContext,
        ICurrentUserService currentUserService,
        IDomainQueryProviderService domainQueryProviderService,
        IAreaLinkQueryProviderService areaLinkQueryProviderService) :
        base(repositoryContext)
    {
        this.currentUserService = currentUserService;
        this.domainQueryProviderService = domainQueryProviderService;
        this.areaLinkQueryProviderService = areaLinkQueryProviderService;
    }

    public async Task<Domains> GetDomain(DomainType.DomainTypeEnum domainType, int domainId,
        Expression<Func<Domains, Domains>> projection, CancellationToken ct = default)
    {
        // FilterDomains adds the type test, and the id test when an id is given. The projection
        // decides which columns are loaded.
        Domains domain = await GetDomainQuery(domainType, domainId)
            .Select(projection)
            .FirstOrDefaultAsync(ct);

        // FirstOrDefaultAsync yields null when no domain of that type has the id, and that null is
        // passed to CheckIfExists rather than returned as a value.
        CheckingObjects.CheckIfExists(domain);

        return domain;
    }

    public async Task<Domains> GetDomain(int domainId,
        Expression<Func<Domains, Domains>>? projection = null, CancellationToken ct = default)
    {
        Domains domain = await GetDomainQuery(domainId)
            .Select(projection ?? (x => x))
            .FirstOrDefaultAsync(ct);

        CheckingObjects.CheckIfExists(domain);

        return domain;
    }

    public async Task<Domains> GetDomainWithTracking(int domainId)
    {
        // Tracked, so edits to the returned entity can be saved through the same context.
        Domains domain = await GetDomainQuery(domainId, true)
            .FirstOrDefaultAsync();

        CheckingObjects.CheckIfExists(domain);

        return domain;
    }

    public Task<DomainLinks?> GetDomainLinkWithTracking(int domainId, DomainType.DomainTypeEnum domainType, int objectId,
        SharedObjectTypeEnum.ObjectType objectType)
    {
        return GetDomainLinksQuery(domainId, domainType, true)
            .FirstOrDefaultAsync(x => x.ObjectId == objectId && x.ObjectType == SharedObjectTypeEnum.TypeToString(objectType));
    }

    public async Task<bool> HasAnyLinkedObjectsInNestedAreas(int domainId, DomainType.DomainTypeEnum domainType, CancellationToken ct)
    {
        // The provider returns its query asynchronously, hence the inner await before AnyAsync.
        // This is true when any area link belongs to an area of this domain and the domain has the
        // given type.
        return await (await areaLinkQueryProviderService.GetBaseAreaLinksQuery(link =>
            link.Area.DomainId == domainId && link.Area.Domain.Type.Equals(DomainType.TypeToString(domainType)), ct))
            .AnyAsync(ct);
    }

    public async Task<IList<int>> GetVisibleDomainIds(IEnumerable<int> domainIds, CancellationToken ct = default)
    {
        // Only ids that appear in the provider's base query come back. An empty input gives an
        // empty list, and the result order is not set.
        return await (await domainQueryProviderService.GetBaseDomainsQuery(domain => domainIds.Contains(domain.DomainId), ct))
            .Select(x => x.DomainId)
            .ToListAsync(ct);
    }

    private static Expression<Func<Domains, bool>> FilterDomains(DomainType.DomainTypeEnum domainType,
        int? id = null)
    {
        // With no id, only the type is tested. id.Value is read only in the second lambda, so it
        // is never read when id is null. Example: FilterDomains(t, 5) matches only domain 5 of
        // type t.
        if (id == null)
        {
            return entity => entity.Type.Equals(DomainType.TypeToString(domainType));
        }

        return entity => entity.Type.Equals(DomainType.TypeToString(domainType)) && entity.DomainId == id.Value;
    }

    private IQueryable<DomainLinks> GetDomainLinksQuery(int domainId,
        DomainType.DomainTypeEnum domainType, bool withTracking = false)
    {
        // AsTracking with a QueryTrackingBehavior chooses tracking for this query alone.
        return RepositoryContext.DomainLinks.AsTracking(withTracking ? QueryTrackingBehavior.TrackAll : QueryTrackingBehavior.NoTracking)
            .Where(x => x.Domain.Type.Equals(DomainType.TypeToString(domainType)) && x.DomainId == domainId);
    }

    private IQueryable<Domains> GetDomainQuery(DomainType.DomainTypeEnum domainType, int? domainId = null)
    {
        return RepositoryContext.Domains.AsNoTracking()
            .Where(FilterDomains(domainType, domainId));
    }

    private IQueryable<Domains> GetDomainQuery(int domainId, bool withTracking = false)
    {
        return RepositoryContext.Domains
            .AsTracking(withTracking ? QueryTrackingBehavior.TrackAll : QueryTrackingBehavior.NoTracking)
            .Where(x => x.DomainId == domainId);
    }

    public async Task<IList<Domains>> FilterWithAnyNestedArea(DomainType.DomainTypeEnum domainType, CancellationToken ct = default)
    {
        var domains = await domainQueryProviderService
            .GetBaseDomainsFilterWithAnyNestedAreaQuery(domain => domain.Type.Equals(DomainType.TypeToString(domainType)), ct);

        // Only four columns are loaded, so the returned objects are partial. They are sorted by
        // Title.
        return await domains.Select(domain =>
        new Domains
        {
            DomainId = domain.DomainId,
            DescriptionPlain = domain.DescriptionPlain,
            Type = domain.Type,
            Title = domain.Title
        }).OrderBy(x => x.Title)
            .ToListAsync(ct);
    }

    public async Task<bool> CanAddNewDomain()
    {
        // Group permissions are checked first. Direct permissions are queried only when the group
        // check fails, so there are at most two database round trips.
        bool hasAccess = await HasPermissionToAddDomainInUserGroups();

        if (!hasAccess)
        {
            hasAccess = await HasPermissionToAddDomainInUserPermissions();
        }

        return hasAccess;
    }

    private async Task<bool> HasPermissionToAddDomainInUserGroups()
    {
        // True when any group of the current user holds a permission whose role includes the Admin
        // action code.
        return await RepositoryContext.UsersUserGroups
            .AnyAsync(ug =>
                ug.UserId == currentUserService.Id
                && ug.UserGroup.Permissions.Any(p =>
                    p.Role.RoleActions.Any(ra =>
                    ra.ActionCode.Equals(RoleActionType.TypeToString(RoleActionType.RoleAction.Admin)))));
    }

    private async Task<bool> HasPermissionToAddDomainInUserPermissions()
    {
        // The same Admin test, applied to permissions assigned directly to the user.
        return await RepositoryContext.Permissions
                .AnyAsync(p =>
                       p.UserId == currentUserService.Id
                       && p.Role.RoleActions
                       .Any(ra => ra.ActionCode.Equals(RoleActionType.TypeToString(RoleActionType.RoleAction.Admin))));
    }

    public async Task<DomainType.DomainTypeEnum> GetDomainType(int domainId, CancellationToken ct = default)
    {
        // The projection loads only Type. The existence check inside GetDomain runs before
        // StringToType converts the stored string back to the enum.
        var domain = await 
            GetDomain(domainId, d => new Domains
            {
                Type = d.Type,
            });

        return DomainType.StringToType(domain.Type);
    }
}
