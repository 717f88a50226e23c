/*
 * Resolves a domain or an area into the flat list of linked objects, as type and id pairs, that
 * the container tree queries start from. GetLinks chooses the lookup from the container type. A
 * domain lookup reads the domain's own links and, when subcontainers are requested, the links of
 * every area in that domain. An area lookup reads the area's links and, optionally, those of areas
 * nested beneath it. The private helpers only compose an IQueryable from the provider services'
 * base queries and narrow it to ObjectType and ObjectId; the public methods run it with
 * ToListAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using static Brivitro.Repository.Services.Features.Domains.Enums.ContainerType;
using Brivitro.Repository.Services.Features.InformationArchitecture.Areas.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.Domains.Interfaces;
using Brivitro.Repository.Services.Features.Menus;
using Brivitro.Repository.Services.Features.Menus.Domains.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.Domains;

public class ContainerLinksQueryService : IContainerLinksQueryService
{
    private readonly IDomainLinkQueryProviderService domainLinkQueryProviderService;
    private readonly IAreaLinkQueryProviderService areaLinkQueryProviderService;
    
    public ContainerLinksQueryService(IDomainLinkQueryProviderService domainLinkQueryProviderService, 
        IAreaLinkQueryProviderService areaLinkQueryProviderService)
    {
        this.domainLinkQueryProviderService = domainLinkQueryProviderService;
        this.areaLinkQueryProviderService = areaLinkQueryProviderService;
    }
    
    public async Task<IEnumerable<ContainerLink>> GetLinks(int id, ContainerTypeEnum containerType, ContainerTreeParameters treeParameters, CancellationToken ct = default)
    {
        IEnumerable<ContainerLink> links;
        // Any value other than Domain, not just Area, is treated as an area id.
        if (containerType == ContainerTypeEnum.Domain)
        {
            links = await GetDomainLinks(id, treeParameters, ct);
        }
        else
        {
            links = await GetAreaLinks(id, treeParameters, ct);
        }

        return links;
    }
    
    public async Task<IEnumerable<ContainerLink>> GetAreaLinks(int id, ContainerTreeParameters treeParameters, CancellationToken ct = default)
    {
        return await (await GetAreaLinksByAreaId(id, treeParameters.IncludeSubcontainers, ct)).ToListAsync(ct);
    }

    public async Task<IEnumerable<ContainerLink>> GetDomainLinks(int domainId, ContainerTreeParameters treeParameters, CancellationToken ct = default)
    {
        IQueryable<ContainerLink> domainLinksQuery = await GetDomains(domainId, ct);
        if (treeParameters.IncludeSubcontainers)
        {
            IQueryable<ContainerLink> areaLinksQuery = await GetAreaLinksByDomain(domainId, ct);
            // Both sides are projected to the same two-field shape so Union can combine them.
            // Union also drops duplicates, so an object linked both to the domain and to one of
            // its areas is listed once.
            return await domainLinksQuery.Union(areaLinksQuery).ToListAsync(ct);
        }

        return await domainLinksQuery.ToListAsync(ct);
    }

    private async Task<IQueryable<ContainerLink>> GetDomains(int domainId, CancellationToken ct = default)
    {
        return (await domainLinkQueryProviderService.GetBaseDomainLinksQuery(link => link.DomainId == domainId, ct))
            .Select(x => new ContainerLink()
            {
                ObjectType = x.ObjectType,
                ObjectId = x.ObjectId,
            });
    }
    
    private async Task<IQueryable<ContainerLink>> GetAreaLinksByDomain(int domainId, CancellationToken ct = default)
    {
        // Areas are matched by their DomainId, so every area of the domain is included, however
        // deeply it is nested.
        return (await areaLinkQueryProviderService.GetBaseAreaLinksQuery(link => link.Area.DomainId == domainId, ct))
            .Select(x => new ContainerLink()
            {
                ObjectType = x.ObjectType,
                ObjectId = x.ObjectId,
            });
    }

    private async Task<IQueryable<ContainerLink>> GetAreaLinksByAreaId(int areaId, bool includeSubcontainers, CancellationToken ct = default)
    {
        return (await areaLinkQueryProviderService.GetBaseAreaLinksQuery(GetAreaLinksFilter(areaId, includeSubcontainers), ct))
            .Select(x => new ContainerLink()
            {
                ObjectType = x.ObjectType,
                ObjectId = x.ObjectId,
            });
    }

    private static Expression<Func<AreaLinks, bool>> GetAreaLinksFilter(int id, bool includeSubcontainers)
    {
        // With subcontainers, a link matches when its area is the given area, or has it as parent,
        // grandparent or great-grandparent. For example, with area 5, child 7 and grandchild 9, a
        // link on area 9 matches id 5 through ParentArea.ParentArea. Areas four or more levels
        // below the given area are not reached by this filter.
        return includeSubcontainers 
            ? x => x.AreaId == id 
                   || x.Area.ParentArea.AreaId == id 
                   || x.Area.ParentArea.ParentArea.AreaId == id
                   || x.Area.ParentArea.ParentArea.ParentArea.AreaId == id
            : x => x.AreaId == id;
    }
}
