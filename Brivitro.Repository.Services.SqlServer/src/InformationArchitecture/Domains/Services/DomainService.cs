/*
 * Builds the read models for business and data domains: page and overview DTOs, descriptions,
 * feedback, linked-asset lists and counts, permission checks, and the two-branch menu tree. Domain
 * rows are loaded through the domain query service with a projection per use case, and
 * DomainDTOBuilder then adds the parts each view needs. Linked-asset methods first resolve nested
 * container IDs when nested areas are requested, then pass them to the linked-assets service.
 * Permission answers come from the current user's domain permissions in the unit of work, and the
 * custom-field hooks of the base service are supplied here for domains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Builders;
using Brivitro.Repository.Services.DownstreamObjectMetadata;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Areas.Interfaces;
using Brivitro.Repository.Services.Features.Domains.Builders;
using Brivitro.Repository.Services.Features.Domains.Interfaces;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.Builders;
using Brivitro.Repository.Services.Features.InformationArchitecture.Domains.Builders;
using Brivitro.Repository.Services.Features.InformationArchitecture.Domains.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.Domains.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.Query;
using Brivitro.Repository.Services.Features.LinkedAssets.DTO;
using Brivitro.Repository.Services.Features.LinkedAssets.Interfaces;
using Brivitro.Repository.Services.Features.LinkedAssets.Models;
using Brivitro.Repository.Services.Features.Menus.Domains.Interfaces;
using Brivitro.Repository.Services.Features.Menus.Domains.Tools;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Tools;
using Brivitro.Repository.Services.SqlServer.Features.Domains.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Interfaces.Base;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;
using static Brivitro.Persistence.Common.Enums.RoleActionType;

namespace Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.Domains.Services;

/// <summary>
/// Plugs the domain-specific visibility predicate and data projection into the inherited
/// custom-field handling, so GetAllCustomFields and related base logic work for domains.
/// </summary>
public class DomainService(RepositoryDbContext repositoryContext,
    IDomainQueryService domainQueryService,
    IRatingService feedbackWidgetDataService,
    IObjectCollectionFeedbackService feedbackService,
    ILinkedAssetsService linkedAssetsService,
    IDomainNestedContainersService domainNestedContainersService,
    IContainersTreeQueryService containersTreeQueryService,
    IDomainPermissionService domainPermissionService,
    IWorkflowStatusQueryService workflowStatusQueryService,
    IUnitOfWork unitOfWork
) : ObjectCustomFieldsService(repositoryContext), IDomainService
{
    /// <summary>
    /// Object-class key that ties feedback, rating and display-name lookups to domains; computed
    /// once per service instance.
    /// </summary>
    private readonly string objectClass = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain);

    /// <summary>
    /// DocumentationView decides how much the page shows: without it, the plain description is not
    /// joined, Rating stays an empty RatingDTO and IsViewableOnly is true.
    /// </summary>
    public async Task<DomainDTO> GetPageData(int id, DomainTypeEnum domainType,
        CancellationToken cancellationToken = default)
    {
        var data = await domainQueryService.GetDomain(domainType, id,
            DomainQueryProjections.GetPageDataProjection, cancellationToken);

        // The permission check does not take the cancellation token, unlike the other calls in
        // this method.
        var documentationView = await domainPermissionService.IsUserPermittedToSpecificActionsAsync(id, RoleAction.DocumentationView);
        var hasAnyLinkedObjectsInNestedAreas = await domainQueryService.HasAnyLinkedObjectsInNestedAreas(id, domainType, cancellationToken);

        var workflowStatuses = await workflowStatusQueryService.GetAllStatuses(cancellationToken);
        
        var builder = new DomainDTOBuilder(data)
            .BuildDefault(data.Type, hasAnyLinkedObjectsInNestedAreas)
            .JoinWorkflowStatus(workflowStatuses, documentationView);
        
        // With DocumentationView, this default is replaced by GetRatingDTO, which gives null when
        // the user lacks DocumentationEdit. Rating can therefore be an empty object, a null, or
        // real rating data.
        var domainRatingDto = new RatingDTO();
        if (documentationView)
        {
            builder = builder.JoinPlainDescription(true);
            domainRatingDto = await GetRatingDTO(data, cancellationToken);
        }

        var result = builder.GetDTO();

        result.Rating = domainRatingDto;
        result.IsViewableOnly = !documentationView;

        return result;
    }

    public async Task<DomainDTO> GetOverviewData(int id, DomainTypeEnum domainType,
        CancellationToken ct = default)
    {
        // Uses the overview projection, which may load different columns from the page projection
        // above.
        var data = await domainQueryService.GetDomain(domainType, id,
            DomainQueryProjections.GetOverviewDataProjection, ct);

        // The field definitions are loaded here and joined by the builder with the domain's own
        // values, which come through the overview projection.
        var customFields = await GetAllCustomFields(ct);
        
        return new DomainDTOBuilder(data)
            .BuildDefault(data.Type)
            .JoinFormattedDescription()
            .JoinMetadata()
            .JoinCustomFieldsWithDefinitions(customFields)
            .GetDTO();
    }

    public async Task<IEnumerable<LinkedAssetsDTO>> GetImportantAssets(int id, bool includeNestedAreas,
        CancellationToken ct = default)
    {
        // An empty sequence limits the lookup to assets linked straight to the domain. With nested
        // areas, their container IDs widen both the important-asset lookup and the counts below.
        var areaIds = includeNestedAreas
            ? await domainNestedContainersService.GetNestedContainerIds(id, ct)
            : Enumerable.Empty<int>();

        var importantObjects = await linkedAssetsService.GetImportantsForDomain(domainId: id, nestedAreaIds: areaIds, ct: ct);

        // Counts here are left unsorted (sort false) so they line up with the important-asset
        // groups, unlike GetLinkedAssetTypes which sorts them by object type.
        var objectLinkCounts =
            await linkedAssetsService.GetAssetTypesWithCountsForDomain(domainId: id, nestedAreaIds: areaIds,
                sort: false, ct: ct);
        
        // ToDictionary throws on a repeated SubType, and the indexer below throws
        // KeyNotFoundException if an important-asset group has a subtype missing from the counts.
        var typeCountsDictionary = objectLinkCounts.ToDictionary(x => x.SubType, x => x.Count);
        return importantObjects.Select(x =>
            new LinkedAssetsDTO
            {
                ObjectTypeProperties = x.Key.SetCount(typeCountsDictionary[x.Key.ObjectSubType]), Objects = x.Value
            });
    }

    public async Task<DescriptionDTO> GetDescription(int id, CancellationToken ct = default)
    {
        // A missing domain yields null here, and the null description is passed on to the
        // formatter.
        var domain = await domainQueryService.GetDomain(id, DomainQueryProjections.GetDescriptionProjection, ct);
        var description = new DescriptionDTOBuilder()
            .JoinDescriptionFormatted(domain?.Description, true)
            .Description;
        return description;
    }

    /// <summary>
    /// Feedback listing and counting both delegate to the feedback service with the domain object
    /// class, so they always agree on scope.
    /// </summary>
    public Task<IEnumerable<CommunityObjectDTO>> GetFeedback(int objectId,
        CollectionFeedbackParameters? parameters = null,
        CancellationToken ct = default)
        => feedbackService.GetObjects(objectId, objectClass, parameters, ct);

    public Task<FeedbackCountsDTO> GetFeedbackCount(int objectId,
        CollectionFeedbackParameters? parameters = null,
        CancellationToken ct = default)
        => feedbackService.GetCounts(objectId, objectClass, parameters, ct);

    public async Task<CollectionDTO<LinkedAssetDTO>> GetLinkedAssets(GetAssetsQuery query,
        CancellationToken ct = default)
    {
        var includedContainerIds = query.IncludeNestedAreas
            ? await domainNestedContainersService.GetNestedContainerIds(query.ContainerId, ct)
            : Enumerable.Empty<int>();

        // GetForDomain scopes the linked-asset query to ContainerId, and the nested IDs widen it.
        // The Sieve model carries the caller's filtering, sorting and paging.
        var serviceQuery = new GetLinkedAssetsQuery(query.ObjectType, query.SubType, includedContainerIds, query.SieveModel).GetForDomain(query.ContainerId);

        return new CollectionDTO<LinkedAssetDTO>(
            await linkedAssetsService.Get(serviceQuery, ct)
        );
    }
    
    public async Task<int> GetLinkedAssetsCount(GetAssetsQuery query, CancellationToken ct = default)
    {
        var includedContainerIds = query.IncludeNestedAreas
            ? await domainNestedContainersService.GetNestedContainerIds(query.ContainerId, ct)
            : Enumerable.Empty<int>();
            
        // Built the same way as in GetLinkedAssets, so the count matches the filters of the listed
        // items.
        var serviceQuery = new GetLinkedAssetsQuery(query.ObjectType, query.SubType, includedContainerIds, query.SieveModel).GetForDomain(query.ContainerId);
        return await linkedAssetsService.Count(serviceQuery, ct);
    }

    public async Task<IEnumerable<ObjectLinkDTO>> GetLinkedAssetTypes(DomainTypeEnum domainType, int id,
        bool includeNestedAreas,
        CancellationToken ct = default)
    {
        // Same nested-container resolution as the other linked-asset methods, keyed by the domain
        // id.
        var includedContainerIds = includeNestedAreas
            ? await domainNestedContainersService.GetNestedContainerIds(id, ct)
            : Enumerable.Empty<int>();

        // All linked assets are counted here, sorted by object type.
        return (await linkedAssetsService.GetAssetTypesWithCountsForDomain(id, includedContainerIds,
                sort: true, ct))
            .OrderByObjectType()
            .Select(x => new ObjectLinkDTO(x));
    }

    /// <summary>
    /// Returns the container links recorded for the domain, looked up by id only.
    /// </summary>
    public Task<List<ContainerLink>> GetLinks(DomainTypeEnum domainType, int id, CancellationToken ct = default)
        => linkedAssetsService.GetDomainContainerLinks(id, ct);

    public async Task<bool> HasPermission(int id, RoleAction roleAction)
    {
        // Permissions are read for the current user on this domain, and the checker's first tuple
        // element is the allow/deny answer.
        var permissions = await unitOfWork.DomainPermissionsRepository.GetDomainPermissionsByCurrentUserIdAsync(id);
        return RoleActionPermissionChecker.ValidPermissionsActionRoles(permissions, roleAction).Item1;
    }

    public async Task<string> GetDisplayName(int id, string? _)
    {
        // Projects only Title so the display name needs no full domain row.
        var data = await domainQueryService.GetDomain(id, domain => new EntityFrameworkModel.Models.Domains() { Title = domain.Title });
        // Only the title is supplied, and the other name parts are passed as null.
        var displayName = DisplayNameHelper.GetFeedbackLinkObjectDisplayName(objectClass, null, null, data.Title, null, null, true);
        return displayName;
    }

    /// <summary>
    /// Only fields whose DomainVisibility equals true count as domain fields.
    /// </summary>
    protected override Expression<Func<CustomFields, bool>> GetVisibilityPredicate()
        => customField => customField.DomainVisibility == true;

    /// <summary>
    /// The object-type argument is ignored, because this service always reads domain custom-field
    /// data.
    /// </summary>
    protected override async Task<CustomFieldsData?> GetCustomFieldsData(int id, SharedObjectTypeEnum.ObjectType _)
        => await domainQueryService.GetDomain(id, DomainQueryProjections.GetCustomFieldsDataProjection);

    public async Task<IEnumerable<DomainItemDTO>> GetDomains(DomainTypeEnum domainType,
        CancellationToken ct = default)
    {
        // Viewable domains are those the query service returns as having a nested area. Their IDs
        // are then checked for visibility.
        var viewableDomains = await domainQueryService.FilterWithAnyNestedArea(domainType, ct);
        var visibleDomainIds = await domainQueryService.GetVisibleDomainIds(viewableDomains.Select(domain => domain.DomainId), ct);
        // The flag is true for domains outside the visible set. Example: viewable domains 1, 2 and
        // 3 with visible IDs {1, 3} mark only domain 2.
        return viewableDomains.Select(
            x => DomainItemDTOBuilder.Build(x, !visibleDomainIds.Contains(x.DomainId)));
    }

    /// <summary>
    /// Rating data is loaded only for users with DocumentationEdit; anyone else gets null.
    /// </summary>
    private async Task<RatingDTO?> GetRatingDTO(EntityFrameworkModel.Models.Domains domain,
        CancellationToken ct)
        => (await HasPermission(domain.DomainId, RoleAction.DocumentationEdit)
            ? await feedbackWidgetDataService.GetForObject(objectClass, domain.DomainId, ct)
            : null);

    public async Task<RoleAction[]> GetUserRoleActions(int id)
    {
        var permissions = await unitOfWork.DomainPermissionsRepository.GetDomainPermissionsByCurrentUserIdAsync(id);
        // Turns the current user's permission rows into the list of role actions they may perform
        // on this domain.
        return permissions.GetValidActions();
    }

    public async Task<bool> CanAddNewDomain()
        => await domainQueryService.CanAddNewDomain();

    public async Task<IDictionary<string, IEnumerable<MenuNodeDTO>>> GetAll(CancellationToken ct = default)
    {
        var containers = await containersTreeQueryService.GetAllContainers(ct);
        // Returns null rather than an empty dictionary when there are no containers.
        if (containers == null) return null;
        var workflowStatuses = await workflowStatusQueryService.GetAllStatuses(ct);

        // Workflow statuses are passed in so each menu node can carry its status.
        var mappedMenuNodes = ContainerTools.Map(containers, workflowStatuses);
        var business = DomainType.TypeToString(DomainTypeEnum.Business);
        var data = DomainType.TypeToString(DomainTypeEnum.Data);
        // Splits the mapped nodes by their type string into a business branch and a data branch.
        // Nodes with a null type or any other type fall in neither branch. If mapping returns
        // null, both values are null, and the Where filters run lazily when enumerated.
        return new Dictionary<string, IEnumerable<MenuNodeDTO>>
        {
            {
                business, mappedMenuNodes?.Where(x => x.Type?.Value?.Equals(business) ?? false)
            },
            {
                data, mappedMenuNodes?.Where(x => x.Type?.Value?.Equals(data) ?? false)
            }
        };
    }
}
