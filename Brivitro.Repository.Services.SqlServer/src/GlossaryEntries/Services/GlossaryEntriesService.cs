/*
 * Serves glossary term data for a diagram view, paged grids, an entry overview, a lighter page
 * view and feedback, reading terms through the term query service or the EF context. Each read
 * projects terms into lightweight shapes and turns them into GlossaryEntryDTO objects with
 * GlossaryEntryDTOBuilder, or passes them to ProcessObjectsAsync for the grid paths. The overview
 * first builds the entry from several separate lookups and then attaches related terms, child
 * entries, linked data assets and containers after Build. The feedback and badge calls identify
 * terms by the termObjectType string.
 */
using System.Linq.Expressions;
using Brivitro.AccountLicense.Interfaces;
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Persistence;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.Persistence.Sieve;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.Services.Extensions;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries;
using Brivitro.Repository.Services.Features.GlossaryEntries.Builders;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Extensions;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.Features.Lookups.DTO;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Extensions;
using Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Projections;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Persistence.Features.Badges.Models.DTOs;
using Brivitro.Application.Features.Badges.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services;

public partial class GlossaryEntriesService : BaseGlossaryEntriesService, IGlossaryEntriesService
{
    /// <summary>
    /// Computed once per instance from the Term object type and used as the object type key in the
    /// feedback and parent-badge lookups.
    /// </summary>
    private readonly string termObjectType =
        SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term);
    private readonly IObjectCollectionFeedbackService feedbackService;
    private readonly ILinkedContainersService linkedContainersService;
    private readonly ILicenseModulesService licenseModulesService;
    private readonly IRatingService widgetDataService;
    /// <summary>
    /// Holds the glossary-entries permission service passed to the constructor, used through the
    /// general IObjectPermissionService contract.
    /// </summary>
    private readonly IObjectPermissionService permissionService;
    private readonly ISieveProcessor sieveProcessor;
    private readonly ICurrentUserService currentUserService;
    private readonly IGlossaryTermsQueryService glossaryTermsQueryService;
    private readonly global::Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces.Queries.IGlossaryTermRelationshipsQueryService glossaryTermRelationshipsQueryService;
    private readonly IWorkflowStatusQueryService workflowStatusQueryService;
    private readonly IBadgeLinksQueryService badgeLinksQueryService;
    private readonly IUnitOfWork unitOfWork;

    /// <summary>
    /// The context and mapping query service go to the base class; the other dependencies are
    /// stored in fields, with the two differently named parameters mapped at the end.
    /// </summary>
    public GlossaryEntriesService(
        RepositoryDbContext repositoryContext,
        IRatingService feedbackWidgetDataService,
        IGlossaryEntriesPermissionService glossaryEntriesPermissionService,
        IObjectCollectionFeedbackService objectCollectionFeedbackService,
        ILinkedContainersService linkedContainersService,
        ILicenseModulesService licenseModulesService,
        ISieveProcessor sieveProcessor,
        ICurrentUserService currentUserService,
        IGlossaryTermsQueryService glossaryTermsQueryService,
        global::Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces.Queries.IGlossaryTermRelationshipsQueryService glossaryTermRelationshipsQueryService,
        IWorkflowStatusQueryService workflowStatusQueryService,
        IGlossaryMappingsQueryService glossaryMappingsQueryService,
        IBadgeLinksQueryService badgeLinksQueryService,
        IUnitOfWork unitOfWork)
        : base(repositoryContext, glossaryMappingsQueryService)
    {
        this.feedbackService = objectCollectionFeedbackService;
        this.linkedContainersService = linkedContainersService;
        this.licenseModulesService = licenseModulesService;
        this.sieveProcessor = sieveProcessor;
        this.currentUserService = currentUserService;
        this.glossaryTermsQueryService = glossaryTermsQueryService;
        this.glossaryTermRelationshipsQueryService = glossaryTermRelationshipsQueryService;
        this.workflowStatusQueryService = workflowStatusQueryService;
        this.badgeLinksQueryService = badgeLinksQueryService;
        this.unitOfWork = unitOfWork;
        permissionService = glossaryEntriesPermissionService;
        widgetDataService = feedbackWidgetDataService;
    }

    /// <summary>
    /// Builds every term of one glossary with its relationships in both directions. For a
    /// relationship A to B where both are in the glossary, A's list gains B through the destination
    /// mapping and B's list gains A through the source mapping, so each link appears on both
    /// entries.
    /// </summary>
    public async Task<CollectionDTO<GlossaryEntryDTO>> GetGlossaryDiagramData(int glossaryId,
        CancellationToken cancellationToken = default)
    {
        // GetBaseTermsQuery is awaited to obtain the query, which is then run by ToListAsync. The
        // projection keeps only the fields the diagram needs, and it copies Type so the later
        // ordering by Type.Sort and Type.Title can still be applied.
        var terms = await (await glossaryTermsQueryService.GetBaseTermsQuery(term => term.DatabaseId == glossaryId, cancellationToken))
            .Select(x => new GlossaryTerms()
            {
                DatabaseId = x.DatabaseId,
                Title = x.Title,
                TermId = x.TermId,
                Type = x.Type,
                ParentId = x.ParentId
            })
            .OrderBy(x => x.Type.Sort)
            .ThenBy(x => x.Type.Title)
            .ToListAsync(cancellationToken);

        var objects = terms
            .Select(term =>
            {
                return new GlossaryEntryDTOBuilder().SetBaseData(term).Build();
            }).ToList();

        // A deferred sequence over the already loaded list, so enumerating it sends no further
        // database query.
        var termsId = terms.Select(y => y.TermId);

        // Relationships for all loaded term ids are fetched in one call and then split per entry
        // in memory, not queried once per term.
        var glossaryTermRelationships =
            await GetRelatedEntries(termsId, GlossaryEntryProjections.GlossaryDiagramGlossaryTermRelationshipsProjection,
                cancellationToken);
        foreach (var entry in objects)
        {
            // Assigning here replaces any list set by the builder. Outgoing relationships come
            // first, then the incoming ones from the AddRange below.
            entry.RelatedGlossaryEntries = glossaryTermRelationships
                .Where(x => x.SourceTermId == entry.Id)
                .SelectDiagramDestinationDTO().ToList();
            entry.RelatedGlossaryEntries.AddRange(glossaryTermRelationships
                .Where(x => x.DestinationTermId == entry.Id)
                .SelectDiagramSourceDTO().ToList());
        }

        return new CollectionDTO<GlossaryEntryDTO>(objects);
    }

    #region Grid

    /// <summary>
    /// Returns one page of a glossary's terms. When parameters is null, a null filter is passed on
    /// to QueryFilters. Ordering by type sort, then type title, then term title gives a fixed
    /// order, so offset and limit select consistent pages.
    /// </summary>
    public async Task<CollectionDTO<GlossaryEntryDTO>> GetObjectsAsync(
        int glossaryId,
        OffsetLimitFilterParameters<GlossaryEntryFiltersEnum.GlossaryEntryFilters> parameters,
        string objectClass,
        CancellationToken cancellationToken = default)
    {
        // The ordering has to come before LimitAndOffset. Paging an unordered query could return
        // overlapping or skipped rows between pages.
        var terms = await RepositoryContext.GlossaryTerms
            .Where(x => x.DatabaseId == glossaryId)
            .QueryFilters(parameters?.Filter)
            .OrderBy(x => x.Type.Sort)
            .ThenBy(x => x.Type.Title)
            .ThenBy(x => x.Title)
            .LimitAndOffset(parameters)
            .Select(GlossaryEntryProjections.GlossaryObjectProjection)
            .ToListAsync(cancellationToken);

        return await ProcessObjectsAsync(terms, cancellationToken);
    }

    /// <summary>
    /// Grid across all terms, because the base query has a null predicate, with filtering, sorting
    /// and paging taken from the Sieve model.
    /// </summary>
    public async Task<CollectionDTO<GlossaryEntryDTO>> GetGlossaryEntriesGrid(
        SieveModel sieveModel,
        CancellationToken cancellationToken = default)
    {
        var queryservice = await glossaryTermsQueryService.GetBaseTermsQuery(null, cancellationToken);

        // The default type-then-title ordering applies only when the client sent no sort.
        // Otherwise Sieve applies the requested sorts during Apply.
        if (string.IsNullOrEmpty(sieveModel.Sorts))
        {
            queryservice = queryservice
                .OrderBy(glossaryTerm => glossaryTerm.Type.Sort)
                .ThenBy(glossaryTerm => glossaryTerm.Type.Title)
                .ThenBy(glossaryTerm => glossaryTerm.Title);
        }

        // Sieve's Apply runs filtering, sorting and pagination in that order, and the projection
        // is applied afterwards to the paged query.
        var terms = await sieveProcessor.Apply(sieveModel, queryservice)
            .Select(GlossaryEntryProjections.GlossaryObjectProjection)
            .ToListAsync(cancellationToken);

        return await ProcessObjectsAsync(terms, cancellationToken);
    }

    /// <summary>
    /// Uses ApplyFiltering only, so the count reflects the same filters as GetGlossaryEntriesGrid
    /// without its paging. This lets a client show the total number of matches next to a single
    /// page.
    /// </summary>
    public async Task<int> GetGlossaryEntriesCountAsync(
        SieveModel sieveModel,
        CancellationToken ct = default)
    {
        var queryservice = await glossaryTermsQueryService.GetBaseTermsQuery(null, ct);
        return await sieveProcessor.ApplyFiltering(sieveModel, queryservice).CountAsync(ct);
    }

    /// <summary>
    /// Wraps the single action in an array because the permission service checks a set of actions
    /// for the given id.
    /// </summary>
    public async Task<bool> HasPermission(int id, RoleAction roleAction)
    {
        return await permissionService.IsUserPermittedToSpecificActionsAsync(id, new[] { roleAction });
    }

    #endregion

    #region Overview

    /// <summary>
    /// Loads the entry, checks that it exists, then awaits each supporting lookup in turn. Those
    /// results feed the builder, and the collections filled after Build complete the container.
    /// </summary>
    public async Task<GlossaryEntryDTOContainer> GetOverviewData(int entryId, CancellationToken cancellationToken = default)
    {
        var entry = await FetchOverviewDataFromDatabase(entryId, cancellationToken);

        // Runs before entry.Parent, entry.DatabaseId or entry.TermId are read below.
        CheckIfEntryExists(entry, entryId);

        var definitions = await GetAllCustomFields(cancellationToken);
        var glossaries = await GetGlossaries(cancellationToken);
        var dataSources = await GetDatasources(cancellationToken);
        var hasAIModule = await licenseModulesService.HasAiAutoDocumentationModule(cancellationToken);
        // Lookups are requested for this one entry, using the data sources just loaded, and
        // SetLookups then selects them by the entry's TermId.
        var linkedLookups = await GetLinkedLookups(new[] { entryId }, dataSources, cancellationToken);
        // Without a parent, an empty dictionary is passed so SetParentEntry always receives a
        // dictionary. With a parent, only that parent's badges are requested, as a one-item list
        // of its TermId and the term type string.
        var badgesOfParent = entry.Parent is null
            ? new BadgesDictionary<BadgeForObjectDto>() : await badgeLinksQueryService.GetBadgeDefinitionsFiltered([new ObjectIdWithType(entry.Parent.TermId, termObjectType)], cancellationToken);
        var result = new GlossaryEntryDTOContainer()
        {
            Entry = new GlossaryEntryDTOBuilder()
                .SetBaseData(entry)
                .SetCustomFieldsWithDefinitions(entry, definitions)
                .SetMetadata(entry)
                .SetDescription(entry)
                .SetAIDescription(entry, hasAIModule)
                .SetGlossary(entry.DatabaseId, glossaries)
                .SetParentEntry(entry.Parent, badgesOfParent)
                .SetLookups(entry.TermId, linkedLookups)
                .Build(),
        };

        // These collections are set on the built entry and on the container, so they replace
        // anything the builder may have set for the same properties.
        result.Entry.RelatedGlossaryEntries = await GetRelatedTerms(entryId, cancellationToken);
        result.ChildEntries = await GetChildEntries(entryId, cancellationToken);
        result.Entry.LinkedDataAssets = await GetLinkedDataAssets(entryId, cancellationToken);
        result.Entry.LinkedContainers = await GetContainers(entryId, cancellationToken);

        return result;
    }

    /// <summary>
    /// Delegates to the linked containers service, identifying the object as a Term by enum rather
    /// than by the type string.
    /// </summary>
    public Task<LinkedContainersDTO> GetContainers(
        int id,
        CancellationToken ct = default)
    {
        return linkedContainersService.Get(SharedObjectTypeEnum.ObjectType.Term, id, ct);
    }

    /// <summary>
    /// A lighter variant of the overview that returns base data, glossary, description, workflow
    /// status and rating for a single term.
    /// </summary>
    public async Task<GlossaryEntryDTO> GetPageData(int entryId, CancellationToken cancellationToken = default)
    {
        // GetTermById returns a query without awaiting, unlike GetBaseTermsQuery. The projection
        // limits the columns read for this view.
        var term = await glossaryTermsQueryService.GetTermById(entryId)
            .Select(GlossaryEntryProjections.GetPageDataProjection)
            .FirstOrDefaultAsync(cancellationToken);

        // Must precede the reads of term.WorkflowStatusId and term.DatabaseId below.
        CheckIfEntryExists(term, entryId);

        var workflowStatus = await workflowStatusQueryService.GetStatus(term.WorkflowStatusId, cancellationToken);

        var termRating = await GetRatingDTO(term, cancellationToken);
        var glossary = await GetGlossary(term.DatabaseId, cancellationToken);

        return new GlossaryEntryDTOBuilder()
            .SetBaseData(term)
            .SetGlossary(glossary)
            .SetDescription(term)
            .SetWorkflowStatus(workflowStatus)
            .SetRating(termRating)
            .Build();
    }


    /// <summary>
    /// Both feedback methods pass the id, the term type string and the optional parameters, which
    /// may be null, straight to the feedback service.
    /// </summary>
    public Task<IEnumerable<CommunityObjectDTO>> GetFeedback(int objectId, CollectionFeedbackParameters parameters = null, CancellationToken ct = default)
        => feedbackService.GetObjects(objectId, termObjectType, parameters, ct);

    public Task<FeedbackCountsDTO> GetFeedbackCount(int objectId, CollectionFeedbackParameters parameters = null, CancellationToken ct = default) 
        => feedbackService.GetCounts(objectId, termObjectType, parameters, ct);

    #endregion
}
