/*
 * Serves glossaries, which are rows of the Databases table whose Class equals the glossary type
 * string, as GlossaryDTOs for grids, pages and object views. Grid calls start from a
 * viewable-glossaries query and apply Sieve. They then enrich the projected rows with one batched
 * permission lookup and one batched badge lookup through GlossaryDTOBuilder, blank restricted
 * rows, and attach linked containers. Entry, diagram, entry-type, feedback and container calls
 * delegate to injected services, passing the glossary class string where a type is needed.
 * Custom-field loading and visibility plug into ObjectCustomFieldsService through the two
 * overrides.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Application.Features.Badges.Services;
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Sieve;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Repository.Services.Features.Glossaries.Builders;
using Brivitro.Repository.Services.Features.Glossaries.DTO;
using Brivitro.Repository.Services.Features.Glossaries.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntryType.Interfaces;
using Brivitro.Repository.Services.Features.Glossaries.Interfaces.Queries;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.Features.LinkedAssets.DTO;
using Brivitro.Repository.Services.Services;
using Brivitro.Repository.Services.Tools;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.SqlServer.Features.DatabasesShared.Tools;
using Brivitro.Repository.Services.SqlServer.Features.Glossaries.Projections;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Builders;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Glossaries.Services
{
    using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;
    public class GlossariesService : ObjectCustomFieldsService, IGlossariesService
    {
        private readonly IGlossaryEntriesService glossaryEntriesService;
        private readonly ILinkedContainersService linkedContainersService;
        private readonly IObjectCollectionFeedbackService feedbackService;
        private readonly IGlossaryTermTypesRepository glossaryTermTypesRepository;
        private readonly IRatingService widgetDataService;
        private readonly IDatabasePermissionService permissionService;
        private readonly ISieveProcessor sieveProcessor;
        private readonly IGlossariesQueryService glossariesQueryService;
        private readonly IBadgeLinksQueryService badgeLinksQueryService;
        /// <summary>
        /// String form of the Glossary object type. It filters Databases.Class and tags every
        /// badge, feedback, rating and linked-container lookup so they match glossary rows only.
        /// </summary>
        private readonly string glossaryClass = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Glossary);

        public GlossariesService(RepositoryDbContext repositoryContext, IRatingService feedbackWidgetDataService, IGlossaryEntriesService glossaryEntriesService, IDatabasePermissionService glossaryPermissionService, ILinkedContainersService linkedContainersService, IObjectCollectionFeedbackService feedbackService, IGlossaryTermTypesRepository glossaryTermTypesRepository, ISieveProcessor sieveProcessor, IGlossariesQueryService glossariesQueryService, IBadgeLinksQueryService badgeLinksQueryService)
            : base(repositoryContext)
        {
            this.glossaryEntriesService = glossaryEntriesService;
            this.linkedContainersService = linkedContainersService;
            this.feedbackService = feedbackService;
            this.glossaryTermTypesRepository = glossaryTermTypesRepository;
            this.sieveProcessor = sieveProcessor;
            this.glossariesQueryService = glossariesQueryService;
            this.badgeLinksQueryService = badgeLinksQueryService;
            // The permission and rating services arrive under different parameter names than the
            // fields that hold them.
            permissionService = glossaryPermissionService;
            widgetDataService = feedbackWidgetDataService;
        }

        /// <summary>
        /// Builds one page of glossary DTOs: query, Sieve, projection and materialization first,
        /// then in-memory enrichment of the loaded rows only.
        /// </summary>
        public async Task<CollectionDTO<GlossaryDTO>> GetGlossariesAsync(SieveModel sieveModel, CancellationToken cancellationToken = default)
        {
            // Loaded once and used twice: for joining field values into each DTO and, mapped at
            // the end, as the collection's field definitions.
            var customFieldDefinitions = await GetAllCustomFields(cancellationToken);
            var baseQuery = await glossariesQueryService.GetViewableGlossariesQuery(filterExpression: null, ct: cancellationToken);
            // Sieve's Apply runs filtering, sorting and paging on the database query before
            // projection, so only the requested page is loaded.
            var glossaries = await sieveProcessor.Apply(sieveModel, baseQuery)
                .Select(GlossaryProjections.GetObjectsAsyncProjection)
                .ToListAsync(cancellationToken);
 
            // One permissions call covers every loaded id. Its result feeds both
            // JoinHasEditPermission and ClearRestrictedDatabasesData.
            var permissions = await permissionService.GetObjectsFullPermissionsAsync(glossaries.Select(x => x.DatabaseId));

            // Badges for the whole page are fetched in one call and looked up per glossary by id
            // plus class when each DTO is built.
            var badges = await badgeLinksQueryService
                .GetBadgeDefinitionsFiltered(glossaries
                    .Select(glossary => new ObjectIdWithType(glossary.DatabaseId, glossaryClass)), cancellationToken);

            var dtos = glossaries.Select(glossary => new GlossaryDTOBuilder(glossary)
                .Default()
                .JoinDescriptionPlain() //must be before join custom fields to avoid overwriting custom fields
                .JoinCustomFields(customFieldDefinitions)
                .JoinMetadata()
                .JoinHasEditPermission(permissions)
                .SetBadgeDefinitions(badges.GetValueOrEmptyList(glossary.DatabaseId, glossaryClass))
                .Build()).ToList();
            // Runs after Build so the builder's joined data exists before restricted rows are
            // blanked.
            ClearRestrictedDatabasesData(permissions, dtos);

            // Linked containers are joined only for DTOs not marked viewable-only, so restricted
            // glossaries get none.
            await linkedContainersService.JoinToObjectDTO(glossaryClass, dtos.Where(x => !x.IsViewableOnly).ToList(), cancellationToken);

            var customFieldsDefinitions = MapToDTO(customFieldDefinitions);

            return new CollectionDTO<GlossaryDTO>(dtos, customFieldsDefinitions);
        }

        /// <summary>
        /// Uses ApplyFiltering alone, so sorting and paging are left out and the total counts all
        /// matching rows. For example, with 57 matches and a page size of 20, it returns 57, not
        /// 20.
        /// </summary>
        public async Task<int> GetGlossariesCountAsync(SieveModel sieveModel, CancellationToken ct = default)
        {
            var baseQuery = await glossariesQueryService.GetViewableGlossariesQuery(filterExpression: null, ct: ct);
            return await sieveProcessor.ApplyFiltering(sieveModel, baseQuery).CountAsync(ct);
        }
 
        /// <summary>
        /// Lists every glossary row ordered by title, projecting only the identifying columns the
        /// default builder step needs. It calls neither the viewability query nor the permission
        /// service.
        /// </summary>
        public async Task<IEnumerable<GlossaryDTO>> GetAllObjectsAsync(CancellationToken ct = default)
        {
            var objects = await RepositoryContext.Databases
                .Where(x => x.Class == glossaryClass)
                .OrderBy(x => x.Title)
                .Select(x => new Databases
                {
                    DatabaseId = x.DatabaseId,
                    Name = x.Name,
                    Title = x.Title,
                    Type = x.Type,
                    Class = x.Class,
                    DifferentSchema = x.DifferentSchema
                }).ToListAsync(ct);
            return objects.Select(x => new GlossaryDTOBuilder(x).Default().Build());
        }

        public async Task<bool> HasPermission(int id, RoleAction roleAction)
        {
            return await permissionService.IsUserPermittedToSpecificActionsAsync(id, roleAction);
        }

        /// <summary>
        /// The raw object permissions are reduced to the actions GetValidActions accepts.
        /// </summary>
        public async Task<IEnumerable<RoleAction>> GetPermissions(int id)
        {
            var permissions = await permissionService.GetObjectPermissionsAsync(id);
            return permissions.GetValidActions();
        }

        /// <summary>
        /// Only the title is read, and the display name is composed from the glossary class and
        /// that title with the other parts null.
        /// </summary>
        public async Task<string> GetDisplayName(int id, string objectClass)
        {
            var glossary = await RepositoryContext.Databases
                .Where(x => x.DatabaseId == id)
                .Select(x => new { x.Title })
                .FirstOrDefaultAsync();

            return DisplayNameHelper.GetFeedbackLinkObjectDisplayName(glossaryClass, null, null, glossary.Title, null, null, true);
        }

        /// <summary>
        /// Loads the columns a glossary page needs, then gates the description and rating on the
        /// DocumentationView permission.
        /// </summary>
        public async Task<GlossaryDTO> GetPage(int id, CancellationToken cancellationToken = default)
        {
            var result = await RepositoryContext.Databases
                .Where(x => x.DatabaseId == id && x.Class == glossaryClass)
                .Select(x => new Databases
                {
                    DatabaseId = x.DatabaseId,
                    DescriptionPlain = x.DescriptionPlain,
                    Class = x.Class,
                    DbmsVersion = x.DbmsVersion,
                    ShowSchemaOverride = x.ShowSchemaOverride,
                    ShowSchema = x.ShowSchema,
                    Type = x.Type,
                    DifferentSchema = x.DifferentSchema,
                    Title = x.Title,
                    Name = x.Name
                })
                .FirstOrDefaultAsync(cancellationToken);

            // ThrowGlossaryNotFoundException always throws, so result is non-null from here on.
            if (result == null)
                ThrowGlossaryNotFoundException(id);
            bool documentationViewPermission = await permissionService.IsUserPermittedToSpecificActionsAsync(id, RoleAction.DocumentationView);
            var dto = new GlossaryDTOBuilder(result)
                .Default()
                .JoinDescriptionPlain()
                .Build();

            // The cast relies on JoinDescriptionPlain having set Description to a
            // PlainDescriptionDTO. That plain text is then replaced by whatever
            // PlainDescriptionService returns for the caller's permission.
            dto.Description = PlainDescriptionService.GetPlainDescription(((PlainDescriptionDTO)dto.Description).Plain, documentationViewPermission);
            dto.IsViewableOnly = !documentationViewPermission;
            // Without DocumentationView, Rating is left unset. GetRatingDTO additionally requires
            // CommunityView.
            if (documentationViewPermission)
                dto.Rating = await GetRatingDTO(result, documentationViewPermission, cancellationToken);
            return dto;
        }

        public Task<List<ObjectLinkDTO>> GetEntryTypes(int glossaryId, CancellationToken ct = default)
        {
            return glossaryTermTypesRepository.GetTermsWithCounts(glossaryId, ct);
        }

        /// <summary>
        /// Unlike GetPage, loads the whole entity, joins custom fields with their definitions and
        /// the formatted description, and performs no permission check.
        /// </summary>
        public async Task<GlossaryDTO> GetObject(int id, CancellationToken ct = new CancellationToken())
        {
            var definitions = await GetAllCustomFields(ct);
            var entity = await RepositoryContext.Databases.Where(x => x.DatabaseId == id && 
                x.Class.Equals(glossaryClass)).FirstOrDefaultAsync(ct);

            if (entity == null)
                ThrowGlossaryNotFoundException(id);
            var dto = new GlossaryDTOBuilder(entity).Default()
                .JoinCustomFieldsWithDefinitions(definitions)
                .JoinDescriptionFormatted()
                .JoinMetadata()
                .Build();
            // Containers come from the same class-scoped lookup as GetContainers.
            dto.LinkedContainers = await GetContainers(id, ct);
            return dto;
        }

        public async Task<CollectionDTO<GlossaryEntryDTO>> GetEntries(SieveModel sieveModel, CancellationToken ct = new CancellationToken())
        {
            return await glossaryEntriesService.GetGlossaryEntriesGrid(sieveModel, ct);
        }

        public async Task<int> GetEntriesCount(SieveModel sieveModel, CancellationToken ct = new CancellationToken())
        {
            return await glossaryEntriesService.GetGlossaryEntriesCountAsync(sieveModel, ct);
        }
 
        public async Task<CollectionDTO<GlossaryEntryDTO>> GetGlossaryDiagramData(int glossaryId, 
            CancellationToken ct = default)
        {
            // The id is validated before the diagram query is delegated.
            CheckingParameters.CheckIfNonNegativeId(glossaryId);
            return await glossaryEntriesService.GetGlossaryDiagramData(glossaryId, ct);
        }

        /// <summary>
        /// Feedback is scoped by object id together with the glossary class string.
        /// </summary>
        public Task<IEnumerable<CommunityObjectDTO>> GetFeedback(int objectId,
          CollectionFeedbackParameters parameters = null, CancellationToken ct = default)
        {
            return feedbackService.GetObjects(objectId, glossaryClass, parameters, ct);
        }

        public Task<FeedbackCountsDTO> GetFeedbackCount(int objectId, CollectionFeedbackParameters parameters = null, CancellationToken ct = default)
        {
            return feedbackService.GetCounts(objectId, glossaryClass, parameters, ct);
        }
        
        /// <summary>
        /// A missing id does not throw here. The builder receives a null description instead.
        /// </summary>
        public async Task<DescriptionDTO> GetDescription(int objectId, CancellationToken ct = default)
        {
            var result = await RepositoryContext.Databases.FirstOrDefaultAsync(x => x.DatabaseId == objectId &&
                                                                                    x.Class.Equals(glossaryClass), ct);
            return new DescriptionDTOBuilder()
                .JoinDescriptionFormatted(result?.Description).Description;
        }

        public Task<LinkedContainersDTO> GetContainers(int id, CancellationToken ct = new CancellationToken())
        {
            return linkedContainersService.Get(glossaryClass, id, ct);
        }

        /// <summary>
        /// A custom field is visible for glossaries only when DocumentationVisibility is true.
        /// False, and null if the column allows it, both exclude the field.
        /// </summary>
        protected override System.Linq.Expressions.Expression<Func<CustomFields, bool>> GetVisibilityPredicate()
        {
            return customField => customField.DocumentationVisibility == true;
        }


        /// <summary>
        /// The object type argument is discarded, and the row is found by id alone and returned as
        /// CustomFieldsData.
        /// </summary>
        protected override async Task<CustomFieldsData> GetCustomFieldsData(int id, SharedObjectTypeEnum.ObjectType _)
        {
            CheckingParameters.CheckIfNonNegativeId(id);
            var item = await RepositoryContext.Databases.FirstOrDefaultAsync(x => x.DatabaseId == id);
            // A missing row ends in ObjectNotFoundException rather than returning null.
            if (item == null)
                ThrowGlossaryNotFoundException(id);

            return item;
        }

        private static void ThrowGlossaryNotFoundException(int id)
        {
            throw new ObjectNotFoundException($"Glossary with provided ID ({id}) does not exist.");
        }

        /// <summary>
        /// Returns null when documentation view is denied or the CommunityView permission check
        /// fails. Otherwise it returns the rating widget data for this glossary.
        /// </summary>
        private async Task<RatingDTO> GetRatingDTO(Databases glossary, bool documentationView, CancellationToken ct)
        {
            if (!documentationView)
                return null;
            return await HasPermission(glossary.DatabaseId, RoleAction.CommunityView)
                ? await widgetDataService.GetForObject(glossaryClass, glossary.DatabaseId, ct)
                : null;
        }

        /// <summary>
        /// Collects the ids whose DocumentationView value equals 1 and hands them, wrapped as
        /// IntResult, to the shared clearing tool. GetValueOrDefault turns null into 0, so null
        /// never counts as restricted. For example, {ObjectId 5, DocumentationView 1} and {ObjectId
        /// 7, DocumentationView null} pass only 5.
        /// </summary>
        private static void ClearRestrictedDatabasesData(IEnumerable<PermissionsObjectFullModel> permissions, List<GlossaryDTO> dtos)
        {
            var restrictedDatabases = permissions.Where(x => x.DocumentationView.GetValueOrDefault() == 1).Select(x=>new IntResult()
            {
                Result = x.ObjectId
            });
            
            // The shared tool does the blanking of the matching DTOs in place.
            DatabasePermissionTools.ClearRestrictedDatabasesData(restrictedDatabases, dtos);
        }
    }
}
