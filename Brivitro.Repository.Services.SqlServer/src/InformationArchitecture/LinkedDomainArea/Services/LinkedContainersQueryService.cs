/*
 * Builds an unexecuted query that lists the areas and domains linked to a set of objects of one
 * type, with each row pairing the object's id with a container description. GetQuery gets link
 * queries from the area-link and domain-link providers, filtered on the same ids and type. It
 * projects both into one row shape and appends one to the other. It can then drop business
 * containers, and it sorts by display name. Running the query is left to the caller.
 */
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.InformationArchitecture.Areas.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.Domains.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Exceptions;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Models.QueryMappings;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.LinkedDomainArea.Services;

public class LinkedContainersQueryService(
    IAreaLinkQueryProviderService areaLinkQueryProviderService,
    IDomainLinkQueryProviderService domainLinkQueryProviderService)
    : ILinkedContainersQueryService
{
    public async Task<IQueryable<LinkedContainerQuery>> GetQuery(string objectType, IEnumerable<int> objectId, bool includeBusinessTypes, CancellationToken ct = default)
    {
        // The two providers are awaited one after the other, and each returns a query that is
        // still composed further here.
        var areasQuery = await GetAreaQuery(objectType, objectId, ct);
        var domainsQuery = await GetDomainQuery(objectType, objectId, ct);
        
        // Concat puts the area rows first and keeps duplicates, so the final order comes only from
        // the OrderBy below.
        var result = areasQuery.Concat(domainsQuery);

        if (!includeBusinessTypes)
        {
            // An area row carries its parent domain's type, so this also removes areas that sit
            // inside business domains.
            result = result.Where(x => x.Container.Type != DomainType.TypeToString(DomainType.DomainTypeEnum.Business));
        }

        return result.OrderBy(x => x.Container.DisplayName);
    }

    private async Task<IQueryable<LinkedContainerQuery>> GetAreaQuery(string objectType, IEnumerable<int> objectId, CancellationToken ct = default)
    {
        var areaObjectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Area);
        // The object ids are tested with Contains, so an empty sequence matches no links.
        var areaLinks = await areaLinkQueryProviderService.GetBaseAreaLinksQuery(link => objectId.Contains(link.ObjectId) && link.ObjectType == objectType, ct);
        return areaLinks.Select(link => new LinkedContainerQuery
        {
            ObjectId = link.ObjectId,
            Container = new LinkedContainerDTO()
            {
                Id = link.AreaId,
                ObjectType = areaObjectType,
                Description = link.Area.DescriptionPlain,
                DisplayName = link.Area.Title + " (" + link.Area.Domain.Title + ")",
                Type = link.Area.Domain.Type
            }
        });
    }

    private async Task<IQueryable<LinkedContainerQuery>> GetDomainQuery(string objectType, IEnumerable<int> objectId, CancellationToken ct = default)
    {
        var domainObjectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain);
        var domainLinks = await domainLinkQueryProviderService.GetBaseDomainLinksQuery(link => objectId.Contains(link.ObjectId) && link.ObjectType == objectType, ct);
        return domainLinks.Select(link => new LinkedContainerQuery
        {
            ObjectId = link.ObjectId,
            Container = new LinkedContainerDTO()
            {
                Id = link.DomainId,
                ObjectType = domainObjectType,
                Description = link.Domain.DescriptionPlain,
                DisplayName = link.Domain.Title,
                Type = link.Domain.Type
            }
        });
    }

}
