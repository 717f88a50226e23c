/*
 * Reads SQL Server trigger metadata from the repository context and turns it into trigger DTOs for
 * detail pages, lists, counts, scripts, display names, dependencies and feedback. Single-trigger
 * reads query by TriggerId, throw ObjectNotFoundException when no row matches, then add custom
 * field definitions, data sources, permissions or rating before a TriggerDTOBuilder builds the
 * result. List reads fetch the badges for every listed trigger in one call and look each one up by
 * id and type. Permissions come from the injected trigger permission service, and list permissions
 * are resolved through each trigger's parent table. The base class supplies the custom field
 * lookups and uses the two protected overrides to load a trigger's custom field data and pick the
 * fields visible on triggers.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Application.Features.Badges.Services;
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.Assets.Repository.Services;
using Brivitro.CommonModels.Builders.Models;
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.CommonModels.Models.Dependencies;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.Dependencies;
using Brivitro.Repository.Services.Features.Dependencies.DTO;
using Brivitro.Repository.Services.Features.Dependencies.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Triggers.Builders;
using Brivitro.Repository.Services.Features.DatabaseObjects.Triggers.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Triggers.Interfaces;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Persistence;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Tools;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using Sieve.Models;
using Sieve.Services;
using Brivitro.Persistence.Sieve;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Features.Badges.Models;
using static Brivitro.Repository.EntityFrameworkModel.Models.BadgeLinks;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Triggers.Services
{
    using Tables = Brivitro.Repository.EntityFrameworkModel.Models.Tables;
    public class TriggersService : ObjectCustomFieldsService, ITriggersService
    {
        /// <summary>
        /// Used only to forward the uses and used-by dependency queries, with the root database id
        /// passed first.
        /// </summary>
        private readonly IDependenciesService dependenciesService;
        private readonly IObjectCollectionFeedbackService feedbackService;
        private readonly IBadgeLinksQueryService badgeLinksQueryService;
        /// <summary>
        /// Holds the rating service, which GetRatingDTO queries only when the caller may view
        /// community content.
        /// </summary>
        private readonly IRatingService widgetService;
        /// <summary>
        /// Holds the ITriggersPermissionService given to the constructor, typed by its object
        /// permission interface.
        /// </summary>
        private readonly IObjectPermissionService permissionService;
        private readonly ISieveProcessor sieveProcessor;
        private readonly IUnitOfWork unitOfWork;

        /// <summary>
        /// The string form of the Trigger object type, used as the type key for badge lookups,
        /// feedback, rating and display names.
        /// </summary>
        private readonly string objectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Trigger);

        public TriggersService(
            RepositoryDbContext repositoryContext,
            IDependenciesService dependenciesService,
            IRatingService feedbackWidgetDataService,
            ITriggersPermissionService triggersPermissionService,
            IObjectCollectionFeedbackService objectCollectionFeedbackService,
            IBadgeLinksQueryService badgeLinksQueryService,
            ISieveProcessor sieveProcessor,
            IUnitOfWork unitOfWork)
            : base(repositoryContext)
        {
            this.dependenciesService = dependenciesService;
            this.feedbackService = objectCollectionFeedbackService;
            this.badgeLinksQueryService = badgeLinksQueryService;
            this.sieveProcessor = sieveProcessor;
            this.unitOfWork = unitOfWork;
            this.widgetService = feedbackWidgetDataService;
            this.permissionService = triggersPermissionService;
        }

        /// <summary>
        /// Loads four things in turn: the projected trigger, all custom field definitions, all data
        /// sources and the ScriptsView permission. The permission flag is handed to SetScript, and
        /// the data sources are used with the trigger's table to set the parent object.
        /// </summary>
        public async Task<TriggerDTO> GetObject(int id, CancellationToken cancellationToken = default)
        {
            // Rejects a negative id before any query is run.
            CheckingParameters.CheckIfNonNegativeId(id);

            var trigger = await RepositoryContext.Triggers
                    .Where(x => x.TriggerId == id)
                    .Select(TriggersProjections.GetObjectProjection)
                    .FirstOrDefaultAsync(cancellationToken);

            if (trigger is null)
            {
                // This helper always throws, so the code after this block only runs when a trigger
                // was found.
                ThrowTriggerNotFoundException(id);
            }

            var definitions = await GetAllCustomFields(cancellationToken);
            var dataSources = await GetDataSources(cancellationToken);
            var hasScript = await permissionService.IsUserPermittedToSpecificActionsAsync(id, RoleActionType.RoleAction.ScriptsView);

            return new TriggerDTOBuilder()
                .SetBaseData(trigger)
                .SetMetadata(trigger)
                .SetDescription(trigger)
                .SetCustomFieldsWithDefinitions(trigger, definitions)
                .SetScript(trigger, hasScript)
                .SetParentObject(trigger?.Table, dataSources)
                .Build();
        }

        /// <summary>
        /// Lighter than GetObject: no id check, no metadata, custom fields or script. A rating is
        /// added after Build because the builder chain does not set it.
        /// </summary>
        public async Task<TriggerDTO> GetPageData(int id, CancellationToken cancellationToken = default)
        {
            var trigger = await RepositoryContext.Triggers
                    .Where(x => x.TriggerId == id)
                    .Select(TriggersProjections.GetPageDataProjection)
                    .FirstOrDefaultAsync(cancellationToken);

            if (trigger is null)
            {
                ThrowTriggerNotFoundException(id);
            }

            var dataSources = await GetDataSources(cancellationToken);

            var dto = new TriggerDTOBuilder()
                .SetBaseData(trigger)
                .SetDescription(trigger)
                .SetParentObject(trigger?.Table, dataSources)
                .Build();
            // Stays null when the user lacks CommunityView permission on this trigger.
            dto.Rating = await GetRatingDTO(trigger, cancellationToken);
            return dto;
        }

        public async Task<string> GetDisplayName(int id, string objectClass)
        {
            var trigger = await RepositoryContext.Triggers
                .Where(x => x.TriggerId == id)
                .Select(x => new { x.Name })
                .FirstOrDefaultAsync();

            // If no trigger has this id, FirstOrDefaultAsync returns null and the method throws
            // ObjectNotFoundException before trigger.Name is read.
            if (trigger is null)
            {
                ThrowTriggerNotFoundException(id);
            }

            // Only the object type and the trigger name are supplied; the three other name parts
            // are passed as null.
            return DisplayNameHelper.GetFeedbackLinkObjectDisplayName(
                objectType,
                null,
                trigger.Name,
                null,
                null
            );
        }

        public async Task<bool> HasPermission(int id, RoleActionType.RoleAction roleAction)
        {
            // Asks the trigger permission service directly, keyed by the trigger id.
            return await permissionService.IsUserPermittedToSpecificActionsAsync(
                id,
                roleAction);
        }

        public async Task<IEnumerable<RoleActionType.RoleAction>> GetPermissions(int id)
        {
            var permissions = await permissionService.GetObjectPermissionsAsync(id);
            // GetValidActions reduces the permission object returned by the service to the list of
            // actions the caller gets.
            return permissions.GetValidActions();
        }

        /// <summary>
        /// Builds DTOs for triggers the caller has already loaded, adding badges and per-trigger
        /// permissions that GetTriggers does not set. The Select is deferred, so each builder runs
        /// only when the collection is enumerated.
        /// </summary>
        public async Task<CollectionDTO<TriggerDTO>> ProcessTriggers(IList<Repository.EntityFrameworkModel.Models.Triggers> triggers,
            CancellationToken cancellationToken = default)
        {
            var definitions = await GetAllCustomFields(cancellationToken);

            // Returns a dictionary keyed by TriggerId, so a TriggerId that appears twice in the
            // list makes ToDictionary throw.
            var triggerPermissions = await GetPermissions(triggers);
            // Fetches badges for all listed triggers in one call instead of one call per trigger.
            var badges = await badgeLinksQueryService.GetBadgeDefinitionsFiltered(
                triggers.Select(trigger => new ObjectIdWithType(trigger.TriggerId, objectType)), 
                cancellationToken);
            
            var collection = triggers.Select(trigger => new TriggerDTOBuilder()
                .SetBaseData(trigger)
                .SetMetadata(trigger)
                .SetDescription(trigger)
                .SetCustomFields(trigger, definitions)
                .SetBadgeDefinitions(badges.GetValueOrEmptyList(trigger.TriggerId, objectType))
                .SetPermissions(trigger, triggerPermissions)
                .Build());
            // The definitions go out with the collection so the client gets the custom field
            // schema along with the values.
            var definitionsDTO = MapToDTO(definitions);

            return new CollectionDTO<TriggerDTO>(collection, definitionsDTO);
        }

        public async Task<IEnumerable<DependencyObjectDTO>> GetUsesDependencies(
            DependencyInformation dependencyInformation,
            int rootDatabaseId)
        {
            return await dependenciesService.GetUsesDependencies(rootDatabaseId, dependencyInformation);
        }

        public async Task<IEnumerable<DependencyObjectDTO>> GetUsedByDependencies(
            DependencyInformation dependencyInformation,
            int rootDatabaseId)
        {
            return await dependenciesService.GetUsedByDependencies(rootDatabaseId, dependencyInformation);
        }

        /// <summary>
        /// Returns one Sieve-processed page of triggers with their tables included, plus the custom
        /// field definitions. Permissions are not set here.
        /// </summary>
        public async Task<CollectionDTO<TriggerDTO>> GetTriggers(SieveModel sieveModel, CancellationToken cancellationToken = default)
        {
            var definitions = await GetAllCustomFields(cancellationToken);
            var definitionsDTO = MapToDTO(definitions);

            IIncludableQueryable<Repository.EntityFrameworkModel.Models.Triggers, Tables> query = RepositoryContext.Triggers.Include(trigger => trigger.Table);

            // Sieve applies the model's filtering, sorting and paging. ToListAsync runs the query,
            // so the badge lookup below only covers the triggers on this page.
            var triggers = await sieveProcessor.Apply(sieveModel, query).ToListAsync(cancellationToken);

            var badges = await badgeLinksQueryService.GetBadgeDefinitionsFiltered(
                triggers.Select(trigger => new ObjectIdWithType(trigger.TriggerId, objectType)), 
                cancellationToken);
            var collection = triggers.Select(trigger => new TriggerDTOBuilder()
                .SetBaseData(trigger)
                .SetMetadata(trigger)
                .SetDescription(trigger)
                .SetCustomFields(trigger, definitions)
                .SetBadgeDefinitions(badges.GetValueOrEmptyList(trigger.TriggerId, objectType))
                .Build());

            return new CollectionDTO<TriggerDTO>(collection, definitionsDTO);
        }

        public async Task<int> GetTriggerCount(SieveModel sieveModel, CancellationToken ct = default)
        {
            // Only filtering is applied, so the count covers every matching trigger and not just
            // one page. For example, 45 matches with page size 20 gives 45, not 20.
            var query = sieveProcessor.ApplyFiltering(sieveModel, RepositoryContext.Triggers);

            return await query.CountAsync(ct);
        }

        /// <summary>
        /// Reads only the Definition column instead of loading the whole entity.
        /// </summary>
        public async Task<ScriptDTO> GetScript(int id, CancellationToken ct = default)
        {
            CheckingParameters.CheckIfNonNegativeId(id);

            var triggerScript = await RepositoryContext
                .Triggers
                .Where(x => x.TriggerId == id)
                .Select(x => x.Definition)
                .FirstOrDefaultAsync(ct);

            // A null here means either no trigger has this id or its Definition is null; both
            // cases raise the not-found exception.
            if (triggerScript is null)
            {
                ThrowTriggerNotFoundException(id);
            }

            return new ScriptDTO(triggerScript);
        }

        /// <summary>
        /// Called by the base class to load the entity whose custom field values it reads. The full
        /// tracked entity is loaded, not a projection.
        /// </summary>
        protected override async Task<CustomFieldsData> GetCustomFieldsData(int id, SharedObjectTypeEnum.ObjectType type)
        {
            CheckingParameters.CheckIfNonNegativeId(id);

            var trigger = await RepositoryContext.Triggers
                .FirstOrDefaultAsync(x => x.TriggerId == id);

            if (trigger is null)
            {
                ThrowTriggerNotFoundException(id);
            }

            // The null-forgiving operator is needed because the compiler cannot tell that
            // ThrowTriggerNotFoundException never returns.
            return trigger!;
        }

        protected override System.Linq.Expressions.Expression<Func<CustomFields, bool>> GetVisibilityPredicate()
        {
            // The base class uses this to keep only custom fields flagged as visible on triggers.
            return customField => customField.TriggerVisibility == true;
        }

        /// <summary>
        /// Always throws; the message includes the id that was asked for.
        /// </summary>
        private void ThrowTriggerNotFoundException(int id)
        {
            throw new ObjectNotFoundException($"Trigger with provided ID ({id}) does not exist.");
        }

        /// <summary>
        /// Forwards to the shared feedback service with this service's object type string.
        /// </summary>
        public Task<IEnumerable<CommunityObjectDTO>> GetFeedback(int objectId, 
            CollectionFeedbackParameters parameters = null, 
            CancellationToken ct = default) =>
        feedbackService.GetObjects(objectId, objectType, parameters, ct);

        /// <summary>
        /// Same forwarding as GetFeedback, but for the feedback counts.
        /// </summary>
        public Task<FeedbackCountsDTO> GetFeedbackCount(int objectId, 
            CollectionFeedbackParameters parameters = null, 
            CancellationToken ct = default) =>
            feedbackService.GetCounts(objectId, objectType, parameters, ct);

        /// <summary>
        /// Checks CommunityView for this trigger first and only asks the rating service if it is
        /// allowed, so users without that right get a null rating.
        /// </summary>
        private async Task<RatingDTO> GetRatingDTO(Repository.EntityFrameworkModel.Models.Triggers trigger, CancellationToken ct)
        {
            return await HasPermission(trigger.TriggerId, RoleActionType.RoleAction.CommunityView)
                ? await widgetService.GetForObject(objectType, trigger.TriggerId, ct)
                : null;
        }

        private Task<IList<SimpleDataSourceModel>> GetDataSources(CancellationToken cancellationToken = default)
        {
            // Loads every data source without a permission filter. The list is used only to
            // resolve the trigger's parent object, and it is fetched again on each call.
            return unitOfWork.DataSourcesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceModel>(cancellationToken);
        }

        /// <summary>
        /// Trigger permissions come from the parent table. Distinct table ids are sent in one
        /// request, then each trigger is mapped to its table's actions. For example, triggers 5 and
        /// 6 on table 10 lead to one lookup for table 10 and give {5: actions of 10, 6: actions of
        /// 10}.
        /// </summary>
        private async Task<IDictionary<int, RoleActionType.RoleAction[]>> GetPermissions(IList<Repository.EntityFrameworkModel.Models.Triggers> triggers)
        {
            var triggerPermissions = await permissionService.GetObjectsFullPermissionsAsync(
                    triggers.Select(trigger => trigger.TableId).Distinct());

            return triggers.ToDictionary(
                    trigger => trigger.TriggerId,
                    trigger => PermissionTools.GetPermittedActions(trigger.TableId, triggerPermissions));
        }
    }
}
