/*
 * Loads the domains and areas linked to objects in one of two ways: for a single object together
 * with its badge definitions, or for a batch of DTOs that each get their own list. Both ways first
 * ask the license service whether business domains are licensed and pass the answer on as
 * includeBusinessTypes. The enum overloads only turn the object type into its string form and
 * forward the call.
 */
using Brivitro.AccountLicense.Interfaces;
using Brivitro.Application.Features.Badges.Services;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.LinkedDomainArea.Services;

public class LinkedContainersService(
    ILinkedContainersQueryService linkedContainersQueryService,
    IBadgeLinksQueryService badgeLinksQueryService,
    ILicenseModulesService accountLicensesService)
    : ILinkedContainersService
{
    public Task<LinkedContainersDTO> Get(SharedObjectTypeEnum.ObjectType objectType, int objectId, CancellationToken ct)
    {
        return Get(SharedObjectTypeEnum.TypeToString(objectType), objectId, ct);
    }

    public async Task<LinkedContainersDTO> Get(string objectType, int objectId, CancellationToken cancellationToken)
    {
        // Without the business domains module, business domains and the areas inside them are left
        // out of the result.
        var hasBusinessDomainsModule = await accountLicensesService.HasBusinessDomains(cancellationToken);
        var objects = await GetContainersList(objectType, objectId, hasBusinessDomainsModule, cancellationToken);
        
        // Badges for every container are fetched in one call. The lookup uses the id together with
        // the object type, so an area and a domain that share an id are kept apart.
        var badges = await badgeLinksQueryService.GetBadgeDefinitionsFiltered(objects.Select(obj => 
                new ObjectIdWithType(obj.Id, obj.ObjectType)).ToList(),
            cancellationToken);
        
        objects.ForEach(obj =>
            obj.BadgeDefinitions =
                new BadgeDefinitionsContainer(badges.GetValueOrEmptyList(obj.Id, obj.ObjectType)));

        return new LinkedContainersDTO(objects);
    }

    public Task JoinToObjectDTO<T>(SharedObjectTypeEnum.ObjectType objectType, List<T> dtos, CancellationToken ct) where T : ILinkedContainersDTO
    {
        return JoinToObjectDTO(SharedObjectTypeEnum.TypeToString(objectType), dtos, ct);
    }

    public async Task JoinToObjectDTO<T>(string objectType, List<T> dtos, CancellationToken ct) where T : ILinkedContainersDTO
    {
        var dictionary = await GetContainersList(objectType, dtos.Select(x => x.Id), ct);
        foreach (var dto in dtos)
        {
            // Objects with no linked container have no key in the dictionary, so their
            // LinkedContainers is left unchanged rather than set to an empty list.
            if (dictionary.TryGetValue(dto.Id, out var items))
            {
                dto.LinkedContainers = new LinkedContainersDTO(items);
            }
        }
    }

    private async Task<List<LinkedContainerDTO>> GetContainersList(string objectType, int objectId, bool hasBusinessDomainsModule, CancellationToken ct)
    {
        var objectIds = new[] { objectId };
        // All rows belong to the same object, so only the container part of each row is kept.
        return await (await linkedContainersQueryService.GetQuery(objectType, objectIds, hasBusinessDomainsModule, ct))
            .Select(x => x.Container)
            .ToListAsync(ct);
    }
    
    private async Task<IDictionary<int, IEnumerable<LinkedContainerDTO>>> GetContainersList(string objectType, IEnumerable<int> objectIds, CancellationToken ct)
    {
        var hasBusinessDomainsModule = await accountLicensesService.HasBusinessDomains(ct);
        // The rows are loaded first and then grouped in memory by ObjectId, and each group keeps
        // the display-name order. Unlike Get, this path attaches no badge definitions.
        return (await (await linkedContainersQueryService.GetQuery(objectType, objectIds, hasBusinessDomainsModule, ct)).ToListAsync(ct))
            .GroupBy(x => x.ObjectId)
            .ToDictionary(x => x.Key, x => x.Select(queryModel => queryModel.Container));
    }
}
