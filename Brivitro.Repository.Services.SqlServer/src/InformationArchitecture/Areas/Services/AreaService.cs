/*
 * Serves read-side data for one area: page and overview DTOs, linked and important assets,
 * feedback, diagram tables, relationships, the ERD and permission checks. Most methods load area
 * data through the area query service and shape it with builders, or hand the work to the
 * linked-asset, feedback or table services. Methods with a nested-areas flag first resolve the
 * nested container ids, or use an empty set, and pass them with the area id. On the page DTO, the
 * visibility result decides how the description, workflow status and rating are filled. Custom
 * field handling comes from the base class, which this class feeds through two overrides.
 */
using System.Linq.Expressions;
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.CommonModels.Models.DataSources;
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Areas.Builders;
using Brivitro.Repository.Services.Features.Areas.Interfaces;
using Brivitro.Repository.Services.Features.Areas.Models.DTO;
using Brivitro.Repository.Services.Features.Areas.Models.Query;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Builders;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Interfaces;
using Brivitro.Repository.Services.Features.ERD.DTO;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.Areas.Extensions;
using Brivitro.Repository.Services.Features.InformationArchitecture.Areas.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.Query;
using Brivitro.Repository.Services.Features.LinkedAssets.Builders;
using Brivitro.Repository.Services.Features.LinkedAssets.DTO;
using Brivitro.Repository.Services.Features.LinkedAssets.Interfaces;
using Brivitro.Repository.Services.Features.LinkedAssets.Models;
using Brivitro.Repository.Services.Features.Relationships;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.Features.Relationships.Enums;
using Brivitro.Repository.Services.SqlServer.Features.Areas.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Tools;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.Areas.Services;

public class AreaService : ObjectCustomFieldsService, IAreaService
{
    private readonly IAreaQueryService areaQueryService;
    private readonly IRatingService feedbackWidgetDataService;
    private readonly IObjectCollectionFeedbackService feedbackService;
    private readonly ILinkedAssetsService linkedAssetsService;
    private readonly IAreaNestedContainersService areaNestedContainersService;
    private readonly ITablesEntityService tablesEntityService;
    private readonly IAssetVisibilityCalculator assetVisibilityCalculator;
    private readonly IWorkflowStatusQueryService workflowStatusQueryService;
    private readonly IUnitOfWork unitOfWork;
    /// <summary>
    /// The Area object type as a string, used as the object class key for feedback, rating and
    /// display-name calls so they all address area records the same way.
    /// </summary>
    private readonly string objectClass = TypeToString(ObjectType.Area);

    public AreaService(
        RepositoryDbContext repositoryContext,
        IAreaQueryService areaQueryService,
        IRatingService feedbackWidgetDataService,
        IObjectCollectionFeedbackService feedbackService,
        ILinkedAssetsService linkedAssetsService,
        IAreaNestedContainersService areaNestedContainersService,
        ITablesEntityService tablesEntityService,
        IAssetVisibilityCalculator assetVisibilityCalculator,
        IWorkflowStatusQueryService workflowStatusQueryService,
        IUnitOfWork unitOfWork)
        : base(repositoryContext)
    {
        this.areaQueryService = areaQueryService;
        this.feedbackWidgetDataService = feedbackWidgetDataService;
        this.feedbackService = feedbackService;
        this.linkedAssetsService = linkedAssetsService;
        this.areaNestedContainersService = areaNestedContainersService;
        this.tablesEntityService = tablesEntityService;
        this.assetVisibilityCalculator = assetVisibilityCalculator;
        this.workflowStatusQueryService = workflowStatusQueryService;
        this.unitOfWork = unitOfWork;
    }

    /// <summary>
    /// Steps run in a fixed order: the area must be loaded first, because its workflow status id
    /// feeds the visibility check, and that visibility flag then drives the description, workflow
    /// status and rating parts of the DTO.
    /// </summary>
    public async Task<AreaDTO> GetPageData(int areaId, DomainTypeEnum domainType, CancellationToken cancellationToken = default)
    {
        var area = await areaQueryService.GetArea(domainType, areaId, AreaQueryServiceProjection.GetPageDataProjection, cancellationToken);
        var hasAnyLinkedObjectsInNestedAreas = await areaQueryService.HasAnyLinkedObjectsInNestedAreas(areaId, domainType, cancellationToken);
        // The visibility check is keyed on the area's current workflow status, so the same area
        // can be fully visible in one status and viewable only in another.
        var isAreaFullVisible = await assetVisibilityCalculator.CheckVisibility(ObjectType.Area, areaId, area.WorkflowStatus.WorkflowStatusId);

        var workflowStatusesAtDomainLevel = await workflowStatusQueryService.GetAllStatuses(cancellationToken);

        var builder = new AreaDTOBuilder(area)
            .JoinDomain()
            .JoinParents()
            .JoinPlainDescription(isAreaFullVisible)
            .BuildDefault(area.Domain.Type, hasAnyLinkedObjectsInNestedAreas)
            .JoinWorkflowStatus(workflowStatusesAtDomainLevel, isAreaFullVisible);

        // Rating starts as an empty DTO, so a viewable-only area returns a non-null Rating; when
        // the area is fully visible it is replaced by GetRatingDTO's result, which is null if the
        // user lacks CommunityEdit.
        RatingDTO rating = new();
        if (isAreaFullVisible)
        {
            rating = await GetRatingDTO(area, cancellationToken);
        }

        AreaDTO dto = builder.GetDTO();
        dto.Rating = rating;
        // This is the inverse of the same flag passed to the description and workflow-status
        // builder steps, so callers can tell which mode produced the DTO.
        dto.IsViewableOnly = !isAreaFullVisible;

        return dto;
    }

    /// <summary>
    /// Unlike GetPageData, there is no visibility check here; it adds the formatted description,
    /// metadata and custom fields joined with their definitions, which are loaded through the base
    /// class.
    /// </summary>
    public async Task<AreaDTO> GetOverviewData(int areaId, DomainTypeEnum domainType, CancellationToken ct = default)
    {
        var area = await areaQueryService.GetArea(domainType, areaId, AreaQueryServiceProjection.GetOverviewDataProjection, ct);
        var customFields = await GetAllCustomFields(ct);

        var result = new AreaDTOBuilder(area)
            .JoinDomain()
            .BuildDefault(area.Domain.Type)
            .JoinFormattedDescription()
            .JoinMetadata()
            .JoinCustomFieldsWithDefinitions(customFields)
            .GetDTO();

        return result;
    }

    public async Task<IEnumerable<LinkedAssetsDTO>> GetImportantAssets(int id, bool includeNestedAreas, CancellationToken ct = default)
    {
        // With includeNestedAreas false, an empty list is passed, so the linked-asset queries
        // cover only the area itself; the area id is always passed separately.
        IEnumerable<int> areaIds = includeNestedAreas
            ? await areaNestedContainersService.GetNestedContainerIds(id, ct)
            : [];

        Dictionary<ObjectLinkDTO, IEnumerable<LinkedAssetDTO>> importantObjects = await linkedAssetsService.GetImportantsForArea(id, areaIds, ct);
        List<LinkQueryModel> linkedAssetTypes = await linkedAssetsService.GetAssetTypesWithCountsForArea(id, areaIds, false, ct);
        // Counts are keyed by subtype, so the counts query must not return the same subtype twice,
        // and every important group's subtype must be present, or the indexer lookup below throws.
        Dictionary<string, int> typeCountsDictionary = linkedAssetTypes.ToDictionary(x => x.SubType, x => x.Count);

        // Each important group becomes one LinkedAssetsDTO whose type properties carry the count
        // for its subtype; for example, counts of {View: 12} give the View group a count of 12
        // next to its own asset list. The projection is lazy and runs when the caller enumerates
        // it.
        return importantObjects.Select(x => new LinkedAssetsDTO
        {
            ObjectTypeProperties = x.Key.SetCount(typeCountsDictionary[x.Key.ObjectSubType]),
            Objects = x.Value
        });
    }

    /// <summary>
    /// Uses the GetArea overload without a domain type and only the description projection, then
    /// formats the result with the description helper.
    /// </summary>
    public async Task<DescriptionDTO> GetDescription(int areaId, CancellationToken ct = default)
        => DescriptionHelper.GetDescription(await areaQueryService.GetArea(areaId, AreaQueryServiceProjection.GetDescriptionProjection, ct));

    /// <summary>
    /// The area's object class is the key; a null parameters value is passed through unchanged.
    /// </summary>
    public Task<IEnumerable<CommunityObjectDTO>> GetFeedback(int areaId, CollectionFeedbackParameters parameters = null,
        CancellationToken ct = default)
        => feedbackService.GetObjects(areaId, objectClass, parameters, ct);

    /// <summary>
    /// Uses the same key and parameter handling as GetFeedback, so counts line up with the listed
    /// feedback.
    /// </summary>
    public Task<FeedbackCountsDTO> GetFeedbackCount(int areaId, CollectionFeedbackParameters parameters = null,
        CancellationToken ct = default)
        => feedbackService.GetCounts(areaId, objectClass, parameters, ct);

    /// <summary>
    /// The query carries object type, subtype, nested area ids and the sieve model, and GetForAreas
    /// scopes it to the requested container.
    /// </summary>
    public async Task<CollectionDTO<LinkedAssetDTO>> GetLinkedAssets(GetAssetsQuery query, CancellationToken ct = default)
    {
        IEnumerable<int> areaIds = query.IncludeNestedAreas
            ? await areaNestedContainersService.GetNestedContainerIds(query.ContainerId, ct)
            : [];

        var model = new GetLinkedAssetsQuery(query.ObjectType, query.SubType, areaIds, query.SieveModel)
            .GetForAreas(query.ContainerId);
        var data = await linkedAssetsService.Get(model, ct);

        return new CollectionDTO<LinkedAssetDTO>(data);
    }

    /// <summary>
    /// Builds the query exactly as GetLinkedAssets does, so the count reflects the same scope and
    /// filters as the listed page.
    /// </summary>
    public async Task<int> GetLinkedAssetsCount(GetAssetsQuery query, CancellationToken ct)
    {
        IEnumerable<int> areaIds = query.IncludeNestedAreas
            ? await areaNestedContainersService.GetNestedContainerIds(query.ContainerId, ct)
            : [];

        var model = new GetLinkedAssetsQuery(query.ObjectType, query.SubType, areaIds, query.SieveModel)
            .GetForAreas(query.ContainerId);

        return await linkedAssetsService.Count(model, ct);
    }

    public async Task<IEnumerable<ObjectLinkDTO>> GetLinkedAssetTypes(DomainTypeEnum domainType, int areaId, bool includeNestedAreas, CancellationToken ct = default)
    {
        IEnumerable<int> areaIds = includeNestedAreas
            ? await areaNestedContainersService.GetNestedContainerIds(areaId, ct)
            : [];

        // Passes true here, whereas GetImportantAssets passes false to the same counts call.
        var result = await linkedAssetsService.GetAssetTypesWithCountsForArea(areaId, areaIds, true, ct);

        // Results are sorted by object type before being mapped to link DTOs.
        return result
            .OrderByObjectType()
            .Select(x => new ObjectLinkDTO(x));
    }

    /// <summary>
    /// Container links come only from the area id; domainType is not used.
    /// </summary>
    public Task<List<ContainerLink>> GetLinks(DomainTypeEnum domainType, int id, CancellationToken ct = default)
        => linkedAssetsService.GetAreaContainerLinks(id, ct);

    /// <summary>
    /// Data sources are loaded once, without permission filtering, and the same list is shared by
    /// every table builder to resolve each table's base data and database.
    /// </summary>
    public async Task<CollectionDTO<TablesEntityDTO>> GetDiagramData(int id, ObjectType objectType, CancellationToken cancellationToken = default)
    {
        var data = await areaQueryService.GetAreaDiagram(id, objectType, cancellationToken);

        var dataSources = await unitOfWork.DataSourcesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceModel>(cancellationToken);

        return new CollectionDTO<TablesEntityDTO>(data.Select(table => new TablesEntityDTOBuilder()
             .SetBaseData(table, dataSources)
             .SetDatabase(table.DatabaseId, dataSources)
             .SetColumns(table.Columns)
             .Build()));
    }

    public async Task<CollectionDTO<RelationshipDTO>> GetRelationships(RelationshipTypeEnum type, int areaId,
        JoinDefinitions.RelationshipsJoinsEnum.RelationshipsJoins[] join = null,
        Brivitro.Repository.Services.Parameters.OffsetLimitFilterParameters<RelationshipFiltersEnum.RelationshipFilters> parameters = null,
        CancellationToken ct = default)
    {
        // Relationships are found through the tables linked to the area rather than the area
        // itself.
        var linkedTableIds = await areaQueryService.GetLinkedTables(areaId, ct);
        if (!linkedTableIds.Any())
        {
            // With no linked tables, the result is null rather than an empty collection, so
            // callers must handle null.
            return null;
        }

        return await tablesEntityService.GetRelationships(type, linkedTableIds.ToArray(),
            join, parameters, ct);
    }

    /// <summary>
    /// Loads the area's ERD data and maps it to the ERD DTO.
    /// </summary>
    public async Task<AreaErdDTO> GetErd(int id, CancellationToken ct = default)
        => (await areaQueryService.GetAreaERDData(id, ct)).SelectErdDTO();

    /// <summary>
    /// This overload checks a role action rather than a workflow status, which is the form
    /// GetRatingDTO relies on for CommunityEdit.
    /// </summary>
    public Task<bool> HasPermission(int id, RoleActionType.RoleAction roleAction)
        => assetVisibilityCalculator.CheckVisibility(ObjectType.Area, id, roleAction);

    /// <summary>
    /// Only the title is projected; the display name is built from the area object class and that
    /// title, with the two middle arguments null.
    /// </summary>
    public async Task<string> GetDisplayName(int id, string subtype)
        => DisplayNameHelper.GetFeedbackLinkObjectDisplayName(objectClass, null, null,
            (await areaQueryService.GetArea(id, x => new EntityFrameworkModel.Models.Areas
            {
                Title = x.Title
            })).Title);

    /// <summary>
    /// Called by the base class to obtain the area's custom field values through a dedicated
    /// projection; objectType is ignored since this service only handles areas.
    /// </summary>
    protected override async Task<CustomFieldsData> GetCustomFieldsData(int id, ObjectType objectType)
        => await areaQueryService.GetArea(id, AreaQueryServiceProjection.GetCustomFieldsDataProjection);

    /// <summary>
    /// Limits the base class's custom field definitions to those flagged as visible on areas.
    /// </summary>
    protected override Expression<Func<EntityFrameworkModel.Models.CustomFields, bool>> GetVisibilityPredicate()
        => customField => customField.AreaVisibility == true;

    /// <summary>
    /// The rating is fetched only when the user holds CommunityEdit on the area; otherwise null is
    /// returned.
    /// </summary>
    private async Task<RatingDTO> GetRatingDTO(EntityFrameworkModel.Models.Areas area, CancellationToken ct)
        => await HasPermission(area.AreaId, RoleActionType.RoleAction.CommunityEdit)
            ? await feedbackWidgetDataService.GetForObject(objectClass, area.AreaId, ct)
            : null;

    /// <summary>
    /// Reads the current user's permissions on this area and reduces them to the valid role
    /// actions.
    /// </summary>
    public async Task<RoleActionType.RoleAction[]> GetUserRoleActions(int id)
    {
        var permission = await unitOfWork.AreaPermissionsRepository.GetAreaPermissionsByCurrentUserIdAsync(id);

        return permission.GetValidActions();
    }
}
