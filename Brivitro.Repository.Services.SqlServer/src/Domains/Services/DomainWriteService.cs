/*
 * Applies write operations for domains against the shared RepositoryContext: title, description
 * and custom-field updates, the important flag on a domain link, linking objects to a domain, and
 * linking one object to area and domain containers. Title, description and custom-field updates
 * load the domain with tracking and hand it to the following write service. The linking paths
 * validate the input, load existing link rows, stage additions and removals on the context, and
 * call SaveChangesAsync once. They then ask the permission recalculation service to recalculate
 * for "DATABASE". LinkAreas and LinkDomains only stage changes, so LinkContainers must save after
 * both have run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Exceptions;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using Brivitro.Persistence.Features.InformationArchitecture.Interfaces;
using Brivitro.Persistence.Features.Workflows.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.Domains.Interfaces;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.Domains.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.Domains.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.Command;
using Brivitro.Repository.Services.Features.LinkedAssets.Extensions;
using Brivitro.Repository.Services.Features.LinkedAssets.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services.WriteServices;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;
using Microsoft.EntityFrameworkCore;
using LinkContainersCommand = Brivitro.Repository.Services.Features.InformationArchitecture.Models.Command.LinkContainersCommand;
using LinkObjectsCommand = Brivitro.Repository.Services.Features.InformationArchitecture.Models.Command.LinkObjectsCommand;

namespace Brivitro.Repository.Services.SqlServer.Features.Domains.Services
{
    /// <summary>
    /// Holds no per-call state besides the injected services and the area class string; all staged
    /// changes live on the inherited RepositoryContext until a public method saves them.
    /// </summary>
    public class DomainWriteService : BaseWriteService, IDomainWriteService
    {
        private readonly IDomainQueryService _domainQueryService;
        private readonly IFollowingDatabaseObjectWriteService _followingWriteService;
        private readonly IDomainCommandService _domainCommandService;
        private readonly ILinksValidationService _linksValidationService;
        private readonly IDomainQueryProviderService _domainQueryProviderService;
        private readonly IAreaQueryProviderService _areaQueryProviderService;
        private readonly IPermissionRecalculationService _permissionRecalculationService;

        /// <summary>
        /// Computed once per instance. LinkAreas compares each container's ObjectType string
        /// against it to pick out area containers.
        /// </summary>
        private readonly string areaObjectClass;

        public DomainWriteService(
            RepositoryDbContext repositoryContext,
            IDomainQueryService domainQueryService,
            IFollowingDatabaseObjectWriteService writeService,
            IDomainCommandService domainCommandService,
            ILinksValidationService linksValidationService,
            IDomainQueryProviderService domainQueryProviderService,
            IAreaQueryProviderService areaQueryProviderService,
            IPermissionRecalculationService permissionRecalculationService) : base(repositoryContext)
        {
            _domainQueryService = domainQueryService;
            _followingWriteService = writeService;
            _domainCommandService = domainCommandService;
            _linksValidationService = linksValidationService;
            _domainQueryProviderService = domainQueryProviderService;
            _areaQueryProviderService = areaQueryProviderService;
            _permissionRecalculationService = permissionRecalculationService;
            
            areaObjectClass= SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Area);
        }

        /// <summary>
        /// Serves two roles: it is the class passed to the following write service, and LinkDomains
        /// compares container ObjectType strings against it to select domain containers.
        /// </summary>
        public string ObjectClass => SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain);

        /// <summary>
        /// The domain is fetched with tracking before the call and passed along with the id and
        /// ObjectClass; the following write service performs the actual update and produces the
        /// result.
        /// </summary>
        public async Task<string[]> UpdateCustomField(int id, string fieldName, string value)
            => await _followingWriteService.UpdateCustomField(id, fieldName, value,
            await GetDomainWithTracking(id), ObjectClass);

        public async Task<string> UpdateDescription(int id, string description)
            => await _followingWriteService.UpdateDescription(id, description,
            await GetDomainWithTracking(id), ObjectClass);

        public async Task<string> UpdateTitle(int id, string title)
            => await _followingWriteService.UpdateTitle(id, title, await GetDomainWithTracking(id), 
                ObjectClass);

        public async Task MarkDomainLinkImportant(MarkLinkImportantCommand cmd)
        {
            // Validation runs before any query, so a rejected command never touches the database.
            cmd.Validate();        
        
            var link = await 
                _domainQueryService.GetDomainLinkWithTracking(cmd.Id, cmd.DomainTypeEnum, cmd.ObjectId, cmd.ObjectTypeEnum);
            // A missing link raises ObjectNotFoundException before anything is modified or saved.
            if(link is null)
                throw new ObjectNotFoundException();

            // The link was loaded with tracking, so setting the flag here is enough for
            // SaveChangesAsync to persist it.
            link.IsImportant = cmd.IsImportant;
            await RepositoryContext.SaveChangesAsync();
        }
        
        public async Task LinkObjects(LinkObjectsCommand cmd)
        {
            var domain = await GetDomainWithTracking(cmd.Id);

            // Only the ValidLinks of the result are used below; entries whose type support does
            // not report IsDomainLinkable as true are dropped without an error.
            var validationResAdd = await _linksValidationService.ValidateLinks(cmd.ObjectsToLinkWithReportingAsDatabase, (support) => support.IsDomainLinkable == true);
                
            // Existing links are loaded once and serve two purposes: they are excluded from the
            // additions, and they are the only rows that can be removed.
            var domainLinks = await RepositoryContext.DomainLinks.Where(x => x.Domain == domain).ToListAsync();
            var objectsToLink = validationResAdd.ValidLinks
                .MapToDomainLinks(domain.DomainId)
                .ExceptLinks(domainLinks);
            RepositoryContext.AddRange(objectsToLink);

            var validationResRemove = await _linksValidationService.ValidateLinks(cmd.ObjectsToUnlinkWithReportingAsDatabase, (support) => support.IsDomainLinkable == true);
            // Removal is limited to existing rows that match validated unlink entries, so
            // unlinking something that was never linked stages nothing.
            var objectToUnlink = domainLinks.InterceptLinks(validationResRemove.ValidLinks);
            RepositoryContext.RemoveRange(objectToUnlink);

            // One save commits both the additions and removals staged above. The recalculation
            // runs only after that save completes.
            await RepositoryContext.SaveChangesAsync();
            await _permissionRecalculationService.Recalculate("DATABASE");
        }

        public async Task<LinkContainersCommandResponse> LinkContainers(LinkContainersCommand cmd)
        {
            // Both helpers only stage adds and removes on the shared context, so areas and domains
            // are written together by the single save that follows.
            var linkAreasResponse = await LinkAreas(cmd);
            var linkDomainsResponse = await LinkDomains(cmd);
            await RepositoryContext.SaveChangesAsync();

            await _permissionRecalculationService.Recalculate("DATABASE");
            
            // The not-permitted sequences from both helpers are concatenated lazily, and they are
            // evaluated only when the caller enumerates them.
            return new LinkContainersCommandResponse
            {
                NotPermittedContainersToLink = linkAreasResponse.NotPermittedContainersToLink.Concat(linkDomainsResponse.NotPermittedContainersToLink),
                NotPermittedContainersToUnlink = linkAreasResponse.NotPermittedContainersToUnlink.Concat(linkDomainsResponse.NotPermittedContainersToUnlink)
            };
        }
        
        public async Task<int> AddAsync(DomainCreateDTO domainCreateDTO, CancellationToken cancellationToken)
        {
            return await _domainCommandService.AddAsync(domainCreateDTO, cancellationToken);
        }

        private Task<Brivitro.Repository.EntityFrameworkModel.Models.Domains> GetDomainWithTracking(int id) => _domainQueryService.GetDomainWithTracking(id);
        
        private async Task<LinkContainersCommandResponse> LinkAreas(LinkContainersCommand cmd)
        {
            // Example: with ContainersToLink {Area 5, Area 6, Domain 7} and area 5 the only
            // editable area, this list holds 5 and 6. Link 5 is staged, 6 is reported in
            // NotPermittedContainersToLink, and 7 is left to LinkDomains.
            var areaContainerLinksToLink = cmd.ContainersToLink.Where(x => x.ObjectType.Equals(areaObjectClass)).ToList();
            var areaContainerLinksToUnlink = cmd.ContainersToUnlink.Where(x => x.ObjectType.Equals(areaObjectClass)).ToList();
            var areasToValidate = areaContainerLinksToLink.Select(x=>x.ObjectId)
                    .Concat(areaContainerLinksToUnlink.Select(x=>x.ObjectId));
            
            // One query checks the ids for both linking and unlinking; an id in both lists is
            // simply checked twice in the same IN filter.
            var editableAreas = await GetEditableAreaIds(areasToValidate);

            // These are the current area links of the context object, matched by both id and type.
            var objectLinks = await GetAreaLinksToContextObject(cmd);
            // Containers outside the editable set are filtered out before mapping. ExceptAreaLinks
            // then compares the mapped links against the context object's existing area links.
            var objectsToLink = areaContainerLinksToLink
                .Where(x => editableAreas.Contains(x.ObjectId))
                .MapContainersToAreaLinks(cmd.ObjectId, cmd.ObjectTypeWithReportingAsDatabase)
                .ExceptAreaLinks(objectLinks);
            RepositoryContext.AddRange(objectsToLink);

            // Unlinking applies only to existing links that match editable areas; links to
            // non-editable areas stay in place.
            var objectToUnlink = objectLinks.InterceptAreaLinks(areaContainerLinksToUnlink.Where(x => editableAreas.Contains(x.ObjectId)));
            RepositoryContext.RemoveRange(objectToUnlink);

            // These Where clauses are deferred, but editableAreas and the source lists are already
            // materialized, so enumerating them later gives the same result.
            return new LinkContainersCommandResponse
            {
                NotPermittedContainersToLink = areaContainerLinksToLink.Where(x=>!editableAreas.Contains(x.ObjectId)),
                NotPermittedContainersToUnlink = areaContainerLinksToUnlink.Where(x=>!editableAreas.Contains(x.ObjectId)),
            };
        }
        
        /// <summary>
        /// Mirrors LinkAreas for domain containers, using ObjectClass for selection and the domain
        /// query provider for the editability check.
        /// </summary>
        private async Task<LinkContainersCommandResponse> LinkDomains(LinkContainersCommand cmd)
        {
            var domainContainerLinksToLink = cmd.ContainersToLink.Where(x => x.ObjectType.Equals(ObjectClass)).ToList();
            var domainContainerLinksToUnlink = cmd.ContainersToUnlink.Where(x => x.ObjectType.Equals(ObjectClass)).ToList();
            var domainsToValidate = domainContainerLinksToLink.Select(x=>x.ObjectId)
                .Concat(domainContainerLinksToUnlink.Select(x=>x.ObjectId));
            
            var editableDomains = await GetEditableDomainIds(domainsToValidate);

            var objectLinks = await GetDomainLinksToContextObject(cmd);
            var objectsToLink = domainContainerLinksToLink
                .Where(x => editableDomains.Contains(x.ObjectId))
                .MapContainersToDomainLinks(cmd.ObjectId, cmd.ObjectTypeWithReportingAsDatabase)
                .ExceptDomainLinks(objectLinks);
            RepositoryContext.AddRange(objectsToLink);

            var objectToUnlink = objectLinks.InterceptDomainLinks(domainContainerLinksToUnlink.Where(x => editableDomains.Contains(x.ObjectId)));
            RepositoryContext.RemoveRange(objectToUnlink);

            return new LinkContainersCommandResponse
            {
                NotPermittedContainersToLink = domainContainerLinksToLink.Where(x=>!editableDomains.Contains(x.ObjectId)),
                NotPermittedContainersToUnlink = domainContainerLinksToUnlink.Where(x=>!editableDomains.Contains(x.ObjectId)),
            };
        }

        /// <summary>
        /// The filter is passed into the provider's base editable query, and only the ids are
        /// projected. An id that does not exist or is not editable is absent from the result, and
        /// callers treat absence as not permitted.
        /// </summary>
        private async Task<IEnumerable<int>> GetEditableAreaIds(IEnumerable<int> areaIds, CancellationToken ct= default)
        {
             var editableAreaIds = await (await _areaQueryProviderService.GetBaseEditableAreasQuery(area => areaIds.Contains(area.AreaId), ct))
                .Select(area => area.AreaId)
                .ToListAsync(ct);

            return editableAreaIds;
        }
        
        /// <summary>
        /// Returns the subset of the requested domain ids that the provider's editable-domains
        /// query yields, materialized as a list.
        /// </summary>
        private async Task<IEnumerable<int>> GetEditableDomainIds(IEnumerable<int> domainIds, CancellationToken ct = default)
        {
            var editableDomainIds = await (await _domainQueryProviderService.GetBaseEditableDomainsQuery(domain => domainIds.Contains(domain.DomainId), ct))
                .Select(domain => domain.DomainId)
                .ToListAsync(ct);

            return editableDomainIds;
        }

        /// <summary>
        /// Both ObjectId and ObjectTypeWithReportingAsDatabase must match, so an object of another
        /// type that shares the same numeric id is not included.
        /// </summary>
        private Task<List<AreaLinks>> GetAreaLinksToContextObject(LinkContainersCommand cmd)
        {
            return RepositoryContext.AreaLinks.Where(x => x.ObjectId == cmd.ObjectId && x.ObjectType == cmd.ObjectTypeWithReportingAsDatabase).ToListAsync();
        }
        
        /// <summary>
        /// Uses the same id-and-type match as the area variant, against DomainLinks. The result
        /// feeds both ExceptDomainLinks and InterceptDomainLinks in LinkDomains.
        /// </summary>
        private Task<List<DomainLinks>> GetDomainLinksToContextObject(LinkContainersCommand cmd)
        {
            return RepositoryContext.DomainLinks.Where(x => x.ObjectId == cmd.ObjectId && x.ObjectType == cmd.ObjectTypeWithReportingAsDatabase).ToListAsync();
        }
    }
}
