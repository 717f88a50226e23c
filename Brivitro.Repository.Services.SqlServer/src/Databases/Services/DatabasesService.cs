/*
 * Read operations for a single database and the objects inside it: the detail and page views, grid
 * counts and statistics, procedure and trigger lists, relationships and a count of child objects
 * by type. Direct database reads start from RepositoryDbContext sets that are narrowed by
 * documentation-view permission for the current user, usually together with the global permissions
 * loaded for that user. The narrowed queryables are then shaped by Sieve or projections and handed
 * to the procedure, trigger or relationship services, which build the DTOs. Grid, diagram, table
 * and relationship list calls go straight to other services. Each count method applies only Sieve
 * filtering to the same filtered queryable that its list method uses.
 */
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Extensions;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Sieve;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SharedDatabaseClassEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using Brivitro.Shared.ObjectTypesSupport;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.Databases.DTO;
using Brivitro.Repository.Services.Features.Databases.Extensions;
using Brivitro.Repository.Services.Features.Databases.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject.Extensions;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Interfaces;
using Brivitro.Repository.Services.Features.Df;
using Brivitro.Repository.Services.Features.Df.Interfaces;
using Brivitro.Repository.Services.Features.DiagramObject.Interfaces;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces;
using Brivitro.Repository.Services.Features.LinkedAssets.DTO;
using Brivitro.Repository.Services.Features.Relationships;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.Features.Relationships.Interfaces;
using Brivitro.Repository.Services.Features.ReportingObjects.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Triggers.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Triggers.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Procedures.Services;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Triggers;
using Brivitro.Repository.Services.SqlServer.Features.Databases.Modules;
using Brivitro.Repository.Services.SqlServer.Features.Databases.Modules.Interfaces;
using Brivitro.Repository.Services.Features.Databases;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Triggers.Modules.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.DatabasesShared.Services;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.Tools;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables;
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Application.Features.Badges.Services;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.Application.Features.BackgroundTasks.Interfaces;
using Brivitro.Persistence;
using Brivitro.Repository.Services.Features.Databases.DTO.Search;

namespace Brivitro.Repository.Services.SqlServer.Features.Databases.Services
{
    /// <summary>
    /// Adds database-specific reads on top of BaseDatabaseService, which supplies the context,
    /// permission, linked-container, sieve, table and unit-of-work members used below.
    /// </summary>
    public class DatabasesService : BaseDatabaseService, IDatabasesService
    {
        private readonly IRelationshipsService relationshipService;
        private readonly IProceduresEntityService proceduresEntityService;
        /// <summary>
        /// Used only to load the rating on the page view, and only when the user holds
        /// CommunityView.
        /// </summary>
        private readonly IRatingService widgetDataService;
        private readonly ITriggersService triggersService;
        /// <summary>
        /// Answers the data-grid row count and statistics requests.
        /// </summary>
        private readonly IDatabasesDataProvider databasesDataProvider;

        public DatabasesService(
            RepositoryDbContext repositoryContext, ITablesEntityService tablesEntityService,
            ITriggersService triggersService, 
            IDatabasePermissionService databasePermissionService,
            IRelationshipsService relationshipsService,
            IProceduresEntityService proceduresEntityService,
            ILinkedContainersService linkedContainersService,
            IRatingService widgetDataService,
            ICurrentUserService currentUserService,
            IObjectCollectionFeedbackService feedbackService,
            ISieveProcessor sieveProcessor,
            IDatabasesDataProvider databasesDataProvider,
            IReportsEntityService reportsEntityService,
            IBadgeLinksQueryService badgeLinksQueryService,
            IUnitOfWork unitOfWork)
            : base(repositoryContext, databasePermissionService, linkedContainersService, currentUserService, feedbackService, sieveProcessor, tablesEntityService, reportsEntityService, badgeLinksQueryService, unitOfWork)
        {
            this.triggersService = triggersService;
            this.relationshipService = relationshipsService;
            this.proceduresEntityService = proceduresEntityService;
            this.widgetDataService = widgetDataService;
            // Sets the inherited databaseClass to the string form of ObjectType.Database. That
            // string is the class key for linked-container and rating lookups in this class.
            databaseClass = SharedObjectTypeEnum.TypeToString(ObjectType.Database);
            this.databasesDataProvider = databasesDataProvider;
        }

        public async Task<int> GetDataGridRowCount(CustomSieveModel customSieveModel, CancellationToken ct = default)
        {
            // The grid row count comes entirely from the data provider, with the custom Sieve
            // model passed through unchanged.
            return await databasesDataProvider.GetAllDatabaseGridRowCount(customSieveModel, ct);
        }

        public async Task<IEnumerable<DatabaseGridStatisticsDTO>> GetDataGridStatistics(CancellationToken ct = default)
        {
            return await databasesDataProvider.GetAllDatabaseGridStatistics(ct);
        }

        /// <summary>
        /// Returns null when the id does not exist or the current user may not view that database's
        /// documentation, because both cases leave the permitted query empty.
        /// </summary>
        public async Task<DatabaseDTO> GetObject(int id, CancellationToken ct = default)
        {
            // These join flags tell SelectDatabaseDTO which optional parts to fill. Here only the
            // formatted description and the metadata are included.
            DatabasesJoinsEnum.DatabasesJoins[] join =
            [
                DatabasesJoinsEnum.DatabasesJoins.DescriptionFormatted,
                DatabasesJoinsEnum.DatabasesJoins.Metadata,
            ];

            Brivitro.Repository.EntityFrameworkModel.Models.Databases? result = await GetPermittedQueryableObject(id, ct)
               .SelectDatabase()
               .FirstOrDefaultAsync(ct);

            if (result == null)
                return null;

            // Loads the custom-field definitions for this one database. They are passed with
            // joinCFDefinitions set to true so the DTO carries the field definitions along with
            // the values.
            List<CustomFields> definitions = await RepositoryContext.CustomFields.AsNoTracking().GetSingleObjectCustomFields(result.DatabaseId, CustomFieldObjectClass.Database, ct);

            return await ProcessObject(result, join, definitions, joinCFDefinitions: true);
        }

        public Task<LinkedContainersDTO?> GetContainers(int id, CancellationToken ct = default)
        {
            // The database is identified to the containers service by the class string set in the
            // constructor plus the id.
            return linkedContainersService.Get(databaseClass, id, ct);
        }

        /// <summary>
        /// The full page view. It returns the same data as GetObject plus schema changes, the
        /// object-kind flags and the rating.
        /// </summary>
        public async Task<DatabaseDTO?> GetPageData(int id, CancellationToken cancellationToken = default)
        {
            // The same loading path as GetObject, with five more flags: schema changes and whether
            // the database has procedures, functions, tables and views.
            DatabasesJoinsEnum.DatabasesJoins[] join =
            [
                DatabasesJoinsEnum.DatabasesJoins.DescriptionFormatted,
                DatabasesJoinsEnum.DatabasesJoins.Metadata,
                DatabasesJoinsEnum.DatabasesJoins.SchemaChanges,
                DatabasesJoinsEnum.DatabasesJoins.HasProcedures,
                DatabasesJoinsEnum.DatabasesJoins.HasFunctions,
                DatabasesJoinsEnum.DatabasesJoins.HasTables,
                DatabasesJoinsEnum.DatabasesJoins.HasViews,
            ];

            Brivitro.Repository.EntityFrameworkModel.Models.Databases? dbObject = await
                GetPermittedQueryableObject(id, cancellationToken)
               .SelectDatabase()
               .FirstOrDefaultAsync(cancellationToken);

            if (dbObject == null)
                return null;

            List<CustomFields> definitions = await RepositoryContext.CustomFields.AsNoTracking().GetSingleObjectCustomFields(dbObject.DatabaseId, CustomFieldObjectClass.Database, cancellationToken);

            DatabaseDTO result = await ProcessObject(dbObject, join, definitions, joinCFDefinitions: true);

            // The rating is added after the DTO is built. It stays null unless the user holds
            // CommunityView on this database.
            RatingDTO? ratingDTO = await GetRatingDTO(dbObject, cancellationToken);

            result.Rating = ratingDTO;

            return result;
        }

        /// <summary>
        /// Builds one link per object type found in the database, each with the number of permitted
        /// objects of that type. After sorting by object type, it keeps only the types that
        /// ObjectTypeHandler lists for the Database class. This filter runs in memory, after the
        /// query has completed.
        /// </summary>
        public async Task<IEnumerable<ObjectLinkDTO>> GetAvailableTypes(int id, CancellationToken ct = default)
        {
            return (await GetAvailableTypesListAsync(id, ct))
                .OrderByObjectType()
                .Select(x => new ObjectLinkDTO(x))
                .Where(x => ObjectTypeHandler.GetTypesByDatabaseClass([DatabaseClass.Database]).Any(y => y.TypeString.Equals(x.ObjectType)))
                .ToList();
        }

        public async Task<CollectionDTO<TablesEntityDTO>> GetDiagramData(int id, ObjectType objectType, OffsetLimitFilterParameters<TableFiltersEnum.TableFilters> parameters = null, CancellationToken ct = default)
        {
            return await tablesEntityService.GetDiagramData(id, objectType, parameters, ct);
        }

        public async Task<CollectionDTO<TablesEntityDTO>> GetObjectsWithDatabase(int id, CancellationToken ct = default)
        {
            return await tablesEntityService.GetObjectsWithDatabase(id, ct);
        }

        /// <summary>
        /// The query has no database-id condition of its own. Any narrowing by database, like all
        /// other narrowing, comes from the Sieve filters in sieveModel.
        /// </summary>
        public async Task<CollectionDTO<ProcedureEntityDTO>> GetProcedureEntities(SieveModel sieveModel, CancellationToken ct = default)
        {
            var globalPermissions = await GetGlobalPermissions(ct);
            var procedureQueryables =
                RepositoryContext.Procedures
                .FilterByDocumentationView(RepositoryContext, currentUserService, globalPermissions)
                .AsQueryable();

            // The display-name order is applied only when the caller gave no sort, so an unsorted
            // request still gets a fixed order.
            if (string.IsNullOrEmpty(sieveModel.Sorts))
                procedureQueryables = procedureQueryables.OrderByDisplayName();

            // The object type is read from the "objectType" Sieve filter and converted. .Value
            // assumes the conversion produced a type.
            string typeString = SieveParameterExtractor.GetStringFromFilters(sieveModel, "objectType");
            ObjectType type = SharedObjectTypeEnum.StringToType(typeString).Value;

            // Apply filters, sorts and pages in the database. The projection then trims each row
            // to the fields that the procedure processing needs.
            var filteredObjects = await
                sieveProcessor.Apply(sieveModel, procedureQueryables)
                    .Select(ProcedureProjections.GetObjectsAsync)
                    .ToListAsync(ct);

            // The object type taken from the filter goes to ProcessProceduresAsync along with the
            // rows.
            return await proceduresEntityService.ProcessProceduresAsync(filteredObjects, type, ct);
        }

        /// <summary>
        /// The count uses the same view filter as GetProcedureEntities, so its total matches that list.
        /// </summary>
        public async Task<int> GetProcedureEntitiesCount(SieveModel sieveModel, CancellationToken ct = default)
        {
            // ApplyFiltering leaves out sorting and paging, so this is the total across all pages,
            // not the size of one page.
            var globalPermissions = await GetGlobalPermissions(ct);
            var procedureQueryables =
                RepositoryContext.Procedures
                .FilterByDocumentationView(RepositoryContext, currentUserService, globalPermissions)
                .AsQueryable();

            return await
                sieveProcessor.ApplyFiltering(sieveModel, procedureQueryables)
                .CountAsync(ct);
        }

        /// <summary>
        /// Follows the same path as GetProcedureEntities, but sets no default order and reads no
        /// object type from the filters.
        /// </summary>
        public async Task<CollectionDTO<TriggerDTO>> GetTriggers(SieveModel sieveModel, CancellationToken ct = default)
        {
            var globalPermissions = await GetGlobalPermissions(ct);
            var triggerQueryables =
                RepositoryContext.Triggers
                .FilterByDocumentationView(RepositoryContext, currentUserService, globalPermissions);

            var filteredObjects =
                await sieveProcessor.Apply(sieveModel, triggerQueryables)
                .Select(TriggersProjections.GetTriggersByDatabaseIdProjection)
                .ToListAsync(ct);

            CollectionDTO<TriggerDTO> result = await triggersService.ProcessTriggers(filteredObjects, ct);
            return result;
        }

        public async Task<int> GetTriggersCount(SieveModel sieveModel, CancellationToken ct = default)
        {
            var globalPermissions = await GetGlobalPermissions(ct);

            var triggerQueryables =
                RepositoryContext.Triggers
                .FilterByDocumentationView(RepositoryContext, currentUserService, globalPermissions);

            // Only the filtering is applied, so the total does not depend on the page being
            // requested.
            return await sieveProcessor.ApplyFiltering(sieveModel, triggerQueryables).CountAsync(ct);
        }

        public async Task<CollectionDTO<RelationshipDTO>> GetDiagramRelationships(int id, OffsetLimitFilterParameters<RelationshipFiltersEnum.RelationshipFilters>? parameters = null, CancellationToken ct = default)
        {
            // The id goes through CheckingParameters.CheckIfNonNegativeId before the relationship
            // service is asked for the diagram relationships.
            CheckingParameters.CheckIfNonNegativeId(id);
            return await relationshipService.GetDiagramObjects(id, parameters, ct);
        }

        public async Task<CollectionDTO<RelationshipDTO>> GetRelationshipCollection(int databaseId, SieveModel sieveModel, CancellationToken ct = default)
        {
            return await relationshipService.GetObjectList(databaseId, sieveModel, ct);
        }

        public async Task<int> GetRelationshipCollectionCount(int databaseId, SieveModel sieveModel, CancellationToken ct = default)
        {
            return await relationshipService.GetObjectListCount(databaseId, sieveModel, ct);
        }

        /// <summary>
        /// Gathers the object type of each permitted table and procedure in the database, and of
        /// each permitted trigger on the database's tables. It then groups those types into one
        /// count per type.
        /// </summary>
        private async Task<List<LinkQueryModel>> GetAvailableTypesListAsync(int id, CancellationToken ct)
        {
            var globalPermissions = await GetGlobalPermissions(ct);
            var tableQueryables =
                RepositoryContext.Tables
                    .Where(x => x.DatabaseId == id)
                    .FilterByDocumentationView(RepositoryContext, currentUserService, globalPermissions)
                    .Select(x => x.ObjectType);

            var procedureQueryables =
                RepositoryContext.Procedures
                .Where(x => x.DatabaseId == id)
                .FilterByDocumentationView(RepositoryContext, currentUserService, globalPermissions)
                .Select(x => x.ObjectType);

            // Triggers carry no database id of their own, so they are matched through their table.
            // Their type comes from the Type property rather than ObjectType.
            var triggerQueryables =
                RepositoryContext.Triggers
                .Where(x => x.Table.DatabaseId == id)
                .FilterByDocumentationView(RepositoryContext, currentUserService, globalPermissions)
                .Select(x => x.Type);

            // Concat keeps duplicate values, which the per-type counts depend on. For example,
            // three tables of one type plus two procedures of another give two groups with Count 3
            // and 2. SubType repeats the key and IconId is left at its default.
            return await tableQueryables.Concat(procedureQueryables).Concat(triggerQueryables).GroupBy(x => x)
                .Select(x => new LinkQueryModel()
                {
                    ObjectType = x.Key,
                    IconId = default,
                    SubType = x.Key,
                    Count = x.Count()
                }).ToListAsync(ct);
        }

        private async Task<DatabaseDTO> ProcessObject(Brivitro.Repository.EntityFrameworkModel.Models.Databases result,
            DatabasesJoinsEnum.DatabasesJoins[] join,
            IEnumerable<CustomFields> definitions, bool joinCFDefinitions)
        {
            // Permissions are read for this one database. Only whether the valid role actions
            // include SourceConnectionView reaches the DTO builder, as its last argument.
            var permissionFull = await permissionService.GetObjectPermissionsAsync(result.DatabaseId);
            var rolesPermissions = permissionFull.GetValidActions();

            DatabaseDTO databaseDTO = result.SelectDatabaseDTO(
                definitions, joinCFDefinitions: joinCFDefinitions, join: join, PermissionTools.IsPermittedToAction(Persistence.Common.Enums.RoleActionType.RoleAction.SourceConnectionView, rolesPermissions));

            return databaseDTO;
        }

        private async Task<RatingDTO?> GetRatingDTO(Brivitro.Repository.EntityFrameworkModel.Models.Databases database, CancellationToken ct = default)
        {
            RatingDTO? ratingDTO = null;

            // Without CommunityView the rating service is never called and null is returned.
            bool hasPermission = await HasPermission(database.DatabaseId, Persistence.Common.Enums.RoleActionType.RoleAction.CommunityView);

            if (hasPermission)
            {
                ratingDTO = await widgetDataService.GetForObject(databaseClass, database.DatabaseId, ct);
            }
            return ratingDTO;
        }

        private async Task<IPermissionsFull> GetGlobalPermissions(CancellationToken ct)
        {
            // Loaded again on every call. Each list and count method fetches the global
            // permissions once and passes them to its documentation-view filter.
            return await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);
        }

        // The database with this id, only when the current user may view its documentation.
        private IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Databases> GetPermittedQueryableObject(int id, CancellationToken ct)
        {
            // This uses the FilterByDocumentationView overload that takes no global permissions,
            // unlike the child-object queries above.
            return RepositoryContext.Databases
                .Where(x => x.DatabaseId == id)
                .FilterByDocumentationView(RepositoryContext, currentUserService);
        }
    }
}
