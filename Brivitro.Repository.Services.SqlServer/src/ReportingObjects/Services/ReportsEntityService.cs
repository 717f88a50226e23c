/*
 * Builds report data transfer objects for a single page view, a richer overview and a batch list,
 * by combining report rows from the reports query service with data sources, custom field
 * definitions, ratings, permissions, badges, glossary entries, linked containers and parent
 * objects. The single-object methods load the report, run it through CheckIfObjectExists before
 * using its fields, then pass the gathered pieces to a ReportDTOBuilder chain. The list method
 * loads shared lookups once for the whole batch, builds one DTO per report, and then hands the
 * built list to the glossary and linked container services for joining. The feedback, parameter
 * and permission members pass their calls straight to the injected services.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Application.Features.Badges.Services;
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.Application.UseCases.GetParentObject;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.Services.Builders;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.Interfaces;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Services;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.Features.ReportingObjects.Builders;
using Brivitro.Repository.Services.Features.ReportingObjects.DTO;
using Brivitro.Repository.Services.Features.ReportingObjects.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Services;
using Brivitro.Repository.Services.SqlServer.Features.ReportingObjects.Services.Queries;
using Brivitro.Repository.Services.Tools;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using RoleAction = Brivitro.Persistence.Common.Enums.RoleActionType.RoleAction;

namespace Brivitro.Repository.Services.SqlServer.Features.ReportingObjects.Services;

public class ReportsEntityService : BaseObjectService, IReportsEntityService
{
    /// <summary>
    /// Holds the report-specific permission service under the general object permission interface.
    /// It backs both the single-id checks and the batch permission lookup.
    /// </summary>
    private readonly IObjectPermissionService permissionService;
    /// <summary>
    /// Used only by GetRatingDTO to fetch the rating widget data for a report.
    /// </summary>
    private readonly IRatingService feedbackWidgetDataService;
    private readonly IReportsQueryService reportsQueryService;
    private readonly GlossaryMappedEntriesService glossaryMappedEntriesService;
    private readonly IParametersService parametersService;
    private readonly IBadgeLinksQueryService badgeLinksQueryService;
    private readonly IUnitOfWork unitOfWork;
    private readonly IMediator mediator;

    /// <summary>
    /// The feedback and linked container services go to the base class, and later members reach
    /// them through the inherited feedbackService and linkedContainersService.
    /// </summary>
    public ReportsEntityService(
        RepositoryDbContext repositoryContext,
        IReportsQueryService reportsQueryService,
        IReportPermissionService reportPermissionService,
        IRatingService feedbackWidgetDataService,
        GlossaryMappedEntriesService glossaryMappedEntriesService,
        IObjectCollectionFeedbackService feedbackService,
        ILinkedContainersService linkedContainesService, 
        IParametersService parametersService,
        IBadgeLinksQueryService badgeLinksQueryService,
        IUnitOfWork unitOfWork,
        IMediator mediator)
        : base(repositoryContext, linkedContainesService, feedbackService)
    {
        this.reportsQueryService = reportsQueryService;
        permissionService = reportPermissionService;
        this.feedbackWidgetDataService = feedbackWidgetDataService;
        this.parametersService = parametersService;
        this.badgeLinksQueryService = badgeLinksQueryService;
        this.unitOfWork = unitOfWork;
        this.glossaryMappedEntriesService = glossaryMappedEntriesService;
        this.mediator = mediator;
    }

    /// <summary>
    /// Builds the lighter page view: base data, database, description and rating only. No custom
    /// fields, metadata or containers are loaded here.
    /// </summary>
    public async Task<ReportDTO> GetPageData(int id, ObjectType objectType, CancellationToken cancellationToken = default)
    {
        Reports? data = await reportsQueryService.GetPageData(id, objectType, cancellationToken);
        CheckIfObjectExists(data, id, objectType);
        // The data source is looked up by the report's DatabaseId. The same model feeds both
        // SetBaseData and SetDatabase.
        SimpleDataSourceModel dataSource = await GetDataSource(data.DatabaseId, cancellationToken);

        // The rating is null when the report's DocumentationView permission check fails, so the
        // builder receives null in that case.
        RatingDTO? ratingDTO = await GetRatingDTO(data, cancellationToken);
        
        ReportDTO report = new ReportDTOBuilder()
            .SetBaseData(data, dataSource)
            .SetDatabase(dataSource)
            .SetDescription(data)
            .SetRating(ratingDTO)
            .Build();
        return report;
    }

    /// <summary>
    /// Builds the overview view. It adds embed resources, description source, metadata, custom
    /// fields paired with their definitions, linked containers and the parent object. Each lookup
    /// is awaited in turn, not run in parallel.
    /// </summary>
    public async Task<ReportDTO> GetOverviewData(int id, ObjectType objectType, CancellationToken cancellationToken = default)
    {
        Reports? data = await reportsQueryService.GetOverviewData(id, objectType, cancellationToken);
        CheckIfObjectExists(data, id, objectType);
        List<CustomFields> definitions = await GetAllCustomFields(cancellationToken);
        SimpleDataSourceModel dataSource = await GetDataSource(data.DatabaseId, cancellationToken);
        var linkedContainers = await GetContainers(id, objectType, cancellationToken);
        // Resolves to null when the report has no ParentId or no ParentObjectType, so
        // SetParentObject receives null for top-level reports.
        SimpleAssetDTO? parentObject = await GetParentObject(data.ParentId, data.ParentObjectType, cancellationToken);
        
        ReportDTO report = new ReportDTOBuilder()
            .SetBaseData(data, dataSource)
            .SetEmbedResources(data)
            .SetDatabase(dataSource)
            .SetDescription(data)
            .SetDescriptionSource(data)
            .SetMetadata(data)
            .SetCustomFieldsWithDefinitions(data, definitions)
            .SetLinkedContainer(linkedContainers)
            .SetParentObject(parentObject)
            .Build();
        
        return report;
    }

    /// <summary>
    /// Builds list DTOs for reports the caller has already loaded. Custom field definitions, data
    /// sources, permissions and badges are each fetched once for the batch and then looked up per
    /// report, instead of being queried report by report.
    /// </summary>
    public async Task<CollectionDTO<ReportDTO>> GetObjectsAsync(int id, ObjectType objectType, List<Reports> reports, CancellationToken cancellationToken = default)
    {
        var definitions = await GetAllCustomFields(cancellationToken);

        var datasources = await GetDataSources(cancellationToken);

        var reportsPermissions = await GetPermissions(reports);

        // Badges come back grouped by object id and type. GetValueOrEmptyList below gives a report
        // with no badges an empty list rather than a missing entry.
        var badges = await badgeLinksQueryService.GetBadgeDefinitionsFiltered(
            reports.Select(report => new ObjectIdWithType(report.Id, report.ObjectType)),
            cancellationToken
        );
        
        var objects = reports.Select(report => new ReportDTOBuilder()
            .SetBaseData(report, datasources)
            .SetDatabase(report.DatabaseId, datasources)
            .SetCustomFields(report, definitions)
            .SetDescription(report)
            .SetDescriptionSource(report)
            .SetMetadata(report)
            .SetPermissions(report.ReportId, reportsPermissions)
            .SetBadgeDefinitions(badges.GetValueOrEmptyList(report.ReportId, report.ObjectType))
            .Build()).ToList();

        // Glossary entries and linked containers are joined after Build, on the finished DTO list,
        // using the objectType passed to this call rather than each report's own type.
        await glossaryMappedEntriesService.JoinGlossaryEntriesToObjects(objects, objectType, cancellationToken);
        
        await linkedContainersService.JoinToObjectDTO(objectType, objects, cancellationToken);
        
        // The custom field definitions are mapped and returned with the objects, so the collection
        // carries the field metadata that its values refer to.
        var fields = MapToDTO(definitions);
        return new(objects, fields);
    }

    /// <summary>
    /// Sieve's SieveModel carries the filtering, sorting and paging terms. A null model is
    /// forwarded unchanged to the parameters service.
    /// </summary>
    public async Task<CollectionDTO<ParameterDTO>> GetObjectParameters(SieveModel? sieveModel = null, CancellationToken ct = default)
    {
        return await parametersService.GetObjects(sieveModel, ct);
    }

    public async Task<int> GetObjectParameterCount(SieveModel sieveModel, CancellationToken ct)
    {
        return await parametersService.GetObjectCount(sieveModel, ct);
    }
    
    /// <summary>
    /// The feedback service takes the object type as a string, so the enum is converted with
    /// TypeToString; GetFeedbackCount converts it the same way.
    /// </summary>
    public Task<IEnumerable<CommunityObjectDTO>> GetFeedback(int objectID, ObjectType objectType, CollectionFeedbackParameters? parameters = null, CancellationToken ct = default)
    {
        return feedbackService.GetObjects(objectID, SharedObjectTypeEnum.TypeToString(objectType), parameters, ct);
    }

    public Task<FeedbackCountsDTO> GetFeedbackCount(int objectId, ObjectType objectType, CollectionFeedbackParameters? parameters = null, CancellationToken ct = default)
    {
        return feedbackService.GetCounts(objectId, SharedObjectTypeEnum.TypeToString(objectType), parameters, ct);
    }

    /// <summary>
    /// Projects only the name, title and schema, plus the owning database's schema display flags,
    /// so the helper can decide whether the schema belongs in the feedback link's display name.
    /// </summary>
    public async Task<string> GetDisplayName(int id, string objectClass)
    {
        var displayNameData = await RepositoryContext
            .Reports
            .Include(x => x.Database)
            .Where(x => x.ReportId == id)
            .Select(x => new
            {
                x.Name,
                x.Title,
                x.Schema,
                x.Database.ShowSchema,
                x.Database.ShowSchemaOverride
            })
            .FirstOrDefaultAsync();

        return DisplayNameHelper.GetFeedbackLinkObjectDisplayName(
            objectClass,
            displayNameData.Schema,
            displayNameData.Name,
            displayNameData.Title,
            displayNameData.ShowSchema,
            displayNameData.ShowSchemaOverride);
    }

    /// <summary>
    /// AnyAsync returns true as soon as one usage metrics row exists for the report id, without
    /// loading any rows.
    /// </summary>
    public Task<bool> HasAnyUsageMetrics(int id, CancellationToken ct = default)
    {
        return RepositoryContext
            .ReportsUsageMetrics
            .Where(metrics => metrics.ReportId == id)
            .AnyAsync(ct);
    }

    public async Task<bool> HasPermission(int id, RoleAction roleAction)
    {
        return await permissionService.IsUserPermittedToSpecificActionsAsync(id, roleAction);
    }

    /// <summary>
    /// Reduces the full permission object for one report to the list of actions it allows.
    /// </summary>
    public async Task<IEnumerable<RoleAction>> GetPermissions(int id)
    {
        IPermissionsFull permissions = await permissionService.GetObjectPermissionsAsync(id);
        return permissions.GetValidActions();
    }

    /// <summary>
    /// Batch overload: a single service call covers every report id, and each id is then mapped to
    /// its permitted actions through PermissionTools. Duplicate ReportId values in the list make
    /// ToDictionary throw.
    /// </summary>
    private async Task<IDictionary<int, RoleAction[]>> GetPermissions(IList<Reports> reports)
    {
        var reportIds = reports.Select(report => report.ReportId).ToList();
        var tablesPermissions = await permissionService.GetObjectsFullPermissionsAsync(reportIds);
        return reportIds.ToDictionary(id => id, id => PermissionTools.GetPermittedActions(id, tablesPermissions));
    }

    public async Task<DescriptionDTO> GetDescription(int objectId, ObjectType objectType, CancellationToken ct = default)
    {
        // The report may be null here. Its description then reaches the builder as null, with the
        // condition still set to true.
        var report = await reportsQueryService.GetDescription(objectId, objectType, ct);
        DescriptionDTO description = new DescriptionDTOBuilder()
            .JoinDescriptionFormatted(report?.Description, condition: true)
            .Description;
        return description;
    }
    
    public Task<LinkedContainersDTO> GetContainers(int id, ObjectType objectType, CancellationToken ct = default)
    {
        return linkedContainersService.Get(objectType, id, ct);
    }
    
    /// <summary>
    /// Supplies the custom field values that the base class reads. The lookup uses the id alone,
    /// and objectType is not passed on.
    /// </summary>
    protected override async Task<CustomFieldsData?> GetCustomFieldsData(int id, ObjectType objectType)
    {
        return await reportsQueryService.GetObjectById(id);
    }

    protected override System.Linq.Expressions.Expression<Func<CustomFields, bool>>? GetVisibilityPredicate()
    {
        // Limits custom field definitions to those flagged for report visibility.
        return predicate => predicate.ReportVisibility == true;
    }

    private async Task<RatingDTO?> GetRatingDTO(Reports report, CancellationToken ct)
    {
        // The permission check runs first, and the rating service is called only when
        // DocumentationView is allowed.
        return (await HasPermission(report.ReportId, RoleAction.DocumentationView))
            ? await feedbackWidgetDataService.GetForObject(report.ObjectType, report.ReportId, ct)
            : null;
    }

    private Task<SimpleDataSourceModel> GetDataSource(int dataSourceId, CancellationToken cancellationToken = default)
    {
        // Returns the projected data source model for a single id.
        return unitOfWork.DataSourcesRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<SimpleDataSourceModel>(dataSourceId, cancellationToken);
    }

    private Task<IList<SimpleDataSourceModel>> GetDataSources(CancellationToken cancellationToken = default)
    {
        // Loads every data source once, and GetObjectsAsync resolves each report's DatabaseId
        // against this list.
        return unitOfWork.DataSourcesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceModel>(cancellationToken);
    }

    private async Task<SimpleAssetDTO?> GetParentObject(int? objectId, string? objectType, CancellationToken cancellationToken = default)
    {
        // An empty type string counts as missing, just like null, so no query is sent to the
        // mediator.
        if (objectId is null || string.IsNullOrEmpty(objectType))
        {
            return null;
        }
        
        var getParentObjectQuery = new GetParentObjectQuery
        {
            ObjectId = objectId.Value,
            ObjectType = objectType
        };

        // The null-conditional returns null when the mediator response itself is null, instead of
        // reading Value from it.
        return (await mediator.Send(getParentObjectQuery, cancellationToken))?.Value;
    }
}
