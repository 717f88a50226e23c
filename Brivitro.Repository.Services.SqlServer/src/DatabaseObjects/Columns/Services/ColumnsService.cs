/*
 * Reads column records through the repository database context and turns them into DTOs for table
 * and report column lists, grid views, the overview and page views, profiling panels, metadata,
 * keys, relationships and glossary links. The list paths work in batches. They fetch projected
 * Columns entities, then load lookups, glossary mappings, badges, data sources and
 * unique-constraint and relationship graphs for all returned ids in a few calls. Each column and
 * that shared data are then fed into a ColumnDTOBuilder chain. SetUniqueConstraintsColumns
 * attaches constraint and foreign-key collections to the fetched entities in place, so it has to
 * run before the builders read those collections. Feedback, keys, relationships, glossary entries
 * and permission checks are passed on to the injected services, and custom-field reading is
 * supplied to the ObjectCustomFieldsService base through the overrides near the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.AccountLicense.Interfaces;
using Brivitro.Application.Common.Exceptions;
using Brivitro.Application.Common.Models;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.Badges.Services;
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Helpers.Extensions;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Persistence.Sieve;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.Services.Extensions;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Builders;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Extensions;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Tools;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Interfaces;
using Brivitro.Repository.Services.Features.Keys.DTO;
using Brivitro.Repository.Services.Features.Keys.Interfaces;
using Brivitro.Repository.Services.Features.Profiling.Builders;
using Brivitro.Repository.Services.Features.Profiling.DTO;
using Brivitro.Repository.Services.Features.Profiling.Extensions;
using Brivitro.Repository.Services.Features.Profiling.Interfaces;
using Brivitro.Repository.Services.Features.Profiling.Tools;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.Features.Relationships.Enums;
using Brivitro.Repository.Services.Features.Relationships.Interfaces;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Extensions;
using Brivitro.Repository.Services.SqlServer.Features.Relationships.Factories;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Tools;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Tools;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Columns.Services
{
    using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;
    using Tables = Brivitro.Repository.EntityFrameworkModel.Models.Tables;
    using Columns = Brivitro.Repository.EntityFrameworkModel.Models.Columns;

    public sealed class ColumnsService : ObjectCustomFieldsService, IColumnsService
    {
        /// <summary>
        /// Object-type string computed once per instance from the Column enum value. It is the type
        /// key passed with column ids to glossary mappings, badge lookups, glossary entries and
        /// rating queries, so all of them look up column-typed records.
        /// </summary>
        private readonly string columnObjectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column);

        private readonly IColumnRelationshipsService columnRelationshipsService;
        private readonly IObjectCollectionFeedbackService feedbackService;
        private readonly IColumnProfilingService columnProfilingService;
        private readonly IDisabledClassificatorsService disabledClassificatorsService;
        private readonly IRatingService widgetDataService;

        /// <summary>
        /// Permission checker built from the IColumnPermissionService argument. It is used for the
        /// column's own actions, such as profiling, community view and batch list permissions.
        /// </summary>
        private readonly IObjectPermissionService permissionService;
        /// <summary>
        /// Permission checker for a column's table-like parent. GetOverview uses it when the column
        /// has a TableId.
        /// </summary>
        private readonly IObjectPermissionService tablePermissionService;
        /// <summary>
        /// Permission checker for a column's report parent. GetOverview uses it when the column has
        /// no TableId.
        /// </summary>
        private readonly IObjectPermissionService reportPermissionService;
        private readonly ILicenseModulesService licenseModulesService;
        private readonly ICurrentUserService currentUserService;
        private readonly IKeysService keysService;
        private readonly IBaseGlossaryEntriesService glossaryEntriesService;

        private readonly ISieveProcessor sieveProcessor;
        private readonly ILinkedGlossaryEntriesService linkedGlossaryEntriesService;
        private readonly IBadgeLinksQueryService badgeLinksQueryService;

        private readonly IGlossaryMappingsQueryService glossaryMappingsQueryService;

        private readonly IUnitOfWork unitOfWork;
        private readonly IGlobalPermissionsRepository globalPermissionsRepository;

        /// <summary>
        /// Stores each injected dependency in a field and passes the database context to the base
        /// class, which exposes it as RepositoryContext. The
        /// ILinkedElementsToGlossaryEntriesService argument is kept as glossaryEntriesService, and
        /// the IRatingService argument is kept as widgetDataService.
        /// </summary>
        public ColumnsService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService,
            IKeysService keysService, IRatingService feedbackWidgetDataService,
            IColumnPermissionService columnPermissionService, ITableEntityPermissionService tableViewStructurePermissionService,
            IReportPermissionService reportPermissionService, IColumnRelationshipsService columnRelationshipsService,
            IObjectCollectionFeedbackService objectCollectionFeedbackService,
            ILinkedElementsToGlossaryEntriesService linkedElementsToGlossaryEntriesService, 
            IColumnProfilingService columnProfilingService, IDisabledClassificatorsService disabledClassificatorsService,
            ILicenseModulesService licenseModulesService,
            ISieveProcessor sieveProcessor,
            IGlossaryMappingsQueryService glossaryMappingsQueryService,
            ILinkedGlossaryEntriesService linkedGlossaryEntriesService,
            IBadgeLinksQueryService badgeLinksQueryService,
            IUnitOfWork unitOfWork,
            IGlobalPermissionsRepository globalPermissionsRepository) : base(repositoryContext)
        {
            this.columnProfilingService = columnProfilingService;
            this.disabledClassificatorsService = disabledClassificatorsService;
            this.feedbackService = objectCollectionFeedbackService;
            this.widgetDataService = feedbackWidgetDataService;
            this.permissionService = columnPermissionService;
            this.tablePermissionService = tableViewStructurePermissionService;
            this.reportPermissionService = reportPermissionService;
            this.currentUserService = currentUserService;
            this.columnRelationshipsService = columnRelationshipsService;
            this.licenseModulesService = licenseModulesService;
            this.sieveProcessor = sieveProcessor;
            this.linkedGlossaryEntriesService = linkedGlossaryEntriesService;
            this.badgeLinksQueryService = badgeLinksQueryService;
            this.unitOfWork = unitOfWork;
            this.globalPermissionsRepository = globalPermissionsRepository;
            this.glossaryMappingsQueryService = glossaryMappingsQueryService;
            this.keysService = keysService;
            this.glossaryEntriesService = linkedElementsToGlossaryEntriesService;
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<CommunityObjectDTO>> GetFeedback(int objectId, string objectClass, CollectionFeedbackParameters parameters = null, CancellationToken ct = default)
        {
            // Passes the call straight to the collection feedback service. objectId and
            // objectClass are forwarded unchanged, so the object type is whatever the caller
            // supplies.
            return await feedbackService.GetObjects(objectId, objectClass, parameters, ct);
        }

        /// <inheritdoc/>
        public Task<FeedbackCountsDTO> GetFeedbackCount(int objectId, string objectClass, CollectionFeedbackParameters parameters = null, CancellationToken ct = default)
        {
            // Returns the feedback service's task directly without awaiting it, so any exception
            // surfaces when the caller awaits.
            return feedbackService.GetCounts(objectId, objectClass, parameters, ct);
        }

        /// <inheritdoc/>
        public async Task<string> GetDisplayName(int id, string objectClass)
        {
            // JoinObjectsWithDatabase loads the column together with its parent object and
            // database, so that GetParent and GetDatabase below can read them without further
            // queries.
            Columns column = await RepositoryContext.Columns
                .JoinObjectsWithDatabase()
                .Where(x => x.ColumnId == id)
                .FirstOrDefaultAsync();

            // Guard for an unknown id, which leaves column null here. It runs before the parent
            // and database are read from the column.
            column.CheckIfExists();

            var parent = column.GetParent();
            var db = column.GetDatabase();

            // Builds the notification name from the column's name and title plus the parent's
            // name, title and schema. Whether the schema is shown comes from the database's
            // ShowSchema setting combined with its override.
            return DisplayNameHelper.GetColumnNotificationDisplayName(column.Name, column.Title, parent.Name, parent.Title,
                parent.Schema, ShowSchemaService.GetShowSchema(db.ShowSchema, db.ShowSchemaOverride));
        }

        /// <summary>
        /// Lists the columns of a report (top level or the children of one column) with custom
        /// fields, lookups, terms, keys and badges attached. Custom-field definitions are loaded
        /// only when joinCustomFields is true; otherwise an empty list is used for filtering,
        /// building and the returned definitions.
        /// </summary>
        public async Task<CollectionDTO<ColumnDTO>> GetReportColumns(
            int parentId,
            bool isSubColumnsRequest,
            bool joinCustomFields,
            OffsetLimitFilterParameters<ColumnFiltersEnum.ColumnFilters> parameters = null,
            CancellationToken cancellationToken = default)
        {
            var definitions = joinCustomFields
                ? await GetAllCustomFields(cancellationToken)
                : new List<CustomFields>();

            // The flag is true only when a filter map exists, contains the Text key and that value
            // is non-empty. For example, a filter of {Text: ""} gives false. When true, the report
            // predicate no longer requires ParentId == null, and the has-columns flag is not set
            // on the DTOs.
            var hasTextFilter = parameters?.Filter != null && parameters.Filter.ContainsKey(ColumnFiltersEnum.ColumnFilters.Text) &&
                                !string.IsNullOrEmpty(parameters.Filter[ColumnFiltersEnum.ColumnFilters.Text]);

            var columns = await GetReportColumnsResult(parentId, parameters, definitions, hasTextFilter, isSubColumnsRequest,
                cancellationToken);

            // With no matching columns, an empty collection is returned at once. It carries no
            // custom-field definitions, even when they were loaded.
            if (columns.IsListNullOrEmpty())
            {
                return new CollectionDTO<ColumnDTO>();
            }

            // The ids are collected once so that each related data set below is loaded for the
            // whole page in one call instead of once per column.
            var columnIds = columns.Select(x => x.ColumnId).ToArray();

            // Glossary mappings for all listed columns are keyed by column object type and later
            // matched to each column by SetTerms.
            var glossaryMappings = await glossaryMappingsQueryService.GetElementGlossaryMappingsAsync(columnIds, columnObjectType, cancellationToken);
            var lookups = await unitOfWork.LookupsRepository.GetByColumnIds(columnIds, cancellationToken);

            var definitionsDTO = MapToDTO(definitions);
            // Badge definitions are requested for every (id, column type) pair.
            // GetValueOrEmptyList then gives each column its own list, or an empty one when it has
            // no badges.
            var badges = await badgeLinksQueryService.GetBadgeDefinitionsFiltered(columnIds.Select(id => new ObjectIdWithType(id, columnObjectType)), cancellationToken);
            
            // Fills UniqueConstraintsColumns and the foreign-key relations on the entity objects
            // in the columns array. It has to complete before the builders below read
            // column.UniqueConstraintsColumns in SetKeys.
            await SetUniqueConstraintsColumns(columnIds, columns, cancellationToken);
            
            return new CollectionDTO<ColumnDTO>(
                columns.Select(column =>
                {
                    // Every column gets a fresh builder. Batch data (definitions, lookups,
                    // mappings, badges) is passed in, and each setter picks the part that belongs
                    // to this column.
                    var builder = new ColumnDTOBuilder()
                        .SetBaseData(column)
                        .SetDescription(column)
                        .SetCustomFields(column, definitions)
                        .SetLookups(column.LookupId, lookups)
                        .SetTerms(column, glossaryMappings)
                        .SetMetadata(column)
                        .SetKeys(column.UniqueConstraintsColumns)
                        .SetBadgeDefinitions(badges.GetValueOrEmptyList(column.ColumnId, columnObjectType));
                    
                    // With a text filter, the predicate can return nested columns mixed with
                    // top-level ones, and the has-columns information is left unset for them.
                    if (!hasTextFilter)
                    {
                        builder.SetHasColumns(column);
                    }

                    return builder.Build();
                }), definitionsDTO);
        }

        /// <summary>
        /// Lists the columns of a table: top-level ones when isSubColumnsRequest is false,
        /// otherwise the direct children of the column with parentId. Unlike the report path,
        /// filters run on the entity set before projection, and nested columns are excluded at the
        /// top level even when a text filter is present.
        /// </summary>
        public async Task<CollectionDTO<ColumnDTO>> GetTableColumns(
            int parentId,
            bool isSubColumnsRequest,
            bool joinCustomFields,
            OffsetLimitFilterParameters<ColumnFiltersEnum.ColumnFilters> parameters = null,
            CancellationToken ct = default)
        {
            var definitions = joinCustomFields
                ? await GetAllCustomFields(ct)
                : new List<CustomFields>();

            // Order of steps: filter by the optional filter map and custom fields, restrict to the
            // parent, apply the default sort, then page. Paging comes after sorting so that offset
            // and limit follow the stable default order.
            var columns = await RepositoryContext.Columns
                .QueryFilters(parameters?.Filter, definitions)
                .Where(ColumnListTablePredicate(parentId, isSubColumnsRequest))
                .DefaultSort()
                .LimitAndOffset(parameters)
                .Select(ColumnProjections.GetColumn)
                .ToArrayAsync(ct);

            // The shared enrichment step adds keys, terms, lookups, badges, permissions-based
            // profiling and data-source parents to the page of entities.
            return await ProcessTableColumns(columns, definitions, ct);
        }

        /// <summary>
        /// Grid view over all columns, driven by the Sieve model and the general column projection.
        /// </summary>
        public async Task<CollectionDTO<ColumnDTO>> GetTableGridColumns(SieveModel sieveModel, CancellationToken ct = default)
        {
            return await GetColumnsSieve(sieveModel, ColumnProjections.GetColumn, ct);
        }

        /// <summary>
        /// Same as the table grid except for the projection, which uses the report-column shape.
        /// </summary>
        public async Task<CollectionDTO<ColumnDTO>> GetReportGridColumns(SieveModel sieveModel, CancellationToken ct = default)
        {
            return await GetColumnsSieve(sieveModel, ColumnsServiceQueryProjections.GetReportColumnsProjection, ct);
        }

        /// <summary>
        /// Builds the full overview DTO for one column, including AI description, parent asset,
        /// parent column, custom fields with definitions and lookups. Profiling properties are
        /// added only for supported table object types.
        /// </summary>
        public async Task<ColumnDTO> GetOverview(int columnId, CancellationToken cancellationToken = default)
        {
            var column = await RepositoryContext.Columns
                .Where(x => x.ColumnId == columnId)
                .Select(ColumnsServiceQueryProjections.GetOverviewProjection)
                .FirstOrDefaultAsync(cancellationToken);

            // Guard for an unknown id before column.TableId and the other properties are read.
            column.CheckIfExists();

            // Permissions are taken from the parent, not the column. A column with a TableId uses
            // the table checker. Any other column is treated as a report column, so its ReportId
            // must then be set.
            IPermissionsFull precedentObjectActions = column.TableId is not null
                ? await tablePermissionService.GetObjectPermissionsAsync(column.TableId.Value)
                : await reportPermissionService.GetObjectPermissionsAsync(column.ReportId.Value);

            var customFields = await GetAllCustomFields(cancellationToken);

            // License check whose result is passed to SetDescriptionAI, so AI description data
            // depends on this module.
            var hasAIAutoDocumentationModule = await licenseModulesService.HasAiAutoDocumentationModule(cancellationToken);

            // The full data-source list lets SetParentAsset resolve the column's parent asset to
            // its data source.
            var dataSources = await GetDataSources(cancellationToken);

            // The lookup repository is queried with a single-element id array, reusing the same
            // batch method as the list paths.
            var lookups = await unitOfWork.LookupsRepository.GetByColumnIds(new[] { columnId }, cancellationToken);

            var dto = new ColumnDTOBuilder()
                .SetBaseData(column)
                .SetDescription(column)
                .SetDescriptionSource(column)
                .SetDescriptionAI(column, hasAIAutoDocumentationModule)
                .SetParentAsset(column, dataSources)
                .SetParentColumn(column?.Parent)
                .SetMetadata(column)
                .SetCustomFieldsWithDefinitions(column, customFields)
                .SetParentAssetScript(column, precedentObjectActions)
                .SetLookups(column.LookupId, lookups)
                .Build();

            // Profiling is appended only when the column belongs to a table whose ObjectType is
            // set and supported. Report columns have no Table and are skipped by the
            // null-conditional check.
            if (column.Table?.ObjectType != null && ProfilingTools.HasSupportedObjectType(column.Table.ObjectType))
            {
                await columnProfilingService.AppendProfilingProperties(dto, column, customFields, precedentObjectActions, cancellationToken);
            }

            return dto;
        }

        /// <summary>
        /// Lighter page-header DTO: base data, keys, rating, description and parent asset. Unique
        /// constraints come from the keys service for this id rather than from the batch constraint
        /// loader.
        /// </summary>
        public async Task<ColumnDTO> GetPageData(int id, CancellationToken cancellationToken = default)
        {
            var result = await RepositoryContext.Columns
                .Where(x => x.ColumnId == id)
                .Select(ColumnsServiceQueryProjections.GetPageDataProjection)
                .FirstOrDefaultAsync(cancellationToken);

            // ThrowColumnNotFoundException always throws, so the code after this block only runs
            // with a non-null result.
            if (result is null)
            {
                ThrowColumnNotFoundException(id);
            }

            var dataSources = await GetDataSources(cancellationToken);
            // Null when the current user lacks CommunityView on the column; the builder then
            // receives no rating.
            var columnRating = await GetRatingDTO(result, cancellationToken);

            var uniqueConstraints = await keysService.GetUniqueConstraintsByColumnId(id, cancellationToken);

            return new ColumnDTOBuilder()
                .SetBaseData(result)
                .SetKeys(uniqueConstraints)
                .SetRating(columnRating)
                .SetDescription(result)
                .SetParentAsset(result, dataSources)
                .Build();
        }

        /// <summary>
        /// True when at least one glossary mapping has this id as ObjectId and the column object
        /// type. Mappings for other object types with the same numeric id are not counted.
        /// </summary>
        public async Task<bool> HasAnyEntries(int parentId)
        {
            return await RepositoryContext.GlossaryMappings
                .AnyAsync(x => x.ObjectId == parentId && x.ObjectType.Equals(columnObjectType));
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<ColumnDTO>> GetAllColumnsInHierarchicalOrder(int parentObjectId, SharedObjectTypeEnum.ObjectType parentObjectType, CancellationToken ct = default)
        {
            // parentObjectType is captured as a constant in the expression. Table-like parents
            // match on TableId and report-like parents on ReportId. Any other type makes the
            // predicate false for every column, so the method returns an empty sequence.
            Expression<Func<Columns, bool>> objectPredicate = column => SharedObjectTypeEnum.IsTableLikeObject(parentObjectType) ?
                column.TableId == parentObjectId :
                SharedObjectTypeEnum.IsReportLikeObject(parentObjectType) &&
                column.ReportId == parentObjectId;

            var columns = await RepositoryContext.Columns
                .Where(objectPredicate)
                .DefaultSort()
                .Select(ColumnsServiceQueryProjections.GetAllColumnsInHierarchicalOrderProjection)
                .ToListAsync(cancellationToken: ct);

            // No columns means no levels to take a minimum from, so the empty case returns before
            // Min is called.
            if (!columns.Any())
            {
                return Enumerable.Empty<ColumnDTO>();
            }

            // The smallest level present is used as the root level of the ordering. For example,
            // columns at levels 2, 3 and 4 are ordered starting from level 2.
            var minLevel = columns.Min(x => x.Level);
            // Starts the ordering with an empty accumulator list and a null parent, so the
            // shallowest columns come first and each is followed by its children.
            IEnumerable<Columns> columnsToReturn = ColumnsHierarchyUtils.GetColumnsInHierarchicalOrder(new List<Columns>(), columns, null, minLevel)?.ToList();

            // Keys are built from whatever UniqueConstraintsColumns the hierarchical projection
            // loaded, since this path does not call SetUniqueConstraintsColumns.
            return columnsToReturn.Select(column => new ColumnDTOBuilder()
                .SetBaseData(column)
                .SetDescription(column)
                .SetKeys(column.UniqueConstraintsColumns)
                .Build());
        }

        /// <summary>
        /// Returns creation and modification metadata for one column. A negative id is rejected by
        /// CheckIfNonNegativeId before any query runs.
        /// </summary>
        public async Task<MetadataDTO> GetMetadata(int id, CancellationToken ct = default)
        {
            CheckingParameters.CheckIfNonNegativeId(id);

            // MetadataDTO.From is inside the Select, so only the fields it needs are read for the
            // single matching column.
            var metadata = await RepositoryContext.Columns
                .Where(x => x.ColumnId == id)
                .Select(x => MetadataDTO.From(x))
                .FirstOrDefaultAsync(ct);

            // A null projection means no column has this id, and the helper throws
            // ObjectNotFoundException.
            if (metadata == null)
            {
                ThrowColumnNotFoundException(id);
            }

            return metadata;
        }

        /// <summary>
        /// Validates the id, then asks the glossary entries service for entries linked to the
        /// column, passing the column object type so only column links are considered.
        /// </summary>
        public async Task<CollectionDTO<GlossaryEntryDTO>> GetGlossaryEntries(
            int columnId,
            OffsetLimitFilterParameters<GlossaryEntryFiltersEnum.GlossaryEntryFilters> parameters,
            CancellationToken ct = default)
        {
            CheckingParameters.CheckIfNonNegativeId(columnId);

            return await glossaryEntriesService.GetObjectsAsync(columnId, parameters, columnObjectType, ct);
        }

        public async Task<CollectionDTO<GlossaryEntryDTO>> GetGlossaryEntriesHierarchyByParentIdAsync(int objectId, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default)
        {
            // Passes straight through; objectId and objectType are forwarded without checks.
            return await linkedGlossaryEntriesService.GetHierarchyByParentIdAsync(objectId, objectType, ct);
        }

        /// <inheritdoc/>
        public async Task<CollectionDTO<KeyDTO>> GetKeys(int columnId, SieveModel sieveModel, CancellationToken ct = default)
        {
            // Key listing and paging are handled entirely by the keys service for this column id.
            return await keysService.GetColumnOverviewKeys(columnId, sieveModel, ct);
        }

        /// <inheritdoc/>
        public async Task<int> GetKeyCount(int columnId, SieveModel sieveModel, CancellationToken ct = default)
        {
            // Count counterpart of GetKeys; it takes the same Sieve model so filters give matching
            // numbers.
            return await keysService.GetColumnOverviewKeyCount(columnId, sieveModel, ct);
        }

        /// <inheritdoc/>
        public async Task<CollectionDTO<RelationshipDTO>> GetRelationships(RelationshipTypeEnum type, int columnId, SieveModel sieveModel, CancellationToken ct = default)
        {
            // A relationship service for the requested RelationshipTypeEnum is created on every
            // call from the factory, with the shared context, user service, Sieve processor and
            // global permissions repository.
            var relationshipService = RelationshipsServiceFactory.GetService(
                type, RepositoryContext, currentUserService, sieveProcessor, globalPermissionsRepository);

            return await relationshipService.GetObjectsByColumnId(columnId, sieveModel, ct);
        }

        public async Task<IEnumerable<LinkedColumnContainer>> GetLinkedColumns(int columnId, SieveModel sieveModel, CancellationToken ct = default)
        {
            // Passes straight through to the column relationships service.
            return await columnRelationshipsService.GetLinkedColumns(columnId, sieveModel, ct);
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<ColumnDTO>> GetSimilarColumnsByNameOrTitle(int columnId, SieveModel sieveModel, CancellationToken ct = default)
        {
            // Passes straight through to the column relationships service, which finds columns
            // with a similar name or title.
            return await columnRelationshipsService.GetSimilarColumnsByNameOrTitle(columnId, sieveModel, ct);
        }

        /// <inheritdoc/>
        public async Task<ValuesContainerDTO> GetProfilingValuesContainer(int columnId, CancellationToken ct = default)
        {
            // The Table navigation is included so the disabled-classificator service below
            // receives the column together with its table.
            Columns column = await RepositoryContext.Columns.Include(x => x.Table).FirstOrDefaultAsync(x => x.ColumnId == columnId, ct);

            if (column == null)
            {
                ThrowColumnNotFoundException(columnId);
            }

            // Valid actions come from the column's own permission set and decide whether stored
            // values may be shown.
            var actions = (await permissionService.GetObjectPermissionsAsync(columnId)).GetValidActions();
            var hasProfilingViewDataPermission = PermissionTools.IsPermittedToAction(RoleActionType.RoleAction.ProfilingViewData, actions);

            var cfDefinitions = await GetAllCustomFields(ct);
            // Custom-field definitions are loaded so the classificator service can check the
            // column's field values for classificators that switch value display off.
            var disabledValuesClassificators =
                await disabledClassificatorsService.GetDisabledProfilingValuesClassificators(column, cfDefinitions, ct);

            var dtoBuilder = new ValuesContainerDTOBuilder();

            // Values are read only when no classificator disables them and the user holds
            // ProfilingViewData. Otherwise the builder produces a container without values.
            if (!disabledValuesClassificators.Any() & hasProfilingViewDataPermission)
            {
                // Rows are sorted by the column's ValuesListMode, so the display order is set per
                // column.
                var values = await RepositoryContext.ColumnValues
                    .Include(x => x.Column)
                    .Where(x => x.ColumnId == columnId)
                    .Order(column.ValuesListMode)
                    .ToListAsync(ct);

                dtoBuilder.AppendValuesContainer(column, values);
            }

            return dtoBuilder.Build();
        }

        /// <summary>
        /// Assembles the profiling panel: distribution, value count and profile rows, each gated by
        /// disabled classificators and permissions as set out below.
        /// </summary>
        public async Task<ProfilingDTO> GetProfiling(int columnId, CancellationToken ct = default)
        {
            Columns column = await RepositoryContext.Columns.Include(x => x.Table).FirstOrDefaultAsync(x => x.ColumnId == columnId, ct);

            if (column == null)
            {
                ThrowColumnNotFoundException(columnId);
            }

            // An unsupported table object type returns an empty ProfilingDTO before any permission
            // or classificator lookups.
            if (!ProfilingTools.HasSupportedObjectType(column.Table.ObjectType))
            {
                return new ProfilingDTO();
            }

            // Both profiling flags come from one permission lookup, so the column's actions are
            // fetched only once.
            var actions = (await permissionService.GetObjectPermissionsAsync(columnId)).GetValidActions();
            var hasProfilingViewDistributionPermission = PermissionTools.IsPermittedToAction(RoleActionType.RoleAction.ProfilingViewDistribution, actions);
            var hasProfilingViewDataPermission = PermissionTools.IsPermittedToAction(RoleActionType.RoleAction.ProfilingViewData, actions);

            var cfDefinitions = await GetAllCustomFields(ct);
            var disabledDistributionClasificators =
                await disabledClassificatorsService.GetDisabledDistributionClassificators(column, cfDefinitions, ct);

            var disabledValuesClasificators =
                await disabledClassificatorsService.GetDisabledProfilingValuesClassificators(column, cfDefinitions, ct);

            var dtoBuilder = new ProfilingDTOBuilder();

            // Disabled distribution classificators replace the distribution entirely. Otherwise
            // the distribution is appended, and the builder receives the view-distribution
            // permission flag.
            if (disabledDistributionClasificators.Any())
            {
                dtoBuilder.AppendDisabledDistributionClassificators(disabledDistributionClasificators);
            }
            else
            {
                dtoBuilder.AppendDistribution(column, hasProfilingViewDistributionPermission);
            }

            // The same rule applies to values: disabled classificators replace them, otherwise a
            // count of stored values is added.
            if (disabledValuesClasificators.Any())
            {
                dtoBuilder.AppendDisabledValuesClassificators(disabledValuesClasificators);
            }
            else
            {
                // Only the number of stored value rows is queried here. The values themselves are
                // not loaded, and the builder gets the count with the view-data flag.
                var totalRowsCounter =
                    await RepositoryContext.ColumnValues
                        .Include(x => x.Column)
                        .Where(x => x.ColumnId == columnId)
                        .CountAsync();

                dtoBuilder.AppendValues(column, totalRowsCounter, hasProfilingViewDataPermission);
            }

            // Profile rows are loaded and appended ordered by ValueSort whatever the permission
            // flags, once the object type has passed the support check above.
            var profile = await RepositoryContext.ColumnProfile
                .Include(x => x.Column)
                .Where(x => x.ColumnId == columnId)
                .OrderBy(x => x.ValueSort)
                .ToListAsync(ct);

            dtoBuilder.AppendProfile(profile);

            return dtoBuilder.Build();
        }

        public async Task<bool> HasPermission(int id, RoleActionType.RoleAction roleAction)
        {
            // Asks the column permission service whether the current user may perform the given
            // action on the column with this id.
            return await permissionService.IsUserPermittedToSpecificActionsAsync(id, roleAction);
        }

        public async Task<IEnumerable<RoleActionType.RoleAction>> GetPermissions(int id)
        {
            // Full permission set for the column, reduced to its valid actions.
            var permissions = await permissionService.GetObjectPermissionsAsync(id);

            return permissions.GetValidActions();
        }

        public async Task<int> GetColumnsCount(SieveModel sieveModel, CancellationToken ct = default)
        {
            // Only the Sieve filtering is applied, without sorting or paging, so the count covers
            // the whole filtered set and not a single page.
            return await sieveProcessor
                .ApplyFiltering(sieveModel, RepositoryContext.Columns.AsQueryable())
                .CountAsync(ct);
        }

        public async Task<bool> HasAnyNestedColumns(int parentId, CancellationToken ct = default)
        {
            // parentId is compared with both TableId and ReportId, so the result is true if a
            // table or a report with that id has any column that has a ParentId.
            return await RepositoryContext.Columns
                .Where(column => column.TableId == parentId || column.ReportId == parentId)
                .AnyAsync(column => column.ParentId != null, ct);
        }

        public async Task<int> GetReportColumnsCount(int reportId, CancellationToken ct = default)
        {
            // The current user's global permissions feed the documentation-view filter, so the
            // count only includes report columns that filter keeps.
            var globalPermissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);   
            
            return await RepositoryContext.Columns
                .Where(c => c.ReportId == reportId)
                .FilterByDocumentationView(RepositoryContext, currentUserService, globalPermissions)
                .CountAsync(ct);
        }

        /// <summary>
        /// Hook used by the custom-fields base class to fetch the object whose field values are
        /// read. The column entity itself is returned as the CustomFieldsData; the id is validated
        /// and a missing column throws.
        /// </summary>
        protected override async Task<CustomFieldsData> GetCustomFieldsData(int id, SharedObjectTypeEnum.ObjectType objectType)
        {
            CheckingParameters.CheckIfNonNegativeId(id);

            Columns columnCustomizationData = await RepositoryContext.Columns.FirstOrDefaultAsync(x => x.ColumnId == id);

            if (columnCustomizationData is null)
            {
                ThrowColumnNotFoundException(id);
            }

            return columnCustomizationData;
        }

        protected override Expression<Func<CustomFields, bool>> GetVisibilityPredicate()
        {
            // Limits custom-field definitions to those flagged as visible for columns.
            return customField => customField.ColumnVisibility == true;
        }

        protected override bool ClassificationCustomFieldsCondition()
        {
            // Fixed true for columns, so the base class's classification condition holds for every
            // column.
            return true;
        }
        
        private void ThrowColumnNotFoundException(int columnId)
        {
            // Never returns normally, and callers depend on that when they continue after a null
            // check. The message includes the requested id.
            throw new ObjectNotFoundException($"Column with provided ID ({columnId}) does not exist.");
        }

        /// <summary>
        /// Shared grid query. DefaultSort is applied only when the Sieve model has no Sorts, so any
        /// explicit sort comes from Sieve alone. Sieve then filters, sorts and pages before the
        /// given projection runs in the database.
        /// </summary>
        private async Task<CollectionDTO<ColumnDTO>> GetColumnsSieve(
            SieveModel sieveModel,
            Expression<Func<Columns, Columns>> projection,
            CancellationToken ct = default)
        {
            var definitions = await GetAllCustomFields(ct);

            IQueryable<Columns> query = RepositoryContext.Columns.AsQueryable();

            if (string.IsNullOrEmpty(sieveModel.Sorts))
            {
                query = query.DefaultSort();
            }

            Columns[] columns = await sieveProcessor
               .Apply(sieveModel, query)
               .Select(projection)
               .ToArrayAsync(ct);

            return await ProcessTableColumns(columns, definitions, ct);
        }

        private async Task<CollectionDTO<ColumnDTO>> ProcessTableColumns(Columns[] columns, List<CustomFields> definitions, CancellationToken cancellationToken = default)
        {
            // Ids of the current page, used as the key set for every batch lookup that follows.
            int[] columnIDs = columns.Select(x => x.ColumnId).ToArray();

            await GetUniqueConstraints(columnIDs, cancellationToken);

            var lookups = await unitOfWork.LookupsRepository.GetByColumnIds(columnIDs, cancellationToken);
            var glossaryMappings = await glossaryMappingsQueryService.GetElementGlossaryMappingsAsync(columnIDs, columnObjectType, cancellationToken);
            // License flag passed to SetDescriptionAI for every column in the list.
            var hasAIAutoDocumentationModule = await licenseModulesService.HasAiAutoDocumentationModule(cancellationToken);
            // Loaded once for the page and used by SetParentAsset for each column.
            var dataSources = await GetDataSources(cancellationToken);

            var definitionsDTO = MapToDTO(definitions);
            var badges = await badgeLinksQueryService.GetBadgeDefinitionsFiltered(columnIDs.Select(id => new ObjectIdWithType(id, columnObjectType)), cancellationToken);
            // Must run before the builders, because SetKeys reads UniqueConstraintsColumns filled
            // here and SetRelationships reads the foreign-key relations attached here.
            await SetUniqueConstraintsColumns(columnIDs, columns, cancellationToken);

            // Materialised with ToList, so the profiling step below receives the same DTO objects
            // that are returned in the collection.
            var objects = columns.Select(column =>
                    new ColumnDTOBuilder()
                        .SetBaseData(column)
                        .SetHasColumns(column)
                        .SetCustomFields(column, definitions)
                        .SetDescription(column)
                        .SetDescriptionAI(column, hasAIAutoDocumentationModule)
                        .SetKeys(column.UniqueConstraintsColumns)
                        .SetParentAsset(column, dataSources)
                        .SetTerms(column, glossaryMappings)
                        .SetLookups(column.LookupId, lookups)
                        .SetRelationships(column)
                        .SetMetadata(column)
                        .SetBadgeDefinitions(badges.GetValueOrEmptyList(column.ColumnId, columnObjectType))
                        .Build())
                    .ToList();

            // Permissions for all columns on the page are fetched in one call and passed to
            // profiling alongside the matching entities.
            var columnPermissions = await permissionService.GetObjectsFullPermissionsAsync(columnIDs);
            definitions = await GetAllCustomFields(cancellationToken);

            // Batch profiling call that receives the DTO list, the source entities, the
            // definitions and the per-column permissions together.
            await columnProfilingService.AppendProfilingProperties(
                objects,
                columns,
                definitions,
                columnPermissions,
                cancellationToken);

            return new CollectionDTO<ColumnDTO>(objects, definitionsDTO);
        }

        /// <summary>
        /// Loads constraint-membership rows for the given column ids, each with a trimmed Column
        /// and UniqueConstraint. Only the listed fields are filled, and other properties keep their
        /// default values. The id filter runs on the projected rows.
        /// </summary>
        private async Task<List<UniqueConstraintsColumns>> GetRelationshipColumnsUniqueConstraintColumns(IEnumerable<int> relationshipColumnIds, CancellationToken ct = default)
        {
            var uniqueConstraintColumnsQuery = RepositoryContext.UniqueConstraintsColumns
                .Select(x => new UniqueConstraintsColumns
                {
                    UniqueConstraintColumnId = x.UniqueConstraintColumnId,
                    UniqueConstraintId = x.UniqueConstraintId,
                    ColumnId = x.ColumnId,
                    OrdinalPosition = x.OrdinalPosition,
                    Status = x.Status,
                    Column = new Columns()
                    {
                        ColumnId = x.Column.ColumnId,
                        Title = x.Column.Title,
                        Name = x.Column.Name,
                        Source = x.Column.Source,
                        ItemType = x.Column.ItemType,
                        TableId = x.Column.TableId
                    },

                    UniqueConstraint = new UniqueConstraints()
                    {
                        UniqueConstraintId = x.UniqueConstraint.UniqueConstraintId,
                        TableId = x.UniqueConstraint.TableId,
                        Source = x.UniqueConstraint.Source,
                        Name = x.UniqueConstraint.Name,
                        Description = x.UniqueConstraint.Description,
                        PrimaryKey = x.UniqueConstraint.PrimaryKey,
                        Status = x.UniqueConstraint.Status,
                        Disabled = x.UniqueConstraint.Disabled
                    }
                })
                .Where(x => relationshipColumnIds.Contains(x.ColumnId));

            return await uniqueConstraintColumnsQuery.ToListAsync(ct);
        }

        /// <summary>
        /// Loads relationship-column rows in which one of the given columns is on the foreign-key
        /// side, limited by the documentation-view filter for the current user. Only FK-side
        /// matches are returned; rows where a given column is the primary-key side are not.
        /// </summary>
        private async Task<List<TablesRelationsColumns>> GetRelationshipColumns(IList<int> columnIds, CancellationToken ct = default)
        {
            IQueryable<TablesRelationsColumns> query = RepositoryContext.TablesRelationsColumns
                .Where(x => columnIds.Contains(x.ColumnFkId))
                .FilterByDocumentationView(RepositoryContext, currentUserService);

            // The projection builds both column ends, the relation and both related tables with
            // their database's schema-display settings and title. These are the fields later used
            // for keys and display names. Tables get empty Columns and relation-row lists until
            // SetRelationshipData fills them.
            var relationshipColumns = await query
                .Select(x => new TablesRelationsColumns
                {
                    TableRelationColumnId = x.TableRelationColumnId,
                    TableRelationId = x.TableRelationId,
                    ColumnFkId = x.ColumnFkId,
                    ColumnPkId = x.ColumnPkId,
                    LastModificationDate = x.LastModificationDate,
                    ModifiedBy = x.ModifiedBy,
                    CreatedBy = x.CreatedBy,
                    CreationDate = x.CreationDate,
                    ColumnFk = new Columns
                    {
                        ColumnId = x.ColumnFk.ColumnId,
                        Title = x.ColumnFk.Title,
                        Name = x.ColumnFk.Name,
                        Source = x.ColumnFk.Source,
                        ItemType = x.ColumnFk.ItemType,
                        TableId = x.ColumnFk.TableId
                    },
                    ColumnPk = new Columns
                    {
                        ColumnId = x.ColumnPk.ColumnId,
                        Title = x.ColumnPk.Title,
                        Name = x.ColumnPk.Name,
                        Source = x.ColumnPk.Source,
                        ItemType = x.ColumnPk.ItemType,
                        TableId = x.ColumnPk.TableId
                    },
                    TableRelation = new TablesRelations
                    {
                        TableRelationId = x.TableRelation.TableRelationId,
                        PkTableId = x.TableRelation.PkTableId,
                        FkTableId = x.TableRelation.FkTableId,
                        Source = x.TableRelation.Source,
                        Name = x.TableRelation.Name,
                        FkType = x.TableRelation.FkType,
                        PkType = x.TableRelation.PkType,
                        Disabled = x.TableRelation.Disabled,
                        Status = x.TableRelation.Status,
                        FkTable = new Tables
                        {
                            TableId = x.TableRelation.FkTable.TableId,
                            Name = x.TableRelation.FkTable.Name,
                            Schema = x.TableRelation.FkTable.Schema,
                            Title = x.TableRelation.FkTable.Title,
                            ObjectType = x.TableRelation.FkTable.ObjectType,
                            Subtype = x.TableRelation.FkTable.Subtype,
                            Source = x.TableRelation.FkTable.Source,
                            Status = x.TableRelation.FkTable.Status,
                            Database = new Databases
                            {
                                ShowSchema = x.TableRelation.FkTable.Database.ShowSchema,
                                ShowSchemaOverride = x.TableRelation.FkTable.Database.ShowSchemaOverride,
                                DatabaseId = x.TableRelation.FkTable.Database.DatabaseId,
                                Title = x.TableRelation.FkTable.Database.Title
                            }
                        },
                        PkTable = new Tables
                        {
                            TableId = x.TableRelation.PkTable.TableId,
                            Name = x.TableRelation.PkTable.Name,
                            Schema = x.TableRelation.PkTable.Schema,
                            Title = x.TableRelation.PkTable.Title,
                            ObjectType = x.TableRelation.PkTable.ObjectType,
                            Subtype = x.TableRelation.PkTable.Subtype,
                            Source = x.TableRelation.PkTable.Source,
                            Status = x.TableRelation.PkTable.Status,
                            Database = new Databases
                            {
                                ShowSchema = x.TableRelation.PkTable.Database.ShowSchema,
                                ShowSchemaOverride = x.TableRelation.PkTable.Database.ShowSchemaOverride,
                                DatabaseId = x.TableRelation.PkTable.Database.DatabaseId,
                                Title = x.TableRelation.PkTable.Database.Title
                            }
                        }
                    }
                })
                .ToListAsync(ct);

            return relationshipColumns;
        }

        /// <summary>
        /// Returns every unique constraint that includes at least one of the given columns,
        /// together with all of its member columns, not just the requested ones. For example, a
        /// composite key on columns 5 and 6 comes back whole when only 5 is asked for.
        /// </summary>
        private async Task<List<UniqueConstraints>> GetUniqueConstraints(IEnumerable<int> columnIDs, CancellationToken ct = default)
        {
            var uniqueConstraintQuery = RepositoryContext.UniqueConstraints
                .Where(x => x.UniqueConstraintsColumns.Any(z => columnIDs.Contains(z.ColumnId)))
                .Select(x => new UniqueConstraints
                {
                    UniqueConstraintId = x.UniqueConstraintId,
                    TableId = x.TableId,
                    Name = x.Name,
                    Source = x.Source,
                    PrimaryKey = x.PrimaryKey,
                    Description = x.Description,
                    Disabled = x.Disabled,
                    UniqueConstraintsColumns = x.UniqueConstraintsColumns.Select(y => new UniqueConstraintsColumns
                    {
                        Column = new Columns
                        {
                            ColumnId = y.Column.ColumnId,
                            TableId = y.Column.TableId,
                            Name = y.Column.Name,
                            Title = y.Column.Title,
                            Source = y.Column.Source,
                            Sort = y.Column.Sort,
                            Status = y.Column.Status,
                            ItemType = y.Column.ItemType
                        },
                        UniqueConstraintColumnId = y.UniqueConstraintColumnId,
                        UniqueConstraintId = y.UniqueConstraintId,
                        UniqueConstraint = y.UniqueConstraint,
                        ColumnId = y.ColumnId,
                        OrdinalPosition = y.OrdinalPosition,
                        Status = y.Status
                    }).ToList()
                });

            return await uniqueConstraintQuery.ToListAsync(ct);
        }

        /// <summary>
        /// For each relation row, the FK and PK tables receive the related columns that belong to
        /// them, ordered by Sort then OrdinalPosition. The relation also receives all fetched rows
        /// that share its TableRelationId.
        /// </summary>
        private static void SetRelationshipData(List<Columns> relationshipMergedColumns, List<TablesRelationsColumns> relationshipColumns)
        {
            foreach (TablesRelations relationship in relationshipColumns.Select(x => x.TableRelation))
            {
                relationship.FkTable.Columns = relationshipMergedColumns
                    .Where(x => x.TableId == relationship.FkTable.TableId)
                    .OrderBy(x => x.Sort)
                    .ThenBy(x => x.OrdinalPosition ?? 99999)
                    .ToList();

                relationship.PkTable.Columns = relationshipMergedColumns
                    .Where(x => x.TableId == relationship.PkTable.TableId)
                    .OrderBy(x => x.Sort)
                    .ThenBy(x => x.OrdinalPosition ?? 99999)
                    .ToList();

                relationship.TablesRelationsColumns = relationshipColumns.Where(x => x.TableRelationId == relationship.TableRelationId)
                    .ToList();
            }
        }

        /// <summary>
        /// Fills the in-memory graph for a page of columns. It loads their constraints and FK
        /// relations, then the constraint memberships of every column on either side of those
        /// relations, and wires these into the entity objects so that the key and relationship
        /// builders can read them.
        /// </summary>
        private async Task SetUniqueConstraintsColumns(int[] columnIds, Columns[] columns, CancellationToken cancellationToken)
        {
            List<UniqueConstraints> uniqueConstraints = await GetUniqueConstraints(columnIds, cancellationToken);
            List<TablesRelationsColumns> relationshipColumns = await GetRelationshipColumns(columnIds, cancellationToken);

            // Column objects from the PK and FK sides are merged into one list. These are the
            // instances whose UniqueConstraintsColumns are filled below and which
            // SetRelationshipData places on the tables.
            List<Columns> relationshipMergedColumns = relationshipColumns.Select(x => x.ColumnPk).Union(
                    relationshipColumns.Select(x => x.ColumnFk))
                .ToList();

            var relationshipMergedColumnIds = relationshipMergedColumns.Select(x => x.ColumnId);

            // Memberships are loaded for the related columns, not for the requested page, so that
            // keys can be shown for columns on the other end of a relation.
            var relationshipMergedUniqueConstraintColumns =
                await GetRelationshipColumnsUniqueConstraintColumns(relationshipMergedColumnIds, cancellationToken);

            // Each membership's constraint object gets the full list of fetched rows for its
            // constraint id, so a composite key read through any member lists all fetched members.
            foreach (var uniqueConstraint in relationshipMergedUniqueConstraintColumns.Select(x => x.UniqueConstraint))
            {
                uniqueConstraint.UniqueConstraintsColumns = relationshipMergedUniqueConstraintColumns.Where(x =>
                    x.UniqueConstraintId == uniqueConstraint.UniqueConstraintId).ToList();
            }

            // Each related column receives only the membership rows that reference its own id.
            foreach (var column in relationshipMergedColumns)
            {
                column.UniqueConstraintsColumns =
                    relationshipMergedUniqueConstraintColumns.Where(x => x.ColumnId == column.ColumnId).ToList();
            }

            // Runs after the related columns are enriched, so the tables in each relation receive
            // columns that already carry their constraint memberships.
            SetRelationshipData(relationshipMergedColumns, relationshipColumns);

            // The requested columns get the relation rows in which they are the FK side, and their
            // memberships are taken from the constraints loaded by GetUniqueConstraints. Any list
            // set earlier on these objects is replaced.
            foreach (var column in columns)
            {
                column.TablesRelationsColumnsColumnFk =
                    relationshipColumns.Where(x => x.ColumnFkId == column.ColumnId).ToList();

                column.UniqueConstraintsColumns = uniqueConstraints
                    .SelectMany(x => x.UniqueConstraintsColumns)
                    .Where(y => y.ColumnId == column.ColumnId)
                    .ToList();
            }
        }

        /// <summary>
        /// Report-column query. The report projection runs first and filters are applied to its
        /// result, unlike the table path, which filters the entity set before projecting. The
        /// predicate, default sort and paging then follow in that order.
        /// </summary>
        private async Task<Columns[]> GetReportColumnsResult(
            int parentId,
            OffsetLimitFilterParameters<ColumnFiltersEnum.ColumnFilters> parameters,
            IEnumerable<CustomFields> definitions,
            bool hasTextFilter,
            bool isSubcolumnsRequest,
            CancellationToken ct = default)
        {
            return await RepositoryContext.Columns
                .Include(x => x.InverseParent)
                .Select(ColumnsServiceQueryProjections.GetReportColumnsProjection)
                .QueryFilters(parameters?.Filter, definitions)
                .Where(ColumnListReportingPredicate(parentId, hasTextFilter, isSubcolumnsRequest))
                .DefaultSort()
                .LimitAndOffset(parameters)
                .ToArrayAsync(ct);
        }

        private async Task<RatingDTO> GetRatingDTO(Columns column, CancellationToken ct = default)
        {
            // Returns the rating only when the user has CommunityView on the column; otherwise
            // null, and the rating service is not called.
            return await HasPermission(column.ColumnId, RoleActionType.RoleAction.CommunityView)
                ? await widgetDataService.GetForObject(columnObjectType, column.ColumnId, ct)
                : null;
        }

        /// <summary>
        /// A sub-column request matches direct children of parentId, whatever report they belong
        /// to. Otherwise it matches columns of the report with id parentId: top-level only, unless
        /// a text filter is active. Example: parentId 7 without text gives ReportId == 7 &amp;&amp;
        /// ParentId == null.
        /// </summary>
        private Expression<Func<Columns, bool>> ColumnListReportingPredicate(int parentId, bool hasTextFilter,
            bool subColumnsRequest)
        {
            if (subColumnsRequest)
            {
                return x => x.ParentId == parentId;
            }

            return x => x.ReportId == parentId &&
                        (hasTextFilter || x.ParentId == null);
        }

        private static Expression<Func<Columns, bool>> ColumnListTablePredicate(int parentId, bool subColumnsRequest)
        {
            // Table counterpart without the text-filter exception. Sub-column requests match
            // direct children of parentId; otherwise only top-level columns of table parentId are
            // matched.
            return subColumnsRequest ? x => x.ParentId == parentId : x => x.TableId == parentId && x.ParentId == null;
        }

        private Task<IList<SimpleDataSourceModel>> GetDataSources(CancellationToken cancellationToken = default)
        {
            // Loads every data source as a SimpleDataSourceModel without permission filtering. It
            // runs on each call, so the list paths load it once per page and pass it to each
            // builder.
            return unitOfWork.DataSourcesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceModel>(cancellationToken);
        }
    }
}
