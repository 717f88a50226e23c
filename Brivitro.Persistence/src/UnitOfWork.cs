/*
 * Gathers many data-access repositories behind one object and routes saving, transactions and the
 * command timeout through a single injected CustomRepositoryContext. Each repository arrives
 * through the constructor already wrapped in Lazy<T>, so none is built when the unit of work is
 * built, only when its property is first read. The properties just return the wrapper's Value,
 * while SaveChangesAsync, BeginTransactionAsync and SetTimeout all act on the same context
 * instance. The usual call order is to read repositories and make changes, optionally begin a
 * transaction and set a timeout, then call SaveChangesAsync, and commit the returned transaction
 * if one was started.
 */
using Brivitro.Persistence.Features.Areas.Interfaces;
using Brivitro.Persistence.Features.Badges;
using Brivitro.Persistence.Features.Bookmarks;
using Brivitro.Persistence.Features.Children;
using Brivitro.Persistence.Features.Columns.Interfaces;
using Brivitro.Persistence.Features.ColumnsChanges.Interfaces;
using Brivitro.Persistence.Features.Configurations;
using Brivitro.Persistence.Features.CustomFields.Interfaces;
using Brivitro.Persistence.Features.CustomFieldsValues.Interfaces;
using Brivitro.Persistence.Features.DataLineage.Interfaces;
using Brivitro.Persistence.Features.DataQuality.Instances.Interfaces;
using Brivitro.Persistence.Features.DataQuality.Rules.Interfaces;
using Brivitro.Persistence.Features.DataQuality.Summaries.Interfaces;
using Brivitro.Persistence.Features.DataSets;
using Brivitro.Persistence.Features.DataSetRelationships;
using Brivitro.Persistence.Features.DataSources;
using Brivitro.Persistence.Features.DataWarehouse.Interfaces;
using Brivitro.Persistence.Features.Dashboards.Interfaces;
using Brivitro.Persistence.Features.Domains.Interfaces;
using Brivitro.Persistence.Features.Feedback;
using Brivitro.Persistence.Features.Following;
using Brivitro.Persistence.Features.Glossaries;
using Brivitro.Persistence.Features.GlossaryEntries;
using Brivitro.Persistence.Features.GlossaryEntryRelationships;
using Brivitro.Persistence.Features.GlossaryMappings;
using Brivitro.Persistence.Features.GlossaryEntryTypes;
using Brivitro.Persistence.Features.Keywords.Interfaces;
using Brivitro.Persistence.Features.Lookups;
using Brivitro.Persistence.Features.OpenLineage.Interfaces;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Persistence.Features.Parameters;
using Brivitro.Persistence.Features.PortalActivity.Interfaces;
using Brivitro.Persistence.Features.Procedures;
using Brivitro.Persistence.Features.Programs;
using Brivitro.Persistence.Features.PublicDataSources.Interfaces;
using Brivitro.Persistence.Features.Reports;
using Brivitro.Persistence.Features.StewardHub;
using Brivitro.Persistence.Features.SystemEvents.Interfaces;
using Brivitro.Persistence.Features.Triggers;
using Brivitro.Persistence.Features.UniqueConstraints;
using Brivitro.Persistence.Features.Users;
using Brivitro.Persistence.Features.Widgets.Interfaces;
using Brivitro.Persistence.Features.Workflows;
using Brivitro.Persistence.Features.Workflows.Interfaces;
using Brivitro.Persistence.Features.Objects.Interfaces;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Brivitro.Persistence.Features._Global.Interfaces;

namespace Brivitro.Persistence;

/// <summary>
/// Implements IUnitOfWork by holding one Lazy wrapper per repository interface plus the shared
/// context. There is no other state. A repository instance read from a property stays the same
/// object for the life of this unit of work, because the wrapper caches its value after the first
/// read.
/// </summary>
public class UnitOfWork : IUnitOfWork
{
    /// <summary>
    /// Every Lazy field is readonly and is assigned exactly once in the constructor. Changing which
    /// wrapper backs a property therefore means changing the constructor parameter as well as the
    /// assignment.
    /// </summary>
    private readonly Lazy<IAreaLinksRepository> areaLinksRepositoryLazy;
    private readonly Lazy<IAreasRepository> areasRepositoryLazy;
    private readonly Lazy<IAreaPermissionsRepository> areaPermissionsRepositoryLazy;
    private readonly Lazy<IAssetWorkflowStatusesCompositeRepository> assetWorkflowStatusesCompositeRepositoryLazy;
    /// <summary>
    /// Despite the missing Lazy suffix, this field and others named like it (badgesRepository,
    /// usersRepository, feedbackRepository and so on) still hold a Lazy wrapper. Their getters read
    /// .Value just like the suffixed ones, so renaming the field does not change behaviour.
    /// </summary>
    private readonly Lazy<IBadgeLinksRepository> badgeLinksRepository;
    private readonly Lazy<IBadgesRepository> badgesRepository;
    private readonly Lazy<IBookmarksRepository> bookmarksRepositoryLazy;
    private readonly Lazy<ICacheDataFlowsCompositeRepository> cacheDataFlowsCompositeRepositoryLazy;
    private readonly Lazy<ICacheDataFlowsRepository> cacheDataFlowsRepositoryLazy;
    private readonly Lazy<IChildrenCompositeRepository> childrenCompositeRepository;
    private readonly Lazy<IColumnsChangesRepository> columnsChangesRepositoryLazy;
    private readonly Lazy<IColumnPermissionsRepository> columnPermissionsRepositoryLazy;
    private readonly Lazy<IColumnsRepository> columnsRepositoryLazy;
    private readonly Lazy<IConfigurationsRepository> configurationsRepositoryLazy;
    private readonly Lazy<ICustomFieldsRepository> customFieldsRepositoryLazy;
    private readonly Lazy<ICustomFieldsValuesRepository> customFieldsValuesRepositoryLazy;
    private readonly Lazy<IDatabaseInfoRepository> databaseInfoRepositoryLazy;
    private readonly Lazy<IDataColumnsFlowsRepository> dataColumnsFlowsRepositoryLazy;
    private readonly Lazy<IDataProcessesRepository> dataProcessesRepositoryLazy;
    /// <summary>
    /// The only dependency that is not wrapped in Lazy, because all three public methods need it
    /// directly. Changes written by SaveChangesAsync are exactly those tracked by this context
    /// instance, and the timeout and transaction calls affect only its Database facade.
    /// </summary>
    private readonly Brivitro.UserContext.Features.RepositoryConnection.CustomRepositoryContext customRepositoryContext;
    private readonly Lazy<IDataSetRelationshipsRepository> dataSetRelationshipsRepositoryLazy;
    private readonly Lazy<IDataSetsRepository> dataSetsRepositoryLazy;
    private readonly Lazy<IDataSourcePermissionsRepository> dataSourcePermissionsRepositoryLazy;
    private readonly Lazy<IDataSourcesRepository> dataSourcesRepositoryLazy;
    private readonly Lazy<IDataWarehouseRepository> dataWarehouseRepositoryLazy;
    private readonly Lazy<IDashboardDataSetsRepository> dashboardDataSetsRepository;
    private readonly Lazy<IDashboardsRepository> dashboardsRepositoryLazy;
    private readonly Lazy<IDomainLinksRepository> domainLinksRepositoryLazy;
    private readonly Lazy<IDomainPermissionsRepository> domainPermissionsRepositoryLazy;
    private readonly Lazy<IDomainsRepository> domainsRepositoryLazy;
    private readonly Lazy<IFeedbackRepository> feedbackRepository;
    private readonly Lazy<IFollowingRepository> followingRepository;
    private readonly Lazy<IGlobalPermissionsRepository> globalPermissionsRepositoryLazy;
    private readonly Lazy<IGlossariesRepository> glossariesRepositoryLazy;
    private readonly Lazy<IGlossaryEntriesRepository> glossaryEntriesRepositoryLazy;
    private readonly Lazy<IGlossaryEntryRelationshipsRepository> glossaryEntryRelationshipsRepository;
    private readonly Lazy<IGlossaryMappingsRepository> glossaryMappingsRepositoryLazy;
    private readonly Lazy<IGlossaryEntryTypesRepository> glossaryEntryTypesRepositoryLazy;
    private readonly Lazy<IGlossaryPermissionsRepository> glossaryPermissionsRepositoryLazy;
    private readonly Lazy<IKeywordsRepository> keywordsRepositoryLazy;
    private readonly Lazy<ILookupPermissionsRepository> lookupPermissionsRepositoryLazy;
    private readonly Lazy<ILookupsRepository> lookupsRepository;
    private readonly Lazy<ILookupValuesRepository> lookupValuesRepositoryLazy;
    private readonly Lazy<IObjectsCompositeRepository> objectsCompositeRepositoryLazy;
    private readonly Lazy<IObjectTypeFlowsRepository> objectTypeFlowsRepositoryLazy;
    private readonly Lazy<IOpenLineageEventsRepository> openLineageEventsRepository;
    private readonly Lazy<IParametersRepository> parametersRepositoryLazy;
    private readonly Lazy<IPermissionsRepository> permissionsRepositoryLazy;
    private readonly Lazy<IPortalActivityRepository> portalActivityRepositoryLazy;
    private readonly Lazy<IProcedurePermissionsRepository> procedurePermissionsRepositoryLazy;
    private readonly Lazy<IProceduresRepository> proceduresRepositoryLazy;
    private readonly Lazy<IProgramsRepository> programsRepositoryLazy;
    private readonly Lazy<IPublicDataSourcesRepository> publicDataSourcesRepositoryLazy;
    private readonly Lazy<IReportingPermissionsRepository> reportingPermissionsRepositoryLazy;
    private readonly Lazy<IReportPermissionsRepository> reportPermissionsRepositoryLazy;
    private readonly Lazy<IReportsRepository> reportsRepositoryLazy;
    private readonly Lazy<IStewardHubCompositeRepository> stewardHubCompositeRepositoryLazy;
    private readonly Lazy<ISystemEventsRepository> systemEventsRepositoryLazy;
    private readonly Lazy<ITablePermissionsRepository> tablePermissionsRepositoryLazy;
    private readonly Lazy<ITermPermissionsRepository> termPermissionsRepositoryLazy;
    private readonly Lazy<ITriggersRepository> triggersRepositoryLazy;
    private readonly Lazy<IUniqueConstraintsRepository> uniqueConstraintsRepositoryLazy;
    private readonly Lazy<IUsersRepository> usersRepository;
    private readonly Lazy<IVisualizationsRepository> visualizationsRepositoryLazy;
    private readonly Lazy<IWidgetDataSetsRepository> widgetDataSetsRepositoryLazy;
    private readonly Lazy<IWorkflowCategoryTypesRepository> workflowCategoryTypesRepositoryLazy;
    private readonly Lazy<IWorkflowHistoryStatusesRepository> workflowHistoryStatusesRepositoryLazy;
    private readonly Lazy<IWorkflowRepository> workflowRepositoryLazy;
    private readonly Lazy<IWorkflowRulesRepository> workflowRulesRepositoryLazy;
    private readonly Lazy<IWorkflowStatusesRepository> workflowStatusesRepositoryLazy;
    private readonly Lazy<ITermSuggestionsRepository> termSuggestionsRepositoryLazy;
    private readonly Lazy<IDataQualityRulesRepository> dataQualityRulesRepositoryLazy;
    /// <summary>
    /// Like dataQualityInstancesRepository below, this is a Lazy wrapper without the suffix, and
    /// its getter unwraps it with .Value.
    /// </summary>
    private readonly Lazy<IDataQualitySummariesRepository> dataQualitySummariesRepository;
    private readonly Lazy<IDataQualityInstancesRepository> dataQualityInstancesRepository;

#region Lazy initializated, constructor injection

    /// <summary>
    /// Takes the context and one Lazy wrapper per repository. The parameter order here differs from
    /// the field declaration order, so a caller that constructs this class directly must follow
    /// this list. Arguments are stored without checks, so a null wrapper is only noticed when its
    /// property is first read, which raises a NullReferenceException at that point.
    /// </summary>
    public UnitOfWork(
        Brivitro.UserContext.Features.RepositoryConnection.CustomRepositoryContext customRepositoryContext,
        Lazy<IDataSetsRepository> dataSetsRepositoryLazy,
        Lazy<IDataSetRelationshipsRepository> dataSetRelationshipsRepositoryLazy,
        Lazy<IProgramsRepository> programsRepositoryLazy,
        Lazy<IDataSourcesRepository> dataSourcesRepositoryLazy,
        Lazy<IReportingPermissionsRepository> reportingPermissionsRepositoryLazy,
        Lazy<IColumnsRepository> columnsRepositoryLazy,
        Lazy<IColumnsChangesRepository> columnsChangesRepositoryLazy,
        Lazy<IDomainsRepository> domainsRepositoryLazy,
        Lazy<IGlossariesRepository> glossariesRepositoryLazy,
        Lazy<IDomainLinksRepository> domainLinksRepositoryLazy,
        Lazy<IGlossaryEntriesRepository> glossaryEntriesRepositoryLazy,
        Lazy<IGlossaryMappingsRepository> glossaryMappingsRepositoryLazy,
        Lazy<IAreasRepository> areasRepositoryLazy,
        Lazy<IAreaLinksRepository> areaLinksRepositoryLazy,
        Lazy<IReportsRepository> reportsRepositoryLazy,
        Lazy<IDashboardsRepository> dashboardsRepositoryLazy,
        Lazy<IGlossaryEntryTypesRepository> glossaryEntryTypesRepositoryLazy,
        Lazy<IGlossaryPermissionsRepository> glossaryPermissionsRepositoryLazy,
        Lazy<IWorkflowRepository> workflowRepositoryLazy,
        Lazy<IWorkflowStatusesRepository> workflowStatusesRepositoryLazy,
        Lazy<IWorkflowRulesRepository> workflowRulesRepositoryLazy,
        Lazy<IWorkflowHistoryStatusesRepository> workflowHistoryStatusesRepositoryLazy,
        Lazy<IWorkflowCategoryTypesRepository> workflowCategoryTypesRepositoryLazy,
        Lazy<IAssetWorkflowStatusesCompositeRepository> assetWorkflowStatusesCompositeRepositoryLazy,
        Lazy<ICustomFieldsRepository> customFieldsRepositoryLazy,
        Lazy<ICustomFieldsValuesRepository> customFieldsValuesRepositoryLazy,
        Lazy<IConfigurationsRepository> configurationsRepositoryLazy,
        Lazy<IGlobalPermissionsRepository> globalPermissionsRepositoryLazy,
        Lazy<IDomainPermissionsRepository> domainPermissionsRepositoryLazy,
        Lazy<IStewardHubCompositeRepository> stewardHubCompositeRepositoryLazy,
        Lazy<IBookmarksRepository> bookmarksRepositoryLazy,
        Lazy<IObjectsCompositeRepository> objectsCompositeRepositoryLazy,
        Lazy<IVisualizationsRepository> visualizationsRepositoryLazy,
        Lazy<IWidgetDataSetsRepository> widgetDataSetsRepositoryLazy,
        Lazy<ICacheDataFlowsRepository> cacheDataFlowsRepositoryLazy,
        Lazy<IObjectTypeFlowsRepository> objectTypeFlowsRepositoryLazy,
        Lazy<ICacheDataFlowsCompositeRepository> cacheDataFlowsCompositeRepositoryLazy,
        Lazy<IPortalActivityRepository> portalActivityRepositoryLazy,
        Lazy<IDataSourcePermissionsRepository> dataSourcePermissionsRepositoryLazy,
        Lazy<IAreaPermissionsRepository> areaPermissionsRepositoryLazy,
        Lazy<IColumnPermissionsRepository> columnPermissionsRepositoryLazy,
        Lazy<ILookupPermissionsRepository> lookupPermissionsRepositoryLazy,
        Lazy<IProcedurePermissionsRepository> procedurePermissionsRepositoryLazy,
        Lazy<IReportPermissionsRepository> reportPermissionsRepositoryLazy,
        Lazy<ITablePermissionsRepository> tablePermissionsRepositoryLazy,
        Lazy<ITermPermissionsRepository> termPermissionsRepositoryLazy,
        Lazy<IPermissionsRepository> permissionsRepositoryLazy,
        Lazy<IUsersRepository> usersRepository,
        Lazy<ILookupsRepository> lookupsRepository,
        Lazy<IDatabaseInfoRepository> databaseInfoRepositoryLazy,
        Lazy<IDataColumnsFlowsRepository> dataColumnsFlowsRepositoryLazy,
        Lazy<IDataProcessesRepository> dataProcessesRepositoryLazy,
        Lazy<IDataWarehouseRepository> dataWarehouseRepositoryLazy,
        Lazy<ISystemEventsRepository> systemEventsRepositoryLazy,
        Lazy<IUniqueConstraintsRepository> uniqueConstraintsRepositoryLazy,
        Lazy<IDashboardDataSetsRepository> dashboardDataSetsRepository,
        Lazy<ITermSuggestionsRepository> termSuggestionsRepositoryLazy,
        Lazy<IKeywordsRepository> keywordsRepositoryLazy,
        Lazy<IPublicDataSourcesRepository> publicDataSourcesRepositoryLazy,
        Lazy<IChildrenCompositeRepository> childrenCompositeRepository,
        Lazy<IBadgesRepository> badgesRepository,
        Lazy<IDataQualitySummariesRepository> dataQualitySummariesRepository,
        Lazy<IDataQualityRulesRepository> dataQualityRulesRepositoryLazy,
        Lazy<IDataQualityInstancesRepository> dataQualityInstancesRepository,
        Lazy<ILookupValuesRepository> lookupValuesRepositoryLazy,
        Lazy<IProceduresRepository> proceduresRepositoryLazy,
        Lazy<ITriggersRepository> triggersRepositoryLazy,
        Lazy<IParametersRepository> parametersRepositoryLazy,
        Lazy<IBadgeLinksRepository> badgeLinksRepository,
        Lazy<IFeedbackRepository> feedbackRepository,
        Lazy<IFollowingRepository> followingRepository,
        Lazy<IGlossaryEntryRelationshipsRepository> glossaryEntryRelationshipsRepository,
        Lazy<IOpenLineageEventsRepository> openLineageEventsRepository
    )
    {
        // The context is stored first. Nothing in the constructor reads a wrapper's Value, so
        // building the unit of work creates no repository. This keeps construction cheap however
        // many repositories are listed.
        this.customRepositoryContext = customRepositoryContext;
        // From here on, each line copies a wrapper reference into its matching field. A missing
        // assignment would leave the field null, and its property would then throw on first read
        // rather than at construction.
        this.dataSetsRepositoryLazy = dataSetsRepositoryLazy;
        this.dataSetRelationshipsRepositoryLazy = dataSetRelationshipsRepositoryLazy;
        this.programsRepositoryLazy = programsRepositoryLazy;
        this.dataSourcesRepositoryLazy = dataSourcesRepositoryLazy;
        this.reportingPermissionsRepositoryLazy = reportingPermissionsRepositoryLazy;
        this.columnsRepositoryLazy = columnsRepositoryLazy;
        this.columnsChangesRepositoryLazy = columnsChangesRepositoryLazy;
        this.domainsRepositoryLazy = domainsRepositoryLazy;
        this.glossariesRepositoryLazy = glossariesRepositoryLazy;
        this.domainLinksRepositoryLazy = domainLinksRepositoryLazy;
        this.glossaryEntriesRepositoryLazy = glossaryEntriesRepositoryLazy;
        this.glossaryMappingsRepositoryLazy = glossaryMappingsRepositoryLazy;
        this.areasRepositoryLazy = areasRepositoryLazy;
        this.areaLinksRepositoryLazy = areaLinksRepositoryLazy;
        this.reportsRepositoryLazy = reportsRepositoryLazy;
        this.dashboardsRepositoryLazy = dashboardsRepositoryLazy;
        this.glossaryEntryTypesRepositoryLazy = glossaryEntryTypesRepositoryLazy;
        this.glossaryPermissionsRepositoryLazy = glossaryPermissionsRepositoryLazy;
        this.workflowRepositoryLazy = workflowRepositoryLazy;
        this.workflowStatusesRepositoryLazy = workflowStatusesRepositoryLazy;
        this.workflowRulesRepositoryLazy = workflowRulesRepositoryLazy;
        this.workflowHistoryStatusesRepositoryLazy = workflowHistoryStatusesRepositoryLazy;
        this.workflowCategoryTypesRepositoryLazy = workflowCategoryTypesRepositoryLazy;
        this.assetWorkflowStatusesCompositeRepositoryLazy = assetWorkflowStatusesCompositeRepositoryLazy;
        this.customFieldsRepositoryLazy = customFieldsRepositoryLazy;
        this.customFieldsValuesRepositoryLazy = customFieldsValuesRepositoryLazy;
        this.configurationsRepositoryLazy = configurationsRepositoryLazy;
        this.globalPermissionsRepositoryLazy = globalPermissionsRepositoryLazy;
        this.domainPermissionsRepositoryLazy = domainPermissionsRepositoryLazy;
        this.stewardHubCompositeRepositoryLazy = stewardHubCompositeRepositoryLazy;
        this.bookmarksRepositoryLazy = bookmarksRepositoryLazy;
        this.objectsCompositeRepositoryLazy = objectsCompositeRepositoryLazy;
        this.visualizationsRepositoryLazy = visualizationsRepositoryLazy;
        this.widgetDataSetsRepositoryLazy = widgetDataSetsRepositoryLazy;
        this.cacheDataFlowsRepositoryLazy = cacheDataFlowsRepositoryLazy;
        this.objectTypeFlowsRepositoryLazy = objectTypeFlowsRepositoryLazy;
        this.cacheDataFlowsCompositeRepositoryLazy = cacheDataFlowsCompositeRepositoryLazy;
        this.portalActivityRepositoryLazy = portalActivityRepositoryLazy;
        this.dataSourcePermissionsRepositoryLazy = dataSourcePermissionsRepositoryLazy;
        this.areaPermissionsRepositoryLazy = areaPermissionsRepositoryLazy;
        this.columnPermissionsRepositoryLazy = columnPermissionsRepositoryLazy;
        this.lookupPermissionsRepositoryLazy = lookupPermissionsRepositoryLazy;
        this.procedurePermissionsRepositoryLazy = procedurePermissionsRepositoryLazy;
        this.reportPermissionsRepositoryLazy = reportPermissionsRepositoryLazy;
        this.tablePermissionsRepositoryLazy = tablePermissionsRepositoryLazy;
        this.termPermissionsRepositoryLazy = termPermissionsRepositoryLazy;
        this.permissionsRepositoryLazy = permissionsRepositoryLazy;
        // usersRepository and the next field follow the non-suffixed naming but receive Lazy
        // wrappers like the others.
        this.usersRepository = usersRepository;
        this.lookupsRepository = lookupsRepository;
        this.databaseInfoRepositoryLazy = databaseInfoRepositoryLazy;
        this.dataColumnsFlowsRepositoryLazy = dataColumnsFlowsRepositoryLazy;
        this.dataProcessesRepositoryLazy = dataProcessesRepositoryLazy;
        this.dataWarehouseRepositoryLazy = dataWarehouseRepositoryLazy;
        this.systemEventsRepositoryLazy = systemEventsRepositoryLazy;
        this.uniqueConstraintsRepositoryLazy = uniqueConstraintsRepositoryLazy;
        this.dashboardDataSetsRepository = dashboardDataSetsRepository;
        this.termSuggestionsRepositoryLazy = termSuggestionsRepositoryLazy;
        this.keywordsRepositoryLazy = keywordsRepositoryLazy;
        this.publicDataSourcesRepositoryLazy = publicDataSourcesRepositoryLazy;
        // Assigned alongside the other Lazy wrappers; its getter reads .Value just the same.
        this.childrenCompositeRepository = childrenCompositeRepository;
        this.badgesRepository = badgesRepository;
        this.dataQualitySummariesRepository = dataQualitySummariesRepository;
        this.dataQualityRulesRepositoryLazy = dataQualityRulesRepositoryLazy;
        this.dataQualityInstancesRepository = dataQualityInstancesRepository;
        this.lookupValuesRepositoryLazy = lookupValuesRepositoryLazy;
        this.proceduresRepositoryLazy = proceduresRepositoryLazy;
        this.triggersRepositoryLazy = triggersRepositoryLazy;
        this.parametersRepositoryLazy = parametersRepositoryLazy;
        this.badgeLinksRepository = badgeLinksRepository;
        this.feedbackRepository = feedbackRepository;
        this.followingRepository = followingRepository;
        this.glossaryEntryRelationshipsRepository = glossaryEntryRelationshipsRepository;
        // Last assignment; after this every readonly field is set and no field can change for the
        // rest of the object's life.
        this.openLineageEventsRepository = openLineageEventsRepository;
    }

#endregion

#region Lazy initializated, property getters
    /// <summary>
    /// Each getter follows the same pattern. The first read runs the wrapper's factory to create
    /// the repository, and every later read returns that cached instance. Reading a property is
    /// therefore the step that constructs a repository, which matters if its construction is costly
    /// or can fail.
    /// </summary>
    public IDataSetsRepository DataSetsRepository => dataSetsRepositoryLazy.Value;
    public IDataSetRelationshipsRepository DataSetRelationshipsRepository => dataSetRelationshipsRepositoryLazy.Value;
    public IProgramsRepository ProgramsRepository => programsRepositoryLazy.Value;
    public IDataSourcesRepository DataSourcesRepository => dataSourcesRepositoryLazy.Value;
    public IReportingPermissionsRepository ReportingPermissionsRepository => reportingPermissionsRepositoryLazy.Value;
    public IColumnsRepository ColumnsRepository => columnsRepositoryLazy.Value;
    public IColumnsChangesRepository ColumnsChangesRepository => columnsChangesRepositoryLazy.Value;
    public IDomainsRepository DomainsRepository => domainsRepositoryLazy.Value;
    public IGlossariesRepository GlossariesRepository => glossariesRepositoryLazy.Value;
    public IDomainLinksRepository DomainLinksRepository => domainLinksRepositoryLazy.Value;
    public IGlossaryEntriesRepository GlossaryEntriesRepository => glossaryEntriesRepositoryLazy.Value;
    public IGlossaryMappingsRepository GlossaryMappingsRepository => glossaryMappingsRepositoryLazy.Value;
    public IAreasRepository AreasRepository => areasRepositoryLazy.Value;
    public IAreaLinksRepository AreaLinksRepository => areaLinksRepositoryLazy.Value;
    public IReportsRepository ReportsRepository => reportsRepositoryLazy.Value;
    public IDashboardsRepository DashboardsRepository => dashboardsRepositoryLazy.Value;
    public IGlossaryEntryTypesRepository GlossaryEntryTypesRepository => glossaryEntryTypesRepositoryLazy.Value;
    public IGlossaryPermissionsRepository GlossaryPermissionsRepository => glossaryPermissionsRepositoryLazy.Value;
    /// <summary>
    /// The property is named WorkflowsRepository while its type is IWorkflowRepository and its
    /// field is workflowRepositoryLazy. Callers must use the plural property name.
    /// </summary>
    public IWorkflowRepository WorkflowsRepository => workflowRepositoryLazy.Value;
    public IWorkflowStatusesRepository WorkflowStatusesRepository => workflowStatusesRepositoryLazy.Value;
    public IWorkflowRulesRepository WorkflowRulesRepository => workflowRulesRepositoryLazy.Value;
    public IWorkflowHistoryStatusesRepository WorkflowHistoryStatusesRepository => workflowHistoryStatusesRepositoryLazy.Value;
    public IWorkflowCategoryTypesRepository WorkflowCategoryTypesRepository => workflowCategoryTypesRepositoryLazy.Value;
    public IAssetWorkflowStatusesCompositeRepository AssetWorkflowStatusesCompositeRepository => assetWorkflowStatusesCompositeRepositoryLazy.Value;
    public ICustomFieldsRepository CustomFieldsRepository => customFieldsRepositoryLazy.Value;
    public ICustomFieldsValuesRepository CustomFieldsValuesRepository => customFieldsValuesRepositoryLazy.Value;
    public IConfigurationsRepository ConfigurationsRepository => configurationsRepositoryLazy.Value;
    public IGlobalPermissionsRepository GlobalPermissionsRepository => globalPermissionsRepositoryLazy.Value;
    public IDomainPermissionsRepository DomainPermissionsRepository => domainPermissionsRepositoryLazy.Value;
    /// <summary>
    /// The order of these getters does not matter, since each one reads only its own field.
    /// </summary>
    public IPermissionsRepository PermissionsRepository => permissionsRepositoryLazy.Value;
    public IStewardHubCompositeRepository StewardHubCompositeRepository => stewardHubCompositeRepositoryLazy.Value;
    public IBookmarksRepository BookmarksRepository => bookmarksRepositoryLazy.Value;
    public IObjectsCompositeRepository ObjectsCompositeRepository => objectsCompositeRepositoryLazy.Value;
    public IVisualizationsRepository VisualizationsRepository => visualizationsRepositoryLazy.Value;
    public IWidgetDataSetsRepository WidgetDataSetsRepository => widgetDataSetsRepositoryLazy.Value;
    public ICacheDataFlowsRepository CacheDataFlowsRepository => cacheDataFlowsRepositoryLazy.Value;
    public IProceduresRepository ProceduresRepository => proceduresRepositoryLazy.Value;
    public ICacheDataFlowsCompositeRepository CacheDataFlowsCompositeRepository => cacheDataFlowsCompositeRepositoryLazy.Value;
    public IObjectTypeFlowsRepository ObjectTypeFlowsRepository => objectTypeFlowsRepositoryLazy.Value;
    public IPortalActivityRepository PortalActivityRepository => portalActivityRepositoryLazy.Value;
    public IDataSourcePermissionsRepository DataSourcePermissionsRepository => dataSourcePermissionsRepositoryLazy.Value;
    public IAreaPermissionsRepository AreaPermissionsRepository => areaPermissionsRepositoryLazy.Value;
    public IColumnPermissionsRepository ColumnPermissionsRepository => columnPermissionsRepositoryLazy.Value;
    public ILookupPermissionsRepository LookupPermissionsRepository => lookupPermissionsRepositoryLazy.Value;
    public IProcedurePermissionsRepository ProcedurePermissionsRepository => procedurePermissionsRepositoryLazy.Value;
    public IReportPermissionsRepository ReportPermissionsRepository => reportPermissionsRepositoryLazy.Value;
    public ITablePermissionsRepository TablePermissionsRepository => tablePermissionsRepositoryLazy.Value;
    public ITermPermissionsRepository TermPermissionsRepository => termPermissionsRepositoryLazy.Value;
    /// <summary>
    /// Reads the non-suffixed usersRepository field, which is still a Lazy wrapper, hence the
    /// .Value.
    /// </summary>
    public IUsersRepository UsersRepository => usersRepository.Value;
    public ILookupsRepository LookupsRepository => lookupsRepository.Value;
    public IDatabaseInfoRepository DatabaseInfoRepository => databaseInfoRepositoryLazy.Value;
    public IDataWarehouseRepository DataWarehouseRepository => dataWarehouseRepositoryLazy.Value;
    public ISystemEventsRepository SystemEventsRepository => systemEventsRepositoryLazy.Value;
    public IDataColumnsFlowsRepository DataColumnsFlowsRepository => dataColumnsFlowsRepositoryLazy.Value;
    public IDataProcessesRepository DataProcessesRepository => dataProcessesRepositoryLazy.Value;
    public IUniqueConstraintsRepository UniqueConstraintsRepository => uniqueConstraintsRepositoryLazy.Value;
    public IDashboardDataSetsRepository DashboardDataSetsRepository => dashboardDataSetsRepository.Value;
    public ITermSuggestionsRepository TermSuggestionsRepository => termSuggestionsRepositoryLazy.Value;
    public IKeywordsRepository KeywordsRepository => keywordsRepositoryLazy.Value;
    public IPublicDataSourcesRepository PublicDataSourcesRepository => publicDataSourcesRepositoryLazy.Value;
    public IChildrenCompositeRepository ChildrenCompositeRepository => childrenCompositeRepository.Value;
    public IBadgesRepository BadgesRepository => badgesRepository.Value;
    public IDataQualitySummariesRepository DataQualitySummariesRepository => dataQualitySummariesRepository.Value;
    public IDataQualityRulesRepository DataQualityRulesRepository => dataQualityRulesRepositoryLazy.Value;
    public IDataQualityInstancesRepository DataQualityInstancesRepository => dataQualityInstancesRepository.Value;
    public IBadgeLinksRepository BadgeLinksRepository => badgeLinksRepository.Value;
    public ILookupValuesRepository LookupValuesRepository => lookupValuesRepositoryLazy.Value;
    public ITriggersRepository TriggersRepository => triggersRepositoryLazy.Value;
    public IParametersRepository ParametersRepository => parametersRepositoryLazy.Value;
    public IFeedbackRepository FeedbackRepository => feedbackRepository.Value;
    public IFollowingRepository FollowingRepository => followingRepository.Value;
    public IGlossaryEntryRelationshipsRepository GlossaryEntryRelationshipsRepository => glossaryEntryRelationshipsRepository.Value;
    /// <summary>
    /// Last repository getter; as with the others, the first read here triggers creation of that
    /// repository.
    /// </summary>
    public IOpenLineageEventsRepository OpenLineageEventsRepository => openLineageEventsRepository.Value;

#endregion

#region Public methods

    /// <summary>
    /// Writes every pending change tracked by the shared context and returns the count that Entity
    /// Framework Core reports for written state entries. For example, two added entities and one
    /// modified entity give 3. If BeginTransactionAsync was called first, the save runs inside that
    /// transaction and becomes durable only when the caller commits it. Otherwise Entity Framework
    /// Core uses its own per-save transaction where the provider supports one.
    /// </summary>
    public async Task<int> SaveChangesAsync(CancellationToken cancellationToken = default)
    {
        // The cancellation token is passed straight through, so cancelling it ends the save with
        // the usual OperationCanceledException from Entity Framework Core. Any database error
        // propagates unchanged to the caller.
        return await customRepositoryContext.SaveChangesAsync(cancellationToken);
    }
    
    /// <summary>
    /// Starts a transaction on the shared context's database connection and hands it to the caller,
    /// who owns it. The caller must commit it after SaveChangesAsync, because disposing an
    /// IDbContextTransaction without committing rolls the work back. It has to be called before the
    /// saves it should cover, since earlier saves are already committed on their own.
    /// </summary>
    public async Task<IDbContextTransaction> BeginTransactionAsync(CancellationToken cancellationToken = default)
    {
        // Calls through the Database facade, so the transaction binds to this context's connection
        // and covers later SaveChangesAsync calls on the same unit of work. Entity Framework Core
        // does not allow a second transaction to start on the same context while one is still
        // open.
        return await customRepositoryContext.Database.BeginTransactionAsync(cancellationToken);
    }

    /// <summary>
    /// Raises the command timeout of the shared context, but ignores any request below 30 seconds.
    /// For example, null or 10 leave the current timeout as it was, while 30 sets 30 and 300 sets
    /// 300. The new value applies to every later command sent through this context, including the
    /// statements issued by SaveChangesAsync.
    /// </summary>
    public void SetTimeout(int? newTimeoutInSeconds)
    {
        // The HasValue check handles null before the comparison. The lower bound also turns away
        // zero and negative numbers, so only values of 30 or more ever reach Entity Framework
        // Core.
        if (!newTimeoutInSeconds.HasValue || newTimeoutInSeconds < 30)
        {
            // Returning here leaves whatever timeout the context already had. The method never
            // resets or lowers it below 30 on its own.
            return;
        }
        // The argument is still an int? but is known to be non-null here. The setting stays on the
        // context's Database facade, so it lasts for this context instance and does not reach
        // other instances.
        customRepositoryContext.Database.SetCommandTimeout(newTimeoutInSeconds);
    }

#endregion
}
