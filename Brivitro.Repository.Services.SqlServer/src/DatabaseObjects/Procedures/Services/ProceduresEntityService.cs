/*
 * Serves read operations for procedure-style objects stored in RepositoryContext.Procedures,
 * narrowed by object type, and shapes them into DTOs for the overview, page, list, script,
 * description, feedback, parameter and glossary views. Single-object reads project a row, check
 * that it exists, then gather the data source, containers, permissions and parent object one await
 * at a time before handing everything to ProcedureEntityDTOBuilder. The batch path loads custom
 * field definitions, data sources, permissions and badges once for the whole list, builds every
 * DTO from those in-memory results, and then joins glossary entries and linked containers onto the
 * built list. Permission, feedback, parameter and glossary queries are delegated to injected
 * services.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Application.Features.Badges.Services;
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.Application.UseCases.GetParentObject;
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Helpers;
using Brivitro.Persistence;
using Brivitro.Persistence.Common;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.Services.Builders;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Comments.DTO;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject.Extensions;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.Builders;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.Interfaces;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using static Brivitro.Repository.Services.Features.GlossaryEntries.GlossaryEntryFiltersEnum;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Services;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Services;
using Brivitro.Repository.Services.Tools;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Enums = Brivitro.Shared.Enums;
using ParameterDTO = Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.DTO.ParameterDTO;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Procedures.Services;
using Enums = Brivitro.Shared.Enums;

/// <summary>
/// Reads stay on the shared RepositoryContext and are awaited in sequence, since an EF Core context
/// does not allow concurrent operations on one instance.
/// </summary>
public class ProceduresEntityService : BaseObjectService, IProceduresEntityService
{
    /// <summary>
    /// Holds the service passed in as linkedGlossaryEntriesService; GetGlossaryEntries reads
    /// through it.
    /// </summary>
    private readonly IBaseGlossaryEntriesService glossaryEntriesService;
    /// <summary>
    /// Holds the procedure-specific permission service under the general interface, so every
    /// permission check in this class goes through it.
    /// </summary>
    private readonly IObjectPermissionService permissionService;
    private readonly IRatingService feedbackWidgetDataService;
    private readonly GlossaryMappedEntriesService glossaryMappedEntriesService;
    private readonly IParametersService parametersService;
    private readonly IBadgeLinksQueryService badgeLinksQueryService;
    private readonly IUnitOfWork unitOfWork;
    private readonly IMediator mediator;

    /// <summary>
    /// linkedContainersService and feedbackService are handed to the base class, and the methods
    /// below use them from there rather than from fields of this class.
    /// </summary>
    public ProceduresEntityService(RepositoryDbContext repositoryContext, IProcedureEntityPermissionService procedureFunctionPermissionService,
        IRatingService feedbackWidgetDataService, GlossaryMappedEntriesService glossaryMappedEntriesService,
        ILinkedGlossaryEntriesService linkedGlossaryEntriesService, ILinkedContainersService linkedContainersService, IObjectCollectionFeedbackService feedbackService,
        IParametersService parametersService, IBadgeLinksQueryService badgeLinksQueryService, IUnitOfWork unitOfWork, IMediator mediator) : base(repositoryContext, linkedContainersService, feedbackService)
    {
        permissionService = procedureFunctionPermissionService;
        this.feedbackWidgetDataService = feedbackWidgetDataService;
        glossaryEntriesService = linkedGlossaryEntriesService;
        this.glossaryMappedEntriesService = glossaryMappedEntriesService;
        this.parametersService = parametersService;
        this.badgeLinksQueryService = badgeLinksQueryService;
        this.unitOfWork = unitOfWork;
        this.mediator = mediator;
    }

    /// <summary>
    /// Builds the full overview: projects the row with ProcedureProjections.GetObject, then fetches
    /// definitions, data source, containers, script permission and parent. CheckIfObjectExists must
    /// run before data.DatabaseId and data.ParentId are read, because FirstOrDefaultAsync yields
    /// null when no row matches both the id and the type.
    /// </summary>
    public async Task<ProcedureEntityDTO> GetOverviewData(int id, Enums.SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken = default)
    {
        var data = await RepositoryContext.Procedures
            .Select(ProcedureProjections.GetObject)
            .ObjectTypeFilter(objectType)
            .FirstOrDefaultAsync(x => x.ProcedureId == id, cancellationToken);

        CheckIfObjectExists(data, id, objectType);

        var definitions = await GetAllCustomFields(cancellationToken);
        var dataSource = await GetDataSource(data.DatabaseId, cancellationToken);
        var linkedContainer = await GetContainers(id, objectType, cancellationToken);
        // The builder gets this flag alongside the row, so whether the script appears in the DTO
        // depends on the ScriptsView permission for this id.
        bool hasScriptViewPermissions = await permissionService.IsUserPermittedToSpecificActionsAsync(id, RoleActionType.RoleAction.ScriptsView);
        // GetParentObject returns null when the row has no parent id or type, and the builder
        // receives that null as is.
        var parentObject = await GetParentObject(data.ParentId, data.ParentObjectType, cancellationToken);

        return new ProcedureEntityDTOBuilder()
            .SetBaseData(data, dataSource)
            .SetDatabase(dataSource)
            .SetMetadata(data)
            .SetDescription(data)
            .SetDescriptionSource(data)
            .SetCustomFieldsWithDefinitions(data, definitions)
            .SetLinkedContainer(linkedContainer)
            .SetScript(data, hasScriptViewPermissions)
            .SetParentObject(parentObject)
            .Build();
    }

    /// <summary>
    /// Lighter variant for the page header: only base data, database, description and rating, with
    /// no custom fields, containers or script.
    /// </summary>
    public async Task<ProcedureEntityDTO> GetPageData(int id, Enums.SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken = default)
    {
        var data = await RepositoryContext.Procedures
            .Select(ProcedureProjections.GetPageData)
            .ObjectTypeFilter(objectType)
            .FirstOrDefaultAsync(x => x.ProcedureId == id, cancellationToken);

        CheckIfObjectExists(data, id, objectType);

        var dataSource = await GetDataSource(data.DatabaseId, cancellationToken);
        // Null when the caller lacks CommunityView on this procedure.
        var ratingDto = await GetRatingDTO(data, cancellationToken);

        return new ProcedureEntityDTOBuilder()
            .SetBaseData(data, dataSource)
            .SetDatabase(dataSource)
            .SetDescription(data)
            .SetRating(ratingDto)
            .Build();
    }

    public Task<bool> HasPermission(int id, RoleActionType.RoleAction roleAction)
    {
        return permissionService.IsUserPermittedToSpecificActionsAsync(id, roleAction);
    }

    /// <summary>
    /// Loads the stored permissions for the id and keeps only those GetValidActions returns.
    /// </summary>
    public async Task<IEnumerable<RoleActionType.RoleAction>> GetPermissions(int id)
    {
        var permissions = await permissionService.GetObjectPermissionsAsync(id);
        return permissions.GetValidActions();
    }

    /// <summary>
    /// Turns already loaded procedure entities into list DTOs. Definitions, data sources,
    /// permissions and badges are each fetched once for the batch, so building a row only looks
    /// values up in memory, for example by DatabaseId in the data source list.
    /// </summary>
    public async Task<CollectionDTO<ProcedureEntityDTO>> ProcessProceduresAsync(IList<EntityFrameworkModel.Models.Procedures> procedures, Enums.SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken = default)
    {
        var definitions = await GetAllCustomFields(cancellationToken);
        var datasources = await GetDataSources(cancellationToken);

        var proceduresPermissions = await GetPermissions(procedures);

        // Badges are keyed by id and object type; GetValueOrEmptyList gives a procedure with no
        // badge an empty list.
        var badges = await badgeLinksQueryService.GetBadgeDefinitionsFiltered(
            procedures.Select(procedure => new ObjectIdWithType(procedure.Id, procedure.ObjectType)), cancellationToken);

        // ToList materializes the DTOs before the joins below, so both join services work on these
        // same instances.
        var objects = procedures.Select(procedure => new ProcedureEntityDTOBuilder()
            .SetBaseData(procedure, datasources)
            .SetDatabase(procedure.DatabaseId, datasources)
            .SetCustomFields(procedure, definitions)
            .SetDescription(procedure)
            .SetDescriptionSource(procedure)
            .SetMetadata(procedure)
            .SetPermissions(procedure.ProcedureId, proceduresPermissions)
            .SetBadgeDefinitions(badges.GetValueOrEmptyList(procedure.ProcedureId, procedure.ObjectType))
            .Build())
        .ToList();

        // Glossary entries and linked containers are attached after Build, to the whole list in
        // one call each.
        await glossaryMappedEntriesService.JoinGlossaryEntriesToObjects(objects, objectType, cancellationToken);
        await linkedContainersService.JoinToObjectDTO(objectType, objects, cancellationToken);

        // The definitions go out with the collection as DTOs, alongside the objects themselves.
        var definitionDtos = MapToDTO(definitions);
        return new CollectionDTO<ProcedureEntityDTO>(objects, definitionDtos);
    }

    public async Task<IEnumerable<CommunityObjectDTO>> GetFeedback(int objectId, Enums.SharedObjectTypeEnum.ObjectType objectType, CollectionFeedbackParameters parameters = null, CancellationToken ct = default)
    {
        _ = await RepositoryContext.Procedures.ObjectTypeFilter(objectType).FirstOrDefaultAsync(x => x.ProcedureId == objectId, ct);
        // TypeToString turns the enum into the string key the feedback service takes.
        return await feedbackService.GetObjects(objectId, Enums.SharedObjectTypeEnum.TypeToString(objectType), parameters, ct);
    }

    /// <summary>
    /// Counts feedback without first reading the Procedures table.
    /// </summary>
    public Task<FeedbackCountsDTO> GetFeedbackCount(int objectId, Enums.SharedObjectTypeEnum.ObjectType objectType, CollectionFeedbackParameters parameters = null, CancellationToken ct = default)
    {
        return feedbackService.GetCounts(objectId, Enums.SharedObjectTypeEnum.TypeToString(objectType), parameters, ct);
    }

    public async Task<CollectionDTO<ParameterDTO>> GetObjectParameters(SieveModel sieveModel, CancellationToken ct = default)
    {
        return await parametersService.GetObjects(sieveModel, ct);
    }

    public async Task<int> GetObjectParameterCount(SieveModel sieveModel, CancellationToken ct = default)
    {
        return await parametersService.GetObjectCount(sieveModel, ct);
    }

    /// <summary>
    /// Reads only the Definition column. A missing row and a row whose Definition is null both
    /// yield null here, so both reach the same CheckIfExists call.
    /// </summary>
    public async Task<ScriptDTO> GetScript(int id, Enums.SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default)
    {
        string script = await RepositoryContext.Procedures.Where(x => x.ProcedureId == id).ObjectTypeFilter(objectType).Select(x => x.Definition).FirstOrDefaultAsync(ct);
        CheckingObjects.CheckIfExists(script);
        return new ScriptDTO(script);
    }

    public async Task<CollectionDTO<GlossaryEntryDTO>> GetGlossaryEntries(int id, Enums.SharedObjectTypeEnum.ObjectType objectType, OffsetLimitFilterParameters<GlossaryEntryFilters> parameters, CancellationToken ct = default)
    {
        // The id is checked as non-negative before the glossary query is delegated.
        CheckingParameters.CheckIfNonNegativeId(id);
        return await glossaryEntriesService.GetObjectsAsync(id, parameters, Enums.SharedObjectTypeEnum.TypeToString(objectType), ct);
    }

    /// <summary>
    /// Supplies the row whose custom field values the base class reads. The full entity is loaded
    /// and returned as CustomFieldsData; an unknown id or type raises ObjectNotFoundException
    /// through the helper below.
    /// </summary>
    protected override async Task<CustomFieldsData> GetCustomFieldsData(int id, Enums.SharedObjectTypeEnum.ObjectType objectType)
    {
        CheckingParameters.CheckIfNonNegativeId(id);
        var customFieldsAttributes = await RepositoryContext.Procedures.ObjectTypeFilter(objectType).FirstOrDefaultAsync(x => x.ProcedureId == id);
        if(customFieldsAttributes == null)
            ThrowObjectNotFoundException(id, objectType);

        return customFieldsAttributes;
    }

    /// <summary>
    /// Limits custom field definitions to those with ProcedureVisibility set to true.
    /// </summary>
    protected override Expression<Func<CustomFields, bool>> GetVisibilityPredicate()
    {
        return predicate => predicate.ProcedureVisibility == true;
    }

    /// <summary>
    /// For id 5 the message is the singular type name from TypeToStringForSingle, followed by "with
    /// provided ID (5) does not exist."
    /// </summary>
    private void ThrowObjectNotFoundException(int id, Enums.SharedObjectTypeEnum.ObjectType objectType)
    {
        string objectTypeString = Enums.SharedObjectTypeEnum.TypeToStringForSingle(objectType);
        throw new ObjectNotFoundException($"{objectTypeString} with provided ID ({id}) does not exist.");
    }

    /// <summary>
    /// Matches on the ObjectType string given as objectClass and projects just the name parts and
    /// the database's schema display flags that DisplayNameHelper needs.
    /// </summary>
    public async Task<string> GetDisplayName(int id, string objectClass)
    {
        var procedure = await RepositoryContext.Procedures.Include(x => x.Database)
            .Where(x => x.ProcedureId == id && x.ObjectType.Equals(objectClass))
            .Select(x => new { x.Name, x.Title, x.Schema, x.Database!.ShowSchema, x.Database!.ShowSchemaOverride })
            .FirstOrDefaultAsync();

        return DisplayNameHelper.GetFeedbackLinkObjectDisplayName(objectClass, procedure.Schema, procedure.Name, procedure.Title, procedure.ShowSchema, procedure.ShowSchemaOverride);
    }

    /// <summary>
    /// A missing object does not throw here: procedure?.Description passes null to the description
    /// builder.
    /// </summary>
    public async Task<DescriptionDTO> GetDescription(int objectId, Enums.SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default)
    {
        var procedure = await RepositoryContext.Procedures
            .ObjectTypeFilter(objectType)
            .FirstOrDefaultAsync(x => x.ProcedureId == objectId, ct);

        return new DescriptionDTOBuilder().JoinDescriptionFormatted(procedure?.Description).Description;
    }

    /// <summary>
    /// Also used by GetOverviewData to fill the linked container.
    /// </summary>
    public Task<LinkedContainersDTO> GetContainers(int id, Enums.SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default)
    {
        return linkedContainersService.Get(objectType, id, ct);
    }

    /// <summary>
    /// Loads the rating only when HasPermission grants CommunityView; otherwise it returns null
    /// without calling the rating service.
    /// </summary>
    private async Task<RatingDTO> GetRatingDTO(EntityFrameworkModel.Models.Procedures procedure, CancellationToken ct)
    {
        return await HasPermission(procedure.ProcedureId, RoleActionType.RoleAction.CommunityView)
        ? await feedbackWidgetDataService.GetForObject(procedure.ObjectType, procedure.ProcedureId, ct)
        : null;
    }

    /// <summary>
    /// Reads one data source through the unit of work's repository method named WithoutPermissions,
    /// projected to SimpleDataSourceModel.
    /// </summary>
    private Task<SimpleDataSourceModel> GetDataSource(int dataSourceId, CancellationToken cancellationToken = default)
    {
        return unitOfWork.DataSourcesRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<SimpleDataSourceModel>(dataSourceId, cancellationToken);
    }

    /// <summary>
    /// Reads every data source in one query, so ProcessProceduresAsync can resolve each row's
    /// database from the list.
    /// </summary>
    private Task<IList<SimpleDataSourceModel>> GetDataSources(CancellationToken cancellationToken = default)
    {
        return unitOfWork.DataSourcesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceModel>(cancellationToken);
    }

    /// <summary>
    /// Maps each procedure id to its permitted actions using one bulk permission call; ids [3, 7]
    /// give a dictionary with keys 3 and 7. The ids must be unique, because ToDictionary throws on
    /// a duplicate key.
    /// </summary>
    private async Task<IDictionary<int, RoleActionType.RoleAction[]>> GetPermissions(IList<EntityFrameworkModel.Models.Procedures> procedures)
    {
        var ids = procedures.Select(procedure => procedure.ProcedureId).ToList();
        var proceduresPermissions = await permissionService.GetObjectsFullPermissionsAsync(ids);
        return ids.ToDictionary(id => id, id => PermissionTools.GetPermittedActions(id, proceduresPermissions));
    }

    /// <summary>
    /// Resolves the parent through a MediatR GetParentObjectQuery. It returns null without sending
    /// the query when the id is null or the type is null or empty, and also when the response is
    /// null.
    /// </summary>
    private async Task<SimpleAssetDTO> GetParentObject(int? objectId, string objectType, CancellationToken cancellationToken = default)
    {
        if (objectId == null || string.IsNullOrEmpty(objectType))
            return null;

        var query = new GetParentObjectQuery { ObjectId = objectId.Value, ObjectType = objectType };
        var response = await mediator.Send(query, cancellationToken);
        return response?.Value;
    }
}
