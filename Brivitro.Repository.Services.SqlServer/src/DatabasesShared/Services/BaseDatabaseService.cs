/*
 * Base service for listing, counting and describing database records of one class, held in
 * databaseClass, which a derived class must set before any call because every class filter,
 * feedback type, custom-field key and badge key reads it. Most list and count methods first load
 * the current user's global permission record, then restrict Databases, Tables or Reports by that
 * user's visibility before Sieve filtering, sorting and paging are applied. GetObjectsAsync also
 * projects the documentation-visible custom fields into each row and attaches badge definitions
 * after mapping to DTOs. Table and report listings hand their projected rows to
 * tablesEntityService or reportsEntityService to build the final collection. Feedback, permission
 * and description calls either delegate to injected services or read a single database row.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.CommonModels.Portal.AI;
using Brivitro.CommonModels.Portal.Lineage.ColumnLineage;
using Brivitro.CommonModels.Portal.TablesColumns;
using Brivitro.CommonModels.Shared.Helpers;
using Brivitro.CommonModels.Shared.Models.Import.External.InputModels;
using Brivitro.CommonModels.Shared.OpenApi.Models.RelatedConcepts.ColumnsDefinedBy;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.ForeignKeys.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.ForeignKeys.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Queries;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Services.DataLineage;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces;
using Brivitro.Repository.Services.SqlServer;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Columns.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.ForeignKeys.Queries;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Tables.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.DatabasesShared.Services;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Models;
using Brivitro.Repository.Services.SqlServer.Features.ObjectCollection.Services;
using Brivitro.Repository.Services.SqlServer.Features.ProcedureParameters.Repositories.Queries;
using Brivitro.Repository.Services.SqlServer.Features.ReportingObjects.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.TablesColumns.Repositories.Queries;
using Brivitro.Repository.Services.SqlServer.Projections;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabasesShared.Services
{
    using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;
    using global::Brivitro.Application.Features.Badges.Services;
    using global::Brivitro.Application.Features.Permissions.Extensions;
    using global::Brivitro.Application.Features.Permissions.Interfaces;
    using global::Brivitro.CommonModels.AI.SmartMatching.Keywords.Output;
    using global::Brivitro.CommonModels.Enums;
    using global::Brivitro.CommonModels.Portal.Data;
    using global::Brivitro.CommonModels.Shared;
    using global::Brivitro.CommonModels.Shared.Helpers.Links;
    using global::Brivitro.Persistence;
    using static global::Brivitro.Persistence.Common.Enums.RoleActionType;
    using global::Brivitro.Persistence.Common.Helpers;
    using global::Brivitro.Persistence.Common.Models;
    using global::Brivitro.Persistence.Features.Badges.Models;
    using global::Brivitro.Persistence.Features.Badges.Models.Enums;
    using global::Brivitro.Persistence.Features.Permissions.Extensions;
    using global::Brivitro.Persistence.Paging.Repository;
    using global::Brivitro.Persistence.Sieve;
    using global::Brivitro.Repository.EntityFrameworkModel.Context;
    using global::Brivitro.Repository.EntityFrameworkModel.Interfaces;
    using global::Brivitro.Repository.Services.Features.Api.Controllers.Databases;
    using global::Brivitro.Repository.Services.Features.Api.Controllers.Databases.Enums;
    using global::Brivitro.Repository.Services.Features.Api.Controllers.Databases.Services;
    using global::Brivitro.Repository.Services.Features.DatabaseCustomFields.Services.Data;
    using global::Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject.Extensions;
    using global::Brivitro.Repository.Services.Features.Databases.Builders;
    using global::Brivitro.Repository.Services.Features.Databases.Extensions;
    using global::Brivitro.Repository.Services.Features.DatabasesShared.DTO;
    using global::Brivitro.Repository.Services.Features.DatabasesShared.Extensions;
    using global::Brivitro.Repository.Services.Features.Exports.DTO;
    using global::Brivitro.Repository.Services.Features.Feedback;
    using global::Brivitro.Repository.Services.Features.Feedback.DTO;
    using global::Brivitro.Repository.Services.Features.Feedback.Interfaces;
    using global::Brivitro.Repository.Services.Features.FullTextSearches;
    using global::Brivitro.Repository.Services.Features.ReportingObjects.DTO;
    using global::Brivitro.Repository.Services.Features.ReportingObjects.Interfaces;
    using global::Brivitro.Repository.Services.Interfaces;
    using global::Brivitro.Repository.Services.Settings;
    using global::Brivitro.Repository.Services.SqlServer.Services;
    using global::Brivitro.Repository.Services.Tools.Compressors;
    using global::Brivitro.Shared.Enums;
    using global::Brivitro.Shared.Enums.SearchResultType;
    using global::Brivitro.Shared.Enums.SharedObjectType;
    using global::Brivitro.Shared.Providers;
    using global::Brivitro.UserContext.Features.User;
    using Microsoft.EntityFrameworkCore;
    using System.Linq;
    using System.Text.Json;
    using global::Brivitro.Shared.DatabasesSupport;
    using global::Brivitro.Repository.Services.Features.DatabasesShared.Builders;

    /// <summary>
    /// Derived services plug into ObjectCustomFieldsService through the two overrides near the end,
    /// GetVisibilityPredicate and GetCustomFieldsData.
    /// </summary>
    public abstract class BaseDatabaseService : ObjectCustomFieldsService, IBaseDatabasesService
    {
        protected readonly Sieve.Services.ISieveProcessor sieveProcessor;
        protected readonly ITablesEntityService tablesEntityService;
        private readonly IReportsEntityService reportsEntityService;
        protected readonly IBadgeLinksQueryService badgeLinksQueryService;
        protected readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Not readonly and not assigned in the constructor, so it stays null until a derived class
        /// assigns it; every query and lookup below uses it as the class key.
        /// </summary>
        protected string databaseClass;

        /// <summary>
        /// Typed as the general object permission service but assigned the database-specific
        /// permission service received by the constructor.
        /// </summary>
        protected readonly IObjectPermissionService permissionService;
        protected readonly ILinkedContainersService linkedContainersService;
        protected readonly ICurrentUserService currentUserService;
        private readonly IObjectCollectionFeedbackService feedbackService;

        /// <summary>
        /// repositoryContext goes to the base class and is reached here through RepositoryContext;
        /// the remaining services are stored without checks.
        /// </summary>
        protected BaseDatabaseService(
            RepositoryDbContext repositoryContext,
            Application.Features.Permissions.Interfaces.Assets.IDatabasePermissionService databasePermissionService,
            ILinkedContainersService linkedContainersService,
            ICurrentUserService currentUserService,
            IObjectCollectionFeedbackService feedbackService,
            Sieve.Services.ISieveProcessor sieveProcessor,
            ITablesEntityService tablesEntityService,
            IReportsEntityService reportsEntityService,
            IBadgeLinksQueryService badgeLinksQueryService,
            IUnitOfWork unitOfWork)
            : base(repositoryContext)
        {
            this.linkedContainersService = linkedContainersService;
            this.currentUserService = currentUserService;
            this.permissionService = databasePermissionService;
            this.feedbackService = feedbackService;
            this.sieveProcessor = sieveProcessor;
            this.tablesEntityService = tablesEntityService;
            this.reportsEntityService = reportsEntityService;
            this.badgeLinksQueryService = badgeLinksQueryService;
            this.unitOfWork = unitOfWork;
        }
        /// <summary>
        /// Only five columns are read from the database; the CheckIfTypeIsSupported test runs in
        /// memory after ToListAsync, so unsupported types are loaded and then dropped. For example,
        /// 10 visible rows of which 2 have unsupported types yield 8 DTOs.
        /// </summary>
        public async Task<IEnumerable<BaseDatabaseDTO>> GetListByAnyDocumentationViewPermission(CancellationToken cancellationToken = default)
        {
            // Loaded once and passed into the visibility filter, so the query sees the permissions
            // the user holds at the time of this call.
            var globalPermissionsUserAccess = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

            return (
                await RepositoryContext.Databases
                .FilterByClass(databaseClass)
                .FilterByVisibility(RepositoryContext, currentUserService, globalPermissionsUserAccess, databaseClass)
                .CustomOrderBy(Brivitro.Repository.Services.Enums.OrderByEnum.Default)
                .Select(x => new Databases()
                {
                    DatabaseId = x.DatabaseId,
                    Title = x.Title,
                    Name = x.Name,
                    Class = x.Class,
                    Type = x.Type
                })
                .ToListAsync(cancellationToken))
                .Where(x => Brivitro.Shared.DatabasesSupport.DatabaseSupportFactoryShared.CheckIfTypeIsSupported(x.Type))
                .SelectDTO();
        }

        /// <summary>
        /// Returns one page of visible databases of this class with custom fields and badges, plus
        /// a total taken from the count step rather than from the page.
        /// </summary>
        public async Task<CollectionDTO<BaseDatabaseDTO>> GetObjectsAsync(
            Sieve.Models.SieveModel sieveModel,
            CancellationToken cancellationToken = default)
        {
            var globalPermissionsUserAccess = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

            // DifferentSchema descending is the base ordering given to the count step and to the
            // later Sieve apply.
            var data = RepositoryContext.Databases
                .FilterByClass(databaseClass)
                .FilterByVisibility(RepositoryContext, currentUserService, globalPermissionsUserAccess, databaseClass)
                .OrderByDescending(x => x.DifferentSchema);

            // dataWithCount.Count becomes TotalElements, while dataWithCount.Query is what the
            // next Apply sorts and pages.
            var dataWithCount = sieveProcessor.ApplyCount(sieveModel, data);
            // The second Apply uses this copy of the model with its filtering removed, while the
            // name search below still reads the original sieveModel.
            var sieveModelForMap = SieveProcessorExtensions.RemoveFiltering(sieveModel);

            // The dictionary holds a single entry keyed by databaseClass, so the search below
            // selects exactly that class's visible custom fields.
            var customFieldsDictionary = await GetCustomFieldsDictionary(default, cancellationToken);
            var customFields = await customFieldsDictionary
                .SearchForCustomFields(g => g.Key == databaseClass);

            // Each projected row carries the database and its custom field values together, so
            // custom fields are fetched in the same query as the page.
            var databasesData = await this.sieveProcessor
                .Apply(sieveModelForMap, dataWithCount.Query)
                .Select(ObjectDatabaseWithCustomFieldsQuery.GetObjectsProjection(customFields))
                .SearchWhereExpression(RepositoryContext.Databases.GetObjectNamesSearchExpression(sieveModel, false))
                .ToListAsync(cancellationToken);

            // Rows whose Database is null are dropped here, so the page can hold fewer DTOs than
            // the page size while TotalElements is unchanged.
            var dtos = databasesData
                     .Where(x => x.Database is not null)
                     .Select(x => new BaseDatabaseDTOMapper().Map<BaseDatabaseDTO>(x.Database, x.CustomFields))
                     .ToList();

            // Badges are added after mapping because they are looked up by the DTO ids of the
            // finished page.
            await SetBadgesDTO(dtos, cancellationToken: cancellationToken);

            return new CollectionDTO<BaseDatabaseDTO>
            {
                Objects = dtos,
                TotalElements = dataWithCount.Count
            };
        }

        /// <summary>
        /// Counts visible databases of this class after Sieve filtering only; no sorting, paging or
        /// name-search expression is applied.
        /// </summary>
        public async Task<int> GetObjectCountAsync(
            Sieve.Models.SieveModel sieveModel,
            CancellationToken cancellationToken = default)
        {
            var globalPermissionsUserAccess = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

            var data = RepositoryContext.Databases
                .AsNoTracking()
                .FilterByClass(databaseClass)
                .FilterByVisibility(RepositoryContext, currentUserService, globalPermissionsUserAccess, databaseClass);

            return await sieveProcessor
                .ApplyFiltering(sieveModel, data)
                .CountAsync(cancellationToken);
        }

        /// <summary>
        /// No visibility filter is applied, so every database of this class is returned whatever
        /// the current user may see, ordered by Title.
        /// </summary>
        public async Task<IEnumerable<BaseDatabaseDTO>> GetAllObjectsAsync(CancellationToken cancellationToken = default)
        {
            // The supported-type filter and the mapping run in memory on a deferred LINQ sequence,
            // so each enumeration of the result maps the rows again into new DTOs.
            return (await (RepositoryContext.Databases
                    .FilterByClass(databaseClass)
                    .OrderBy(x => x.Title)
                    .Select(x => new Databases()
                    {
                        DatabaseId = x.DatabaseId,
                        Name = x.Name,
                        Title = x.Title,
                        Type = x.Type,
                        Class = x.Class,
                        DifferentSchema = x.DifferentSchema,
                    })
                    .ToListAsync(cancellationToken)))
                    .Where(x => Brivitro.Shared.DatabasesSupport.DatabaseSupportFactoryShared.CheckIfTypeIsSupported(x.Type))
                    .Select(x =>
                        new BaseDatabaseDTOMapper().Map<BaseDatabaseDTO>(x));

        }

        /// <summary>
        /// With onlyForLookups set, feedback is read under the fixed type "LOOKUP_DATABASE" instead
        /// of databaseClass.
        /// </summary>
        public Task<IEnumerable<CommunityObjectDTO>> GetFeedback(
            int objectId,
            bool onlyForLookups = false,
            CollectionFeedbackParameters parameters = null,
            CancellationToken cancellationToken = default)
        {
            return feedbackService.GetObjects(objectId, onlyForLookups ? "LOOKUP_DATABASE" : databaseClass, parameters, cancellationToken);
        }

        /// <summary>
        /// Uses the same type choice as GetFeedback, so counts match the objects that GetFeedback
        /// returns for the same arguments.
        /// </summary>
        public Task<FeedbackCountsDTO> GetFeedbackCount(
            int objectId,
            bool onlyForLookups = false,
            CollectionFeedbackParameters parameters = null,
            CancellationToken cancellationToken = default)
        {
            return feedbackService.GetCounts(objectId, onlyForLookups ? "LOOKUP_DATABASE" : databaseClass, parameters, cancellationToken);
        }

        /// <summary>
        /// The row is found by id alone, without the class filter used in GetDescription, and only
        /// its Title is read.
        /// </summary>
        public async Task<string> GetDisplayName(int id, string objectType)
        {
            var dbFromRepo = await RepositoryContext.Databases
                .Where(x => x.DatabaseId == id)
                .Select(x => new
                {
                    x.Title,
                })
                .FirstOrDefaultAsync();

            // The title is combined with databaseClass by the display-name helper; the other name
            // parts are passed as null.
            return Repository.Services.Tools.DisplayNameHelper.GetFeedbackLinkObjectDisplayName(databaseClass, null, null, dbFromRepo.Title, null, null, true);
        }

        /// <summary>
        /// Delegates the check for one action on one database id to the permission service.
        /// </summary>
        public async Task<bool> HasPermission(int id, RoleAction roleAction)
        {
            return await permissionService.IsUserPermittedToSpecificActionsAsync(id, roleAction);
        }

        /// <summary>
        /// Loads the full permission set for the id and returns only the actions it reports as
        /// valid.
        /// </summary>
        public async Task<IEnumerable<RoleAction>> GetPermissions(int id)
        {
            IPermissionsFull permissions = await permissionService.GetObjectPermissionsAsync(id);
            return permissions.GetValidActions();
        }

        /// <summary>
        /// Filters by both id and class, so an id belonging to another class finds nothing and the
        /// builder receives a null description.
        /// </summary>
        public async Task<Repository.Services.DTO.DescriptionDTO> GetDescription(int objectId, CancellationToken cancellationToken = default)
        {
            var databaseFromRepository = await RepositoryContext.Databases
                .Where(x => x.DatabaseId == objectId && x.Class == databaseClass)
                .Select(x => new Databases
                {
                    DatabaseId = objectId,
                    Description = x.Description,
                    Class = x.Class
                })
                .FirstOrDefaultAsync(cancellationToken);

            return new Repository.Services.Builders.DescriptionDTOBuilder()
                .JoinDescriptionFormatted(databaseFromRepository?.Description)
                .Description;
        }

        /// <summary>
        /// Lists tables visible in the documentation view, pages them with Sieve and passes the
        /// rows to tablesEntityService for the requested object type.
        /// </summary>
        public async Task<CollectionDTO<TablesEntityDTO>> GetTableEntities(
            Sieve.Models.SieveModel sieveModel,
            CancellationToken cancellationToken = default)
        {
            var globalPermissionsUserAccess = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

            var tablesQuery = RepositoryContext.Tables.FilterByDocumentationView(RepositoryContext, currentUserService, globalPermissionsUserAccess);

            // The display-name order is only a default; when the model carries sorts, Sieve's
            // sorting applies instead.
            if(string.IsNullOrEmpty(sieveModel.Sorts))
            {
                tablesQuery = tablesQuery.OrderByDisplayName();
            }

            // The object type comes from the Sieve filter string under "objectType"; since .Value
            // is read below, the filters must carry a value that StringToType maps.
            var objectTypeString = Brivitro.Persistence.Sieve.SieveParameterExtractor.GetStringFromFilters(sieveModel, "objectType");
            var objectType = SharedObjectTypeEnum.StringToType(objectTypeString);

            // Filtering, sorting and paging are all applied in one call before the projection, so
            // only one page of rows is loaded.
            var tabels = await sieveProcessor.Apply(sieveModel, tablesQuery, applyFiltering: true, applySorting: true, applyPagination: true)
                .Select(TablesQueryProjections.GetObjectsProjection)
                .ToListAsync(cancellationToken);

            return await tablesEntityService.ProcessTables(objectType.Value, tabels, cancellationToken);
        }

        /// <summary>
        /// Counts with Sieve filtering applied before the documentation-view filter and without
        /// paging, giving the total for the listing above.
        /// </summary>
        public async Task<int> GetTableEntitiesCount(
            Sieve.Models.SieveModel sieveModel,
            CancellationToken cancellationToken = default)
        {
            var globalPermissionsUserAccess = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

            return await sieveProcessor.ApplyFiltering(
                    sieveModel,
                    RepositoryContext.Tables)
                    .FilterByDocumentationView(RepositoryContext, currentUserService, globalPermissionsUserAccess)
                    .CountAsync(cancellationToken);
        }

        /// <summary>
        /// Same flow as GetTableEntities over Reports, with a database id also taken from the
        /// filters and passed to reportsEntityService.
        /// </summary>
        public async Task<CollectionDTO<ReportDTO>> GetReportEntities(
            Sieve.Models.SieveModel sieveModel,
            CancellationToken cancellationToken = default)
        {
            var globalPermissionsUserAccess = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

            var reportsQuery = RepositoryContext.Reports.FilterByDocumentationView(RepositoryContext, currentUserService, globalPermissionsUserAccess);
           
            // As for tables, the display-name order is used only when no sorts are given.
            if(string.IsNullOrEmpty(sieveModel.Sorts))
            {
                reportsQuery = reportsQuery.OrderByDisplayName();
            }

            var objectTypeString = Brivitro.Persistence.Sieve.SieveParameterExtractor.GetStringFromFilters(sieveModel, "objectType");
            var objectType = SharedObjectTypeEnum.StringToType(objectTypeString);
            // The id is read from the same Sieve filters as objectType and handed to
            // reportsEntityService along with it.
            int databaseId = Brivitro.Persistence.Sieve.SieveParameterExtractor.GetIntFromFilters(sieveModel, "databaseId");


            var reports = await sieveProcessor.Apply(sieveModel, reportsQuery, applyFiltering: true, applySorting: true, applyPagination: true)
                .Select(ReportsQueryProjections.GetObjectsProjection)
                .ToListAsync(cancellationToken);

            return await reportsEntityService.GetObjectsAsync(databaseId, objectType.Value, reports, cancellationToken);
        }

        /// <summary>
        /// Counts visible reports after Sieve filtering only, matching the unpaged total of
        /// GetReportEntities.
        /// </summary>
        public async Task<int> GetReportEntitiesCount(
           Sieve.Models.SieveModel sieveModel,
           CancellationToken cancellationToken = default)
        {
            var globalPermissionsUserAccess = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

            return await sieveProcessor.ApplyFiltering(
                    sieveModel,
                    RepositoryContext.Reports)
                    .FilterByDocumentationView(RepositoryContext, currentUserService, globalPermissionsUserAccess)
                    .CountAsync(cancellationToken);
        }

        /// <summary>
        /// Custom fields are limited to those flagged for documentation visibility. This predicate
        /// feeds the custom-field lookups of this service, including those in GetObjectsAsync.
        /// </summary>
        // The custom field definitions that the documentation shows, under this service's database
        // class (classification fields as the object type takes them).
        private async Task<Dictionary<string, List<CustomFields>>> GetCustomFieldsDictionary(int? objectId, CancellationToken cancellationToken)
            => new() { [databaseClass] = await GetAllCustomFields(cancellationToken) };

        /// <summary>
        /// Returned as an expression tree rather than a delegate, so it can be composed into a
        /// query; a field passes only when DocumentationVisibility equals true.
        /// </summary>
        protected override System.Linq.Expressions.Expression<Func<CustomFields, bool>> GetVisibilityPredicate() => (customField) => customField.DocumentationVisibility == true;

        /// <summary>
        /// Always throws; the message carries the requested id.
        /// </summary>
        protected void ThrowDatabaseNotFoundException(int id) => throw new ObjectNotFoundException($"Database with provided ID ({id}) does not exist.");

        /// <summary>
        /// Rejects negative ids first, then looks the database up by id alone; objectType does not
        /// narrow the lookup.
        /// </summary>
        protected override async Task<CustomFieldsData> GetCustomFieldsData(int id, SharedObjectTypeEnum.ObjectType objectType)
        {
            Repository.Services.Tools.CheckingParameters.CheckIfNonNegativeId(id);

            var databaseFromRepository = await RepositoryContext.Databases
                .FirstOrDefaultAsync(x => x.DatabaseId == id);

            if (databaseFromRepository == null)
            {
                ThrowDatabaseNotFoundException(id);
            }

            // The null-forgiving operator is needed because the compiler cannot see that
            // ThrowDatabaseNotFoundException never returns.
            return databaseFromRepository!;
        }

        /// <summary>
        /// Fetches badge definitions for the whole page in one call, keyed by id and databaseClass,
        /// then gives each DTO its own container.
        /// </summary>
        private async Task SetBadgesDTO(List<BaseDatabaseDTO> databases, CancellationToken cancellationToken = default)
        {
            var badgesDictionary = await this.badgeLinksQueryService.GetBadgeDefinitionsFiltered(
                databases.Select(database => new ObjectIdWithType(database.Id, this.databaseClass)),
                cancellationToken);

            // A DTO with no badges gets a container built from an empty list, so BadgeDefinitions
            // is set on every DTO.
            databases.ForEach(reporting =>
                reporting.BadgeDefinitions = new BadgeDefinitionsContainer(badgesDictionary.GetValueOrEmptyList(reporting.Id, this.databaseClass)));
        }
    }
}
