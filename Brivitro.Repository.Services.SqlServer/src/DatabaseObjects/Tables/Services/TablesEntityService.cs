/*
 * Assembles read models for tables and the other object types kept in the tables table: overview,
 * page header, diagrams, descriptions, scripts, relationships, feedback and glossary entries. Most
 * methods load a raw row through ITablesQueryService or RepositoryContext, check that it exists,
 * and then gather supporting data such as data sources, custom field definitions, permissions and
 * license module flags. The result is built with the fluent TablesEntityDTOBuilder. Relationship
 * queries go to a service chosen by RelationshipsServiceFactory for the relationship type.
 * ProcessTables is the batch path: it loads everything for a list of tables in bulk and then
 * builds each DTO.
 */
using Brivitro.AccountLicense.Interfaces;
using Brivitro.Application.Features.Badges.Services;
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.Application.UseCases.GetParentObject;
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Persistence;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.Services.Builders;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Extensions;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Builders;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Services.Queries;
using static Brivitro.Repository.Services.Features.DatabaseObjects.Tables.TableFiltersEnum;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using static Brivitro.Repository.Services.Features.GlossaryEntries.GlossaryEntryFiltersEnum;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Services;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.Features.Profiling.Interfaces;
using Brivitro.Repository.Services.Features.Profiling.Tools;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.Features.Relationships.Enums;
using Brivitro.Repository.Services.Features.Relationships.Extensions;
using static Brivitro.Repository.Services.Features.Relationships.RelationshipFiltersEnum;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Services;
using Brivitro.Repository.Services.SqlServer.Features.Relationships.Factories;
using Brivitro.Repository.Services.Tools;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Extensions;

using Microsoft.EntityFrameworkCore;

using Sieve.Models;
using Sieve.Services;

using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;

using RepositoryPermissionStaticProperties = Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject.Extensions;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Extensions;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Columns.Services;
namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Tables.Services;
/// <summary>
/// Passes the repository context, the linked containers service and the feedback service to
/// BaseObjectService and keeps the other dependencies in its own fields; it holds no mutable state
/// of its own.
/// </summary>
public class TablesEntityService :
    BaseObjectService,
    ITablesEntityService
{
    /// <summary>
    /// Holds the ILinkedGlossaryEntriesService given to the constructor, typed here by its base
    /// interface.
    /// </summary>
    private readonly IBaseGlossaryEntriesService glossaryEntriesService;
    private readonly ILicenseModulesService licenseModulesService;
    private readonly IProfilingAccessibilityService profilingAccessibilityService;
    /// <summary>
    /// Holds the ITableEntityPermissionService given to the constructor; every permission lookup in
    /// this class goes through it.
    /// </summary>
    private readonly IObjectPermissionService permissionService;
    private readonly ICurrentUserService currentUserService;
    private readonly ITablesQueryService tablesQueryService;
    /// <summary>
    /// Used only for the rating widget on page data, and only when the user may view community
    /// content.
    /// </summary>
    private readonly IRatingService feedbackWidgetDataService;
    private readonly GlossaryMappedEntriesService glossaryMappedEntriesService;
    private readonly ISieveProcessor sieveProcessor;
    private readonly IUnitOfWork unitOfWork;
    private readonly IGlobalPermissionsRepository globalPermissionsRepository;
    private readonly IBadgeLinksQueryService badgeLinksQueryService;
    /// <summary>
    /// Used only to send GetParentObjectQuery when the overview resolves the parent object.
    /// </summary>
    private readonly MediatR.IMediator mediator;
    /// <summary>
    /// Several parameters are stored under different field names:
    /// tableViewStructurePermissionService becomes permissionService and
    /// linkedGlossaryEntriesService becomes glossaryEntriesService.
    /// </summary>
    public TablesEntityService(RepositoryDbContext repositoryContext,
        ICurrentUserService currentUserService,
        ITableEntityPermissionService tableViewStructurePermissionService,
        IProfilingAccessibilityService profilingAccessibilityService,
        ITablesQueryService tablesQueryService,
        IRatingService feedbackWidgetDataService,
        GlossaryMappedEntriesService glossaryMappedEntriesService,
        ILinkedGlossaryEntriesService linkedGlossaryEntriesService,
        ILinkedContainersService linkedContainersService,
        IObjectCollectionFeedbackService feedbackService,
        ILicenseModulesService licenseModulesService,
        ISieveProcessor sieveProcessor,
        IUnitOfWork unitOfWork,
        IGlobalPermissionsRepository globalPermissionsRepository,
        IBadgeLinksQueryService badgeLinksQueryService,
        MediatR.IMediator mediator)
        : base(repositoryContext,
              linkedContainersService,
              feedbackService)
    {
        this.permissionService = tableViewStructurePermissionService;
        this.profilingAccessibilityService = profilingAccessibilityService;
        this.currentUserService = currentUserService;
        this.tablesQueryService = tablesQueryService;
        this.feedbackWidgetDataService = feedbackWidgetDataService;
        this.glossaryMappedEntriesService = glossaryMappedEntriesService;
        this.glossaryEntriesService = linkedGlossaryEntriesService;
        this.licenseModulesService = licenseModulesService;
        this.sieveProcessor = sieveProcessor;
        this.unitOfWork = unitOfWork;
        this.globalPermissionsRepository = globalPermissionsRepository;
        this.badgeLinksQueryService = badgeLinksQueryService;
        this.mediator = mediator;
    }
    /// <summary>
    /// Builds the fullest single-object view. The row is fetched and checked before data.DatabaseId
    /// is read. The permitted actions are loaded once and then used for both script visibility and
    /// profiling access.
    /// </summary>
    public async Task<TablesEntityDTO> GetOverviewData(int id,
        SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken = default)
    {
        var data = await tablesQueryService.GetOverviewData(id, objectType, cancellationToken);
        // Must run before data.DatabaseId and data.ParentId are read below, so that a missing
        // object fails here with the object's id and type.
        CheckIfObjectExists(data, id, objectType);
        var definitions = await GetAllCustomFields(cancellationToken);
        var dataSource = await GetDataSource(data.DatabaseId, cancellationToken);
        var hasAIDocumentationModule = await licenseModulesService.HasAiAutoDocumentationModule(cancellationToken);
        var linkedContainer = await GetContainers(id, objectType, cancellationToken);
        var permittedActions = (await permissionService.GetObjectPermissionsAsync(id)).GetValidActions();
        // SetTableStats reads a map from id to bool, the same shape ProcessTables produces, so the
        // single object is wrapped in a one-entry map; for example, id 42 with
        // ProfilingViewDistribution allowed gives {42: true}.
        Dictionary<int, bool> profilingPermissions = new() { { id, permittedActions.Contains(RepositoryPermissionStaticProperties.RoleAction.ProfilingViewDistribution) } };
        var hasProfilingModule = await licenseModulesService.HasDataProfilingModule(cancellationToken);
        // If the user lacks ScriptsView, SetScript receives false for this flag.
        var hasScriptViewPermissions = PermissionTools.IsPermittedToAction(
            RepositoryPermissionStaticProperties.RoleAction.ScriptsView, permittedActions);
        // Resolves to null when the row has no parent id or parent type, so SetParentObject can
        // receive null.
        var parentObject = await GetParentObject(data.ParentId, data.ParentObjectType, cancellationToken);
        var tablesEntityDTOBuilder = new TablesEntityDTOBuilder()
          .SetBaseData(data, dataSource)
          .SetDatabase(dataSource)
          .SetMetadata(data)
          .SetDescription(data)
          .SetDescriptionSource(data)
          .SetDescriptionAI(data, hasAIDocumentationModule)
          .SetCustomFieldsWithDefinitions(data, definitions)
          .SetLinkedContainer(linkedContainer)
          .SetScript(data, hasScriptViewPermissions)
          .SetEmbedUrl(data)
          .SetParentObject(parentObject);
        // This path only checks the license module; it does not consult
        // profilingAccessibilityService the way GetProfilingPermissions does for lists.
        if (hasProfilingModule)
        {
            tablesEntityDTOBuilder.SetTableStats(data, profilingPermissions);
        }
        return tablesEntityDTOBuilder.Build();
    }
    /// <summary>
    /// Lighter header data: base fields, database, description and rating. The rating is null
    /// unless the user has CommunityView on the table.
    /// </summary>
    public async Task<TablesEntityDTO> GetPageData(int id,
        SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken = default)
    {
        var data = await tablesQueryService.GetPageData(id, objectType, cancellationToken);
        CheckingObjects.CheckIfExists(data);
        var dataSource = await GetDataSource(data.DatabaseId, cancellationToken);
        var rating = await GetRatingDTO(data, cancellationToken);
        return new TablesEntityDTOBuilder()
            .SetBaseData(data, dataSource)
            .SetDatabase(dataSource)
            .SetDescription(data)
            .SetRating(rating)
            .Build();
    }
    /// <summary>
    /// Root node for a diagram. It reuses the page query and adds only the columns that belong to a
    /// unique constraint of this table, not all of its columns.
    /// </summary>
    public async Task<TablesEntityDTO> GetDiagramRootData(int id,
        SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken = default)
    {
        var data = await tablesQueryService.GetPageData(id, objectType, cancellationToken);
        CheckingObjects.CheckIfExists(data);
        // The filter runs after the projection, so GetDiagramColumnsProjection must expose
        // UniqueConstraintsColumns with their UniqueConstraint.TableId for this Where to
        // translate.
        var columns = await RepositoryContext.Columns
            .Select(ColumnsServiceQueryProjections.GetDiagramColumnsProjection)
            .Where(column => column.UniqueConstraintsColumns
            .Any(ucc => ucc.UniqueConstraint.TableId == id))
            .DefaultSort()
            .ToListAsync(cancellationToken);
        var dataSource = await GetDataSource(data.DatabaseId, cancellationToken);
        return new TablesEntityDTOBuilder()
            .SetBaseData(data, dataSource)
            .SetDatabase(dataSource)
            .SetColumns(columns)
            .Build();
    }
    /// <summary>
    /// Returns the plain-text description of the object and the name, title and description of each
    /// of its columns. Columns are matched on TableId equal to the loaded row's Id.
    /// </summary>
    public async Task<ObjectDescriptionsDTO> GetObjectDescriptions(int id, SharedObjectTypeEnum.ObjectType objectType,
        CancellationToken ct = default)
    {
        var data = await tablesQueryService.GetPageData(id, objectType, ct);
        var columns = await RepositoryContext.Columns
            .Where(x => x.TableId == data.Id)
            .Select(x => new ChildColumnDTO
            {
                Name = x.Name,
                Description = x.Description,
                Id = x.ColumnId,
                Title = x.Title
            }).ToListAsync(ct);
        return new ObjectDescriptionsDTO
        {
            Columns = columns,
            Id = data.Id,
            Name = data.Name,
            Description = data.DescriptionPlain,
            Title = data.Title,
        };
    }
    /// <summary>
    /// Lists the tables for a diagram together with their columns. The columns for all returned
    /// tables are loaded in one query and grouped by table id, not fetched table by table.
    /// </summary>
    public virtual async Task<CollectionDTO<TablesEntityDTO>> GetDiagramData(int id, SharedObjectTypeEnum.ObjectType objectType,
        OffsetLimitFilterParameters<TableFilters>? parameters = null, CancellationToken cancellationToken = default)
    {
        // Object types that are not stored in the tables table are rejected with
        // NotSupportedException before any query runs.
        if (!SharedObjectTypeEnum.GetTypesStoredInTablesTable().Contains(objectType))
        {
            throw new NotSupportedException();
        }
        var data = await tablesQueryService.GetDiagramData(id, objectType, parameters, cancellationToken);
        // An empty result returns early, which skips both the column query and the data source
        // load.
        if (!data.Any())
        {
            return new CollectionDTO<TablesEntityDTO>(Enumerable.Empty<TablesEntityDTO>());
        }
        // The ids stay a deferred projection over data; EF inlines them into the Contains filter
        // of the column query.
        var tableIds = data.Select(table => table.TableId);
        // A table with no matching columns has no key in this dictionary; SetColumns receives the
        // table id together with the whole map to look the columns up.
        var columnsByTableId = await RepositoryContext.Columns
            .Select(ColumnsServiceQueryProjections.GetDiagramColumnsProjection)
            .DefaultSort()
            .Where(column => column.TableId != null && tableIds.Contains(column.TableId.Value))
            .GroupBy(column => column.TableId!.Value)
            .ToDictionaryAsync(gr => gr.Key, gr => gr.ToList(), cancellationToken);
        // The full data source list is loaded once and handed to every builder, instead of loading
        // one data source per table.
        var dataSources = await GetDataSources(cancellationToken);
        return new CollectionDTO<TablesEntityDTO>(
            data.Select(table =>
            new TablesEntityDTOBuilder()
                .SetBaseData(table, dataSources)
                .SetColumns(table.TableId, columnsByTableId)
                .Build()));
    }
    /// <summary>
    /// Lists the objects returned for the given id with base data and database set. Each table
    /// resolves its database from the data source list loaded once here.
    /// </summary>
    public virtual async Task<CollectionDTO<TablesEntityDTO>> GetObjectsWithDatabase(int id,
        CancellationToken cancellationToken = default)
    {
        var data = await tablesQueryService.GetObjectsWithDatabase(id, cancellationToken);
        var dataSources = await GetDataSources(cancellationToken);
        return new CollectionDTO<TablesEntityDTO>(
            data.Select(table =>
            new TablesEntityDTOBuilder()
                .SetBaseData(table, dataSources)
                .SetDatabase(table.DatabaseId, dataSources)
                .Build()));
    }
    /// <summary>
    /// Delegates the single-action check to the permission service for this object id.
    /// </summary>
    public async Task<bool> HasPermission(int id, RoleAction roleAction)
    {
        return await permissionService.IsUserPermittedToSpecificActionsAsync(id, roleAction);
    }
    /// <summary>
    /// Returns the actions the current user may perform on the object, filtered by GetValidActions.
    /// </summary>
    public async Task<IEnumerable<RoleAction>> GetPermission(int id)
    {
        return (await permissionService.GetObjectPermissionsAsync(id)).GetValidActions();
    }
    /// <summary>
    /// The feedback service identifies objects by type name, so the enum is converted with
    /// TypeToString before delegation.
    /// </summary>
    public Task<IEnumerable<CommunityObjectDTO>> GetFeedback(int objectId,
       SharedObjectTypeEnum.ObjectType objectType, CollectionFeedbackParameters? parameters = null,
       CancellationToken ct = default)
    {
        return feedbackService.GetObjects(objectId,
            SharedObjectTypeEnum.TypeToString(objectType), parameters, ct);
    }
    public Task<FeedbackCountsDTO> GetFeedbackCount(int objectId,
        SharedObjectTypeEnum.ObjectType objectType, CollectionFeedbackParameters? parameters = null,
        CancellationToken ct = default)
    {
        return feedbackService.GetCounts(objectId,
            SharedObjectTypeEnum.TypeToString(objectType), parameters, ct);
    }
    /// <summary>
    /// Rejects negative ids before delegating (zero passes) and passes the object type as its
    /// string name.
    /// </summary>
    public async Task<CollectionDTO<GlossaryEntryDTO>> GetGlossaryEntries(int tableViewId,
        SharedObjectTypeEnum.ObjectType objectType,
        OffsetLimitFilterParameters<GlossaryEntryFilters> parameters,
        CancellationToken ct = default)
    {
        CheckingParameters.CheckIfNonNegativeId(tableViewId);
        return await glossaryEntriesService.GetObjectsAsync(tableViewId, parameters,
           SharedObjectTypeEnum.TypeToString(objectType), ct);
    }
    /// <summary>
    /// Override used by the base class to read custom field values. It reuses the overview query
    /// and returns that row as the CustomFieldsData. No cancellation token is available in this
    /// signature, so default is passed.
    /// </summary>
    protected async override Task<CustomFieldsData?> GetCustomFieldsData(int id,
        SharedObjectTypeEnum.ObjectType objectType)
    {
        CheckingParameters.CheckIfNonNegativeId(id);
        var table = await tablesQueryService.GetOverviewData(id, objectType, default);
        CheckIfObjectExists(table, id, objectType);
        return table;
    }
    /// <summary>
    /// Gets area-diagram relations for the parent ids and then loads the column pairs of all of
    /// those relations in one call. It maps them to RelationshipDTOs with no custom fields, and the
    /// join argument selects which related data the mapping includes.
    /// </summary>
    public async Task<CollectionDTO<RelationshipDTO>> GetRelationships(RelationshipTypeEnum type, int[] parentId,
        RelationshipsJoinsEnum.RelationshipsJoins[]? join = null, OffsetLimitFilterParameters
        <RelationshipFilters>? parameters = null,
        CancellationToken ct = default)
    {
        var service = RelationshipsServiceFactory.GetService(type,
            RepositoryContext, currentUserService, sieveProcessor, globalPermissionsRepository);
        var tablesRelations = await service.GetTablesRelationsForAreaDiagram(parameters, ct, parentId);
        // Materialised so the relation ids are passed to GetColumnPairs as a concrete list.
        var ids = tablesRelations.Select(x => x.TableRelationId).ToList();
        var tablesRelationsColumns = await service.GetColumnPairs(ids, ct);
        var relationships = tablesRelations
            .SelectDatabaseRelationshipDTO(tablesRelationsColumns, Array.Empty<CustomFields>(),
                join: join);
        // The collection is built with an empty definition list because no custom fields are
        // attached to these relationships.
        return new CollectionDTOBuilder<RelationshipDTO>().Build(relationships
             , Array.Empty<Persistence.Features.CustomFields.Models.CustomFieldDefinitionDTO>());
    }
    /// <summary>
    /// Delegates to the relationship service for the given type; only the service choice happens
    /// here.
    /// </summary>
    public async Task<CollectionDTO<RelationshipDTO>> GetRelationshipDiagramData(RelationshipTypeEnum type,
        int[] parentId, SharedObjectTypeEnum.ObjectType objectType, OffsetLimitFilterParameters
        <RelationshipFilters>? parameters = null, CancellationToken ct = default)
    {
        var service = RelationshipsServiceFactory.GetService(type,
            RepositoryContext, currentUserService, sieveProcessor, globalPermissionsRepository);
        return await service.GetRelationshipDiagramData(objectType, parentId, parameters, ct);
    }
    /// <summary>
    /// Same delegation as the diagram method, but the relationship service pages and sorts the list
    /// with the SieveModel.
    /// </summary>
    public async Task<CollectionDTO<RelationshipDTO>> GetRelationshipList(RelationshipTypeEnum type,
        int[] parentIds, SharedObjectTypeEnum.ObjectType objectType,
        SieveModel sieveModel, CancellationToken ct = default)
    {
        var service = RelationshipsServiceFactory.GetService(type,
            RepositoryContext, currentUserService, sieveProcessor, globalPermissionsRepository);
        return await service.GetList(objectType, parentIds, sieveModel, ct);
    }
    /// <summary>
    /// Builds a feedback-link display name from the table's schema, name and title plus its
    /// database's schema display flags. Returns null when no table has the id; the objectClass is
    /// passed through and not checked against the row's type.
    /// </summary>
    public async Task<string?> GetDisplayName(int id, string objectClass)
    {
        var data = await RepositoryContext.Tables
            .Include(x => x.Database)
            .Where(x => x.TableId == id)
            .Select(x => new
            {
                x.Name,
                x.Title,
                x.Schema,
                x.Database.ShowSchema,
                x.Database.ShowSchemaOverride
            }).FirstOrDefaultAsync();

        return data is not null
            ? DisplayNameHelper.GetFeedbackLinkObjectDisplayName(objectClass, data.Schema, data.Name, data.Title,
                data.ShowSchema, data.ShowSchemaOverride)
            : null;
    }
    /// <summary>
    /// Returns the stored definition text of the object as a script. Rows are filtered by id and by
    /// object type, so a row with the right id but another type counts as not found.
    /// </summary>
    public async Task<ScriptDTO> GetScript(int id, SharedObjectTypeEnum.ObjectType objectType,
        CancellationToken ct = default)
    {
        CheckingParameters.CheckIfNonNegativeId(id);
        var table = await RepositoryContext.Tables
            .Where(x => x.TableId == id)
            .ObjectTypeFilter(objectType)
            .Select(x => new ScriptDTO(x.Definition))
            .FirstOrDefaultAsync(cancellationToken: ct);
        // Throws for a missing object before the nullable projection is returned.
        CheckIfObjectExists(table, id, objectType);

        return table;
    }
    /// <summary>
    /// Thin wrapper over the linked containers service, also used by GetOverviewData.
    /// </summary>
    public Task<LinkedContainersDTO> GetContainers(int id, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default) =>
        linkedContainersService.Get(objectType, id, ct);
    /// <summary>
    /// Limits the custom field definitions used by this service to those with TableVisibility set
    /// to true; false and null are excluded.
    /// </summary>
    protected override Expression<Func<CustomFields, bool>> GetVisibilityPredicate()
    {
        return predicate => predicate.TableVisibility == true;
    }
    /// <summary>
    /// Returns the formatted description; a missing result passes a null description to the builder
    /// instead of throwing.
    /// </summary>
    public async Task<DescriptionDTO> GetDescription(int objectId, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default)
    {
        var data = await tablesQueryService.GetDescription(objectId, objectType, ct);
        var description = new DescriptionDTOBuilder()
            .JoinDescriptionFormatted(data?.Description, true).Description;

        return description;
    }
    /// <summary>
    /// Batch builder for a list of already loaded table rows. Definitions, data sources,
    /// permissions, profiling flags and badges are all fetched for the whole list first, so each
    /// DTO is built without further queries. Glossary entries and linked containers are then joined
    /// onto the built DTOs.
    /// </summary>
    public async Task<CollectionDTO<TablesEntityDTO>> ProcessTables(SharedObjectTypeEnum.ObjectType objectType, IList<Brivitro.Repository.EntityFrameworkModel.Models.Tables> tables, CancellationToken cancellationToken = default)
    {
        var definitions = await GetAllCustomFields(cancellationToken);
        var datasources = await GetDataSources(cancellationToken);
        // Materialised once because the same ids feed the permission and profiling lookups;
        // duplicate ids would make the dictionaries built from them throw.
        var tableIds = tables.Select(table => table.TableId).ToList();

        var tablesPermissions = await GetPermissions(tableIds);

        var profilingPermissions = await GetProfilingPermissions(tableIds, tablesPermissions, cancellationToken);

        // Badges are keyed by id together with object type; GetValueOrEmptyList gives an empty
        // list to a table that has no badges.
        var badges = await badgeLinksQueryService.GetBadgeDefinitionsFiltered(tables.Select(table => new ObjectIdWithType(table.TableId, table.ObjectType)), cancellationToken);

        var objects = tables.Select(table => new TablesEntityDTOBuilder()
            .SetBaseData(table, datasources)
            .SetDatabase(table.DatabaseId, datasources)
            .SetCustomFields(table, definitions)
            .SetDescription(table)
            .SetDescriptionSource(table)
            .SetMetadata(table)
            .SetTableStats(table, profilingPermissions)
            .SetPermissions(table.TableId, tablesPermissions)
            .SetBadgeDefinitions(badges.GetValueOrEmptyList(table.TableId, table.ObjectType))
            .Build())
            .ToList();

        // Runs after ToList so that the glossary entries and then the linked containers attach to
        // the same materialised DTO instances that are returned.
        await glossaryMappedEntriesService.JoinGlossaryEntriesToObjects(objects, objectType, cancellationToken);

        await linkedContainersService.JoinToObjectDTO(objectType, objects, cancellationToken);

        // The custom field definitions go back with the collection so that callers can interpret
        // the values set on each DTO.
        var customFieldDefinitionDtos = MapToDTO(definitions);

        return new CollectionDTO<TablesEntityDTO>(objects, customFieldDefinitionDtos);
    }
    /// <summary>
    /// Checks CommunityView first and fetches the rating only when it is allowed; otherwise it
    /// returns null without querying feedback.
    /// </summary>
    private async Task<RatingDTO?> GetRatingDTO(Brivitro.Repository.EntityFrameworkModel.Models.Tables table, CancellationToken ct)
    {
        return (await HasPermission(table.TableId, RepositoryPermissionStaticProperties.RoleAction.CommunityView))
            ? await feedbackWidgetDataService.GetForObject(table.ObjectType, table.TableId, ct)
            : null;
    }
    /// <summary>
    /// Projects a single data source by id into SimpleDataSourceModel through the unit of work's
    /// data source repository.
    /// </summary>
    private Task<SimpleDataSourceModel> GetDataSource(int dataSourceId, CancellationToken cancellationToken = default)
    {
        return unitOfWork.DataSourcesRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<SimpleDataSourceModel>(dataSourceId, cancellationToken);
    }
    /// <summary>
    /// Projects the whole data source list, which the list methods hand to each builder.
    /// </summary>
    private Task<IList<SimpleDataSourceModel>> GetDataSources(CancellationToken cancellationToken = default)
    {
        return unitOfWork.DataSourcesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceModel>(cancellationToken);
    }
    /// <summary>
    /// Starts every id at false, and the values stay false when the license lacks profiling or
    /// profiling is disabled. Otherwise each id that has an entry in tablePermissions is evaluated
    /// with ProfilingTools.HasAccessToAction. For ids 5 and 7 where only 5 has permissions, 7 stays
    /// false.
    /// </summary>
    private async Task<IDictionary<int, bool>> GetProfilingPermissions(IEnumerable<int> tableIds,
        IDictionary<int, RoleAction[]> tablePermissions, CancellationToken cancellationToken = default)
    {
        // ToDictionary throws ArgumentException if tableIds contains the same id twice.
        var res = tableIds.ToDictionary(id => id, id => false);
        if (!await licenseModulesService.HasDataProfilingModule(cancellationToken))
        {
            return res;
        }

        var profilingIsEnabled = await profilingAccessibilityService.IsEnabled(cancellationToken);
        if (!profilingIsEnabled)
        {
            return res;
        }
        foreach (var key in res.Keys)
        {
            if (tablePermissions.TryGetValue(key, out var val))
            {
                res[key] = ProfilingTools.HasAccessToAction(RepositoryPermissionStaticProperties.RoleAction.ProfilingViewDistribution, val, profilingIsEnabled);
            }
        }
        return res;
    }
    /// <summary>
    /// Loads full permissions for all ids in one call, then reduces them to permitted actions per
    /// id with PermissionTools. Duplicate ids make ToDictionary throw.
    /// </summary>
    private async Task<IDictionary<int, RoleAction[]>> GetPermissions(IEnumerable<int> tableIds)
    {
        var tablesPermissions = await permissionService.GetObjectsFullPermissionsAsync(tableIds);
        return tableIds.ToDictionary(id => id, id => PermissionTools.GetPermittedActions(id, tablesPermissions));
    }
    /// <summary>
    /// Returns null without sending a query when the parent id is absent or the type is null or
    /// empty. Otherwise it resolves the parent through MediatR.
    /// </summary>
    private async Task<SimpleAssetDTO?> GetParentObject(int? objectId, string objectType, CancellationToken cancellationToken = default)
    {
        if (!objectId.HasValue
            || string.IsNullOrEmpty(objectType))
        {
            return null;
        }
        GetParentObjectQuery query = new GetParentObjectQuery
        {
            ObjectId = objectId.Value,
            ObjectType = objectType
        };
        var result = await mediator.Send(query, cancellationToken);
        // A null result or a null Value both yield null.
        return result?.Value ?? null;
    }
}
