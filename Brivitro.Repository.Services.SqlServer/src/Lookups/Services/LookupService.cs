/*
 * Serves lookup records to callers: paged lists, a details view, page data, linked columns and
 * glossary entries, feedback, permissions, descriptions and containers. Most reads query the
 * repository context through projections, then pass the entity through a LookupDTOBuilder or
 * ColumnDTOBuilder chain. The chain adds data fetched in batches from injected services, such as
 * permissions, workflow statuses, badges, custom field definitions and data sources. The inherited
 * custom-field handling is wired in by two overrides: one loads a lookup's custom field data and
 * one picks the fields visible for lookups. No mutable state is held; the fields are injected
 * services and two fixed object-type strings.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Lookups.Interfaces;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.Services.Features.Lookups.DTO;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.CustomFields.Tools;
using System.Linq;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Repository.Services.Features.Feedback;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using System;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.Features.Lookups.Mappers;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Mappers;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Builders;
using Brivitro.Repository.Services.Features.Feedback.Models;
using Brivitro.Repository.Services.Features.Feedback.Mappers;
using Brivitro.Repository.Services.Features.Lookups.Builders;
using Brivitro.Repository.Services.Features.CustomFields.DTO;
using Brivitro.Repository.Services.Settings.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.Services.Features.Badges.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Services;
using Brivitro.Repository.Services.Services;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.Services.Tools;
using Brivitro.Repository.Services.DTO;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Lookups;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Application.Common.Exceptions;
using Brivitro.Shared.Enums;
using System.Linq.Expressions;
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Repository.Services.Builders;
using Brivitro.Application.Features.Badges.Services;
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Persistence.Features.Workflows.Queries;
using Brivitro.Public.Models.EntityFramework;
using System.Runtime.ConstrainedExecution;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Mappers;
using Brivitro.Repository.Services.Features.GlossaryEntries.Filters;
using static Brivitro.Repository.Services.Features.GlossaryEntries.GlossaryEntryFiltersEnum;
using Brivitro.Repository.Services.Parameters;
using System.Data;
using Brivitro.Persistence.Sieve;
using Brivitro.Repository.Services.SqlServer.Features.Lookups.Projections;

namespace Brivitro.Repository.Services.SqlServer.Features.Lookups.Services;

/// <summary>
/// Combines the inherited custom-field support, which gets the context through the base
/// constructor, with the ILookupService operations.
/// </summary>
public class LookupService :
	SqlServer.Services.ObjectCustomFieldsService,
	ILookupService
{
	/// <summary>
	/// Rating source, used only by GetRatingDTO and only after the community-view check passes.
	/// </summary>
	private readonly IRatingService widgetDataService;
	/// <summary>
	/// Receives an ILinkedGlossaryEntriesService in the constructor but is held through the base
	/// interface; GetLinkedGlossaryEntries is its only user.
	/// </summary>
	private readonly IBaseGlossaryEntriesService linkedGlossaryEntriesService;
	private readonly GlossaryMappedEntriesService glossaryMappedEntriesService;
	private readonly ILinkedContainersService linkedContainersService;
	private readonly ICurrentUserService currentUserService;
	private readonly IObjectCollectionFeedbackService feedbackService;
	private readonly ILookupsPermissionService permissionService;
	private readonly ISieveProcessor sieveProcessor;
	private readonly ILookupQueryService lookupQueryService;
	private readonly IWorkflowStatusQueryService workflowStatusQueryService;
	private readonly IBadgeLinksQueryService badgeLinksQueryService;
	private readonly IUnitOfWork unitOfWork;
	/// <summary>
	/// Object-type key for lookups, passed to the feedback, rating, glossary and badge services so
	/// their results are scoped to lookups.
	/// </summary>
	private readonly string objectType = Shared.Enums.SharedObjectTypeEnum.TypeToString(Shared.Enums.SharedObjectTypeEnum.ObjectType.Lookup);
	/// <summary>
	/// Object-type key for columns, used when fetching and reading badges of a lookup's linked
	/// columns.
	/// </summary>
	private readonly string columnObjectType = Shared.Enums.SharedObjectTypeEnum.TypeToString(Shared.Enums.SharedObjectTypeEnum.ObjectType.Column);

	public LookupService(RepositoryDbContext repositoryContext, IObjectCollectionFeedbackService objectCollectionFeedbackService,
		ILinkedGlossaryEntriesService baseGlossaryEntriesService, IRatingService feedbackWidgetDataService,
		ILookupsPermissionService lookupsPermissionService, GlossaryMappedEntriesService glossaryMappedEntriesService,
		ILinkedContainersService linkedContainersService,
		ICurrentUserService currentUserService, ISieveProcessor sieveProcessor, ILookupQueryService lookupQueryService, IWorkflowStatusQueryService workflowStatusQueryService, IBadgeLinksQueryService badgeLinksQueryService, IUnitOfWork unitOfWork) : base(repositoryContext)
	{
		widgetDataService = feedbackWidgetDataService;
		linkedGlossaryEntriesService = baseGlossaryEntriesService;
		feedbackService = objectCollectionFeedbackService;
		permissionService = lookupsPermissionService;
		this.glossaryMappedEntriesService = glossaryMappedEntriesService;
		this.linkedContainersService = linkedContainersService;
		this.currentUserService = currentUserService;
		this.sieveProcessor = sieveProcessor;
		this.lookupQueryService = lookupQueryService;
		this.workflowStatusQueryService = workflowStatusQueryService;
		this.badgeLinksQueryService = badgeLinksQueryService;
		this.unitOfWork = unitOfWork;
	}

	/// <summary>
	/// Builds one page of lookup DTOs plus the custom field definitions that describe their extra
	/// columns.
	/// </summary>
	public async Task<CollectionDTO<LookupDTO>> GetAllDefinitions(SieveModel sieveModel, CancellationToken cancellationToken = default)
	{
		// Definitions are loaded once, used for every lookup's custom fields and then reused for
		// the collection metadata returned at the end.
		var definitions = await GetAllCustomFields(cancellationToken);

		var query = await lookupQueryService.GetBaseLookupsQuery(filterExpression: null, cancellationToken);
		// Filtering, sorting and pagination are applied to the query before projection, so only
		// the requested page is read from the database.
		query = sieveProcessor.Apply(sieveModel, query, applyFiltering: true, applySorting: true, applyPagination: true);
		var lookups = await query
			.Select(LookupProjections.GetAllDefinitionsForDatabaseProjection)
			.ToListAsync(cancellationToken);

		// A deferred sequence over the already loaded list; it is enumerated twice below but runs
		// no extra database query.
		var lookupIds = lookups.Select(x => x.LookupId);
		var lookupPermissions = await permissionService.GetObjectsFullPermissionsAsync(lookupIds);
		var workflowStatuses = await workflowStatusQueryService.GetAllStatuses(cancellationToken);
		// Badges for the whole page come in one call, keyed by id and object type; a lookup with
		// no badges gets an empty list from GetValueOrEmptyList instead of a missing key.
		var badges = await badgeLinksQueryService.GetBadgeDefinitionsFiltered(lookupIds.Select(id => new ObjectIdWithType(id, objectType)), cancellationToken);

		// Each builder join works in memory on data already fetched above, so building the page
		// adds no per-lookup queries.
		var lookupDTOs = lookups
			.Select(lookup => new LookupDTOBuilder(lookup)
					.JoinWorkflowStatus(workflowStatuses)
					.JoinCustomFields(definitions)
					.JoinMetadata()
					.JoinDescriptionPlain()
					.JoinPermissions(lookupPermissions)
					.SetBadgeDefinitions(badges.GetValueOrEmptyList(lookup.LookupId, objectType))
					.Build())
			.ToList();
		// Glossary entries and linked containers are attached after Build, working on the finished
		// list of DTOs.
		await glossaryMappedEntriesService.JoinGlossaryEntriesToObjects(lookupDTOs, Shared.Enums.SharedObjectTypeEnum.ObjectType.Lookup, cancellationToken);
		await linkedContainersService.JoinToObjectDTO(Shared.Enums.SharedObjectTypeEnum.ObjectType.Lookup, lookupDTOs, cancellationToken);

		var dto = this.MapToDTO(definitions);
		return new CollectionDTO<LookupDTO>(lookupDTOs, dto);
	}


	/// <summary>
	/// Only filtering is applied, not sorting or pagination, so the result is the total number of
	/// matches; with 45 matches and a page size of 20 it returns 45, not 20.
	/// </summary>
	public async Task<object> GetAllDefinitionsCount(SieveModel sieveModel, CancellationToken ct)
	{
		var query = await lookupQueryService.GetBaseLookupsQuery(filterExpression: null, ct);
		return await sieveProcessor.ApplyFiltering(sieveModel, query)
			.CountAsync(ct);
	}

	/// <summary>
	/// Detail view: custom fields are joined together with their definitions, the description is
	/// joined unformatted and linked containers and the data source are added.
	/// </summary>
	public async Task<LookupDTO> GetDetails(int lookupId, CancellationToken ct = default)
	{
		var lookup = await RepositoryContext.Lookups
			.Select(LookupProjections.GetDetailsProjection)
			.FirstOrDefaultAsync(x => x.LookupId == lookupId, ct);
		// Runs before lookup.DatabaseId is read on the data-source fetch below.
		CheckingObjects.CheckIfExists(lookup);

		var definitions = await GetAllCustomFields(ct);
		var linkedContainers = await linkedContainersService.Get(Shared.Enums.SharedObjectTypeEnum.ObjectType.Lookup, lookupId, ct);
		// The data source is read without applying permissions, so the lookup's database name is
		// available even when the user has no access to that source.
		var database = await unitOfWork.DataSourcesRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<SimpleDataSourceModel>(lookup.DatabaseId, ct);
		var lookupDTO = new LookupDTOBuilder(lookup)
			.JoinCustomFieldsWithDefinitions(definitions)
			.JoinDatabase(database)
			.JoinMetadata()
			.JoinDescription()
			.JoinLinkedContainers(linkedContainers)
			.Build();

		return lookupDTO;
	}

	/// <summary>
	/// Lighter page header data: data source, plain description, workflow status and rating, with
	/// no custom fields.
	/// </summary>
	public async Task<LookupDTO> GetPageData(int lookupId, CancellationToken cancellationToken = default)
	{
		var lookup = await RepositoryContext.Lookups
			.Select(LookupProjections.GetPageDataProjection)
			.FirstOrDefaultAsync(x => x.LookupId == lookupId, cancellationToken);

		CheckingObjects.CheckIfExists(lookup);

		var workflowStatuses = await workflowStatusQueryService.GetAllStatuses(cancellationToken);

		// May be null when the user lacks community-view rights; JoinRating receives that null as
		// it is.
		var rating = await GetRatingDTO(lookupId, cancellationToken);

		var database = await unitOfWork.DataSourcesRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<SimpleDataSourceModel>(lookup.DatabaseId, cancellationToken);

		return new LookupDTOBuilder(lookup)
			.JoinDatabase(database)
			.JoinDescriptionPlain()
			.JoinWorkflowStatus(workflowStatuses)
			.JoinRating(rating)
			.Build();
	}

	/// <summary>
	/// Collects the lookup's columns, visible under the user's documentation-view permissions, with
	/// their parent assets and badges, plus the glossary entries linked to the lookup.
	/// </summary>
	public async Task<LookupLinkedDataDTO> GetLinkedData(int lookupId, CancellationToken cancellationToken = default)
	{
		var columnEntities = await GetLinkedColumns(lookupId, cancellationToken);
		// All data sources are loaded so each column's parent asset can be resolved in memory.
		var dataSources = await GetDataSources(cancellationToken);
		var badges = await badgeLinksQueryService.GetBadgeDefinitionsFiltered(columnEntities.Select(column => new ObjectIdWithType(column.ColumnId, columnObjectType)), cancellationToken);
		var linkedColumnsDTO = MapLinkedColumnsToDTO(columnEntities, dataSources, badges);
		var linkedGlossaryEntries = await GetLinkedGlossaryEntries(lookupId, cancellationToken);

		return new LookupLinkedDataDTO(lookupId, linkedColumnsDTO, linkedGlossaryEntries);
	}

	/// <summary>
	/// Feedback is scoped to this lookup by passing the lookup object-type key with its id.
	/// </summary>
	public Task<IEnumerable<CommunityObjectDTO>> GetFeedback(int lookupId,
		CollectionFeedbackParameters parameters = null, CancellationToken ct = default)
	{
		return feedbackService.GetObjects(lookupId, objectType, parameters, ct);
	}

	public Task<FeedbackCountsDTO> GetFeedbackCount(int lookupId,
		CollectionFeedbackParameters parameters = null, CancellationToken ct = default)
	{
		return feedbackService.GetCounts(lookupId, objectType, parameters, ct);
	}

	public Task<bool> HasPermission(int lookupId, RoleAction roleAction)
	{
		return permissionService.IsUserPermittedToSpecificActionsAsync(lookupId, roleAction);
	}

	/// <summary>
	/// Loads the object's permissions and returns only the actions they grant as valid.
	/// </summary>
	public async Task<IEnumerable<RoleAction>> GetPermissions(int id)
	{
		var permissions = await permissionService.GetObjectPermissionsAsync(id);

		return permissions.GetValidActions();
	}

	/// <summary>
	/// Only Name and Title are selected; the other alias arguments to the display-name helper are
	/// passed as null.
	/// </summary>
	public async Task<string> GetDisplayName(int id, string objectClass)
	{
		var aliases = await RepositoryContext.Lookups
			.Include(x => x.Database)
			.Where(x => x.LookupId == id)
			.Select(x => new
			{
				x.Name,
				x.Title,
			})
			.FirstOrDefaultAsync();

		return DisplayNameHelper.GetFeedbackLinkObjectDisplayName(objectClass, null, aliases.Name, aliases.Title, null, null, true);
	}

	/// <summary>
	/// Projects just the id and description into a new entity, so the full row is not loaded; when
	/// no lookup matches, a null description goes to the builder through the null-conditional
	/// access.
	/// </summary>
	public async Task<DescriptionDTO> GetDescription(int objectId, CancellationToken ct = default)
	{
		var lookup = await RepositoryContext.Lookups
			.Select(x => new EntityFrameworkModel.Models.Lookups()
			{
				LookupId = x.LookupId,
				Description = x.Description
			})
			.FirstOrDefaultAsync(x => x.LookupId == objectId, ct);

		return new DescriptionDTOBuilder().JoinDescriptionFormatted(lookup?.Description, true).Description;
	}

	public Task<LinkedContainersDTO> GetContainers(int id, CancellationToken ct = default)
	{
		return linkedContainersService.Get(SharedObjectTypeEnum.ObjectType.Lookup, id, ct);
	}


	/// <summary>
	/// Supplies the entity the base class reads custom field values from; the id is checked to be
	/// non-negative before querying, and a missing lookup raises ObjectNotFoundException with the
	/// id in the message.
	/// </summary>
	protected override async Task<CustomFieldsData> GetCustomFieldsData(int id, SharedObjectTypeEnum.ObjectType a)
	{
		CheckingParameters.CheckIfNonNegativeId(id);
		var lookup = await RepositoryContext.Lookups.FirstOrDefaultAsync(x => x.LookupId == id);
		if (lookup is null)
			throw new ObjectNotFoundException($"Lookup with id '{id}' is not found.");
		return lookup;
	}

	/// <summary>
	/// Limits the custom fields handled by the base class to those flagged visible for lookups.
	/// </summary>
	protected override Expression<Func<CustomFields, bool>> GetVisibilityPredicate()
	{
		return (customField) => customField.LookupVisibility == true;
	}

	private async Task<List<Columns>> GetLinkedColumns(int lookupId, CancellationToken cancellationToken)
	{
		// The current user's global permissions are needed by FilterByDocumentationView before the
		// column query can be built.
		var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);
		return await RepositoryContext.Columns
			.FilterByDocumentationView(RepositoryContext, currentUserService, permissions)
			.Where(x => x.LookupId == lookupId)
			.Select(LookupProjections.GetLinkedColumnsProjection)
			.ToListAsync(cancellationToken);
	}

	/// <summary>
	/// Sorts columns by where their parent object class falls in the tree-folder order, then by
	/// parent database title, then by column name. A class missing from that list gets index -1 and
	/// sorts before every listed class.
	/// </summary>
	private IEnumerable<ColumnDTO> MapLinkedColumnsToDTO(IEnumerable<Columns> columns, IEnumerable<SimpleDataSourceModel> dataSources, BadgesDictionary<BadgeForObjectDto> badges)
	{
		var orderedObjectTypes = Shared.Enums.SharedObjectTypeEnum.GetTreeFoldersInOrder()
			.Select(x => Shared.Enums.SharedObjectTypeEnum.TypeToString(x))
			.ToList();

		// The result is deferred, so each enumeration runs the builders and the ordering again.
		return columns
			.Select(column => new ColumnDTOBuilder()
				.SetBaseData(column)
				.SetParentAsset(column, dataSources)
				.SetBadgeDefinitions(badges.GetValueOrEmptyList(column.ColumnId, columnObjectType))
				.Build())
			.OrderBy(column => orderedObjectTypes.IndexOf(column.ParentDatabaseObjectClass))
			.ThenBy(column => column.ParentDatabaseObject?.SimpleDatabase?.Title)
			.ThenBy(column => column.Name);
	}

	/// <summary>
	/// Passes null as the second argument and keeps only the Objects part of the service result.
	/// </summary>
	private async Task<IEnumerable<GlossaryEntryDTO>> GetLinkedGlossaryEntries(int lookupId, CancellationToken ct)
	{
		var linkedGlossaryEntries = await linkedGlossaryEntriesService.GetObjectsAsync(lookupId, null, objectType, ct);
		return linkedGlossaryEntries.Objects;
	}

	/// <summary>
	/// True only when the valid actions derived from the user's permissions on this lookup include
	/// CommunityView.
	/// </summary>
	private async Task<bool> GetHasCommunityPermissions(int lookupId)
	{
		var permissions = await permissionService.GetObjectPermissionsAsync(lookupId);
		var validActions = permissions.GetValidActions();
		return PermissionTools.IsPermittedToAction(RoleAction.CommunityView, validActions);
	}

    /// <summary>
    /// Returns null without calling the rating service when community view is not permitted.
    /// </summary>
    private async Task<RatingDTO> GetRatingDTO(int lookupId, CancellationToken ct)
    {
        var hasCommunityPermissions = await GetHasCommunityPermissions(lookupId);
        if (!hasCommunityPermissions)
        {
            return null;
        }

        return await widgetDataService.GetForObject(objectType, lookupId, ct);
    }

	/// <summary>
	/// Lists every data source without permission filtering; it is used only to resolve parent
	/// assets of columns that were already permission-filtered.
	/// </summary>
	private Task<IList<SimpleDataSourceModel>> GetDataSources(CancellationToken cancellationToken = default)
	{
		return unitOfWork.DataSourcesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceModel>(cancellationToken);
	}
}
