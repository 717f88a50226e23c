/*
 * Registers the persistence layer's services with the Microsoft dependency-injection container
 * through one extension method, AddPersistence, which an application calls on its
 * IServiceCollection. AddPersistence hands the same collection to private helpers for query
 * providers, repositories and memory caches; the repository helper in turn calls the
 * permission-repository helper. It then adds the unit of work, the custom-field and data-type
 * services, the data-quality services and two data providers, and a background-service context.
 * Query providers, caches and services are added with AddScoped, while repositories go through the
 * AddLazyScoped extension. The only shared state is the passed-in collection, which every helper
 * appends to and AddPersistence returns.
 */
using Brivitro.DataQuality;
using Brivitro.DataQuality.Interfaces;
using Brivitro.Persistence.Common.Services;
using Brivitro.Persistence.Extensions;
using Brivitro.Persistence.Features._Global;
using Brivitro.Persistence.Features._Global.Cache;
using Brivitro.Persistence.Features._Global.Interfaces;
using Brivitro.Persistence.Features.AccountLicense.Cache;
using Brivitro.Persistence.Features.Areas;
using Brivitro.Persistence.Features.Areas.Interfaces;
using Brivitro.Persistence.Features.Badges;
using Brivitro.Persistence.Features.Badges.Cache;
using Brivitro.Persistence.Features.Bookmarks;
using Brivitro.Persistence.Features.Children;
using Brivitro.Persistence.Features.Columns;
using Brivitro.Persistence.Features.Columns.Interfaces;
using Brivitro.Persistence.Features.ColumnsChanges;
using Brivitro.Persistence.Features.ColumnsChanges.Interfaces;
using Brivitro.Persistence.Features.Configurations;
using Brivitro.Persistence.Features.Configurations.Cache;
using Brivitro.Persistence.Features.CustomFields.Cache;
using Brivitro.Persistence.Features.CustomFields.Interfaces;
using Brivitro.Persistence.Features.CustomFields.Services;
using Brivitro.Persistence.Features.CustomFieldsValues;
using Brivitro.Persistence.Features.CustomFieldsValues.Interfaces;
using Brivitro.Persistence.Features.Dashboards;
using Brivitro.Persistence.Features.Dashboards.Cache;
using Brivitro.Persistence.Features.Dashboards.Interfaces;
using Brivitro.Persistence.Features.DataLineage;
using Brivitro.Persistence.Features.DataLineage.Interfaces;
using Brivitro.Persistence.Features.DataQuality.Instances;
using Brivitro.Persistence.Features.DataQuality.Instances.Interfaces;
using Brivitro.Persistence.Features.DataQuality.Rules;
using Brivitro.Persistence.Features.DataQuality.Rules.Interfaces;
using Brivitro.Persistence.Features.DataQuality.Summaries;
using Brivitro.Persistence.Features.DataQuality.Summaries.Interfaces;
using Brivitro.Persistence.Features.DataSets;
using Brivitro.Persistence.Features.DataSetRelationships;
using Brivitro.Persistence.Features.DataSources;
using Brivitro.Persistence.Features.DataSources.Cache;
using Brivitro.Persistence.Features.DataWarehouse;
using Brivitro.Persistence.Features.DataWarehouse.Interfaces;
using Brivitro.Persistence.Features.Domains;
using Brivitro.Persistence.Features.Domains.Interfaces;
using Brivitro.Persistence.Features.Feedback;
using Brivitro.Persistence.Features.Following;
using Brivitro.Persistence.Features.GlossaryEntries;
using Brivitro.Persistence.Features.GlossaryEntryRelationships;
using Brivitro.Persistence.Features.GlossaryEntryTypes;
using Brivitro.Persistence.Features.GlossaryMappings;
using Brivitro.Persistence.Features.Glossaries;
using Brivitro.Persistence.Features.Glossaries.Cache;
using Brivitro.Persistence.Features.Keywords;
using Brivitro.Persistence.Features.Keywords.Interfaces;
using Brivitro.Persistence.Features.Lookups;
using Brivitro.Persistence.Features.Notifications.Cache;
using Brivitro.Persistence.Features.Objects;
using Brivitro.Persistence.Features.Objects.Interfaces;
using Brivitro.Persistence.Features.OpenLineage;
using Brivitro.Persistence.Features.OpenLineage.Interfaces;
using Brivitro.Persistence.Features.Parameters;
using Brivitro.Persistence.Features.Permissions;
using Brivitro.Persistence.Features.Permissions.Cache;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Persistence.Features.PortalActivity;
using Brivitro.Persistence.Features.PortalActivity.Interfaces;
using Brivitro.Persistence.Features.Procedures;
using Brivitro.Persistence.Features.Programs;
using Brivitro.Persistence.Features.PublicDataSources;
using Brivitro.Persistence.Features.PublicDataSources.Interfaces;
using Brivitro.Persistence.Features.Reports;
using Brivitro.Persistence.Features.StewardHub;
using Brivitro.Persistence.Features.SystemEvents;
using Brivitro.Persistence.Features.SystemEvents.Interfaces;
using Brivitro.Persistence.Features.Triggers;
using Brivitro.Persistence.Features.UniqueConstraints;
using Brivitro.Persistence.Features.Users;
using Brivitro.Persistence.Features.Visualizations.Cache;
using Brivitro.Persistence.Features.Widgets;
using Brivitro.Persistence.Features.Widgets.Interfaces;
using Brivitro.Persistence.Features.Widgets.Models;
using Brivitro.Persistence.Features.Workflows;
using Brivitro.Persistence.Features.Workflows.Cache;
using Brivitro.Persistence.Features.Workflows.Cache.Interfaces;
using Brivitro.Persistence.Features.Workflows.Interfaces;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Persistence;
/// <summary>
/// Declared static because C# allows extension methods such as AddPersistence only in non-generic
/// static classes.
/// </summary>
public static class DependencyInjection
{
    /// <summary>
    /// Appends registrations to the given collection and returns that same instance, so a caller
    /// can chain calls such as services.AddPersistence().AddOther(). Nothing is constructed here:
    /// the container builds each instance only when a scope first requests it, so the order of
    /// registration does not have to follow the dependency graph between these types.
    /// </summary>
    public static IServiceCollection AddPersistence(this IServiceCollection services)
    {
        // Query providers, then repositories, then caches. Because Microsoft DI resolves
        // constructor dependencies at request time, a type added in an earlier group can take a
        // type from a later group as a constructor dependency, and the reverse also works.
        AddQueryProviders(services);
        AddRepositories(services);
        AddCaches(services);

        // With scoped lifetime, every consumer resolved within one scope shares a single
        // UnitOfWork instance, and each new scope gets a fresh one. The repositories and services
        // resolved in that scope therefore share it.
        services.AddScoped<IUnitOfWork, UnitOfWork>();
        
        // Scoped lifetime lets these services take other scoped registrations, such as
        // IUnitOfWork, as constructor dependencies. When scope validation is on, the container
        // rejects a singleton that depends on a scoped service.
        services.AddScoped<IDataTypeService, DataTypeService>();
        services.AddScoped<ICustomFieldUpdateService, CustomFieldUpdateService>();
        services.AddScoped<ICustomFieldDeleteService, CustomFieldDeleteService>();
        
        // Delegates to an extension that adds the data-quality registrations to this same
        // collection. Which types it adds, and with which lifetimes, is decided inside that
        // extension rather than here.
        services.AddDataQualityServices();

        // Added after AddDataQualityServices. In Microsoft DI, when one service type is added more
        // than once, resolving a single instance returns the last registration, while
        // IEnumerable<T> consumers receive all of them. These two bindings therefore win for
        // single resolution over any earlier registration of the same interfaces.
        services.AddScoped<ILookupValuesVariableProcessorRepositoryDataProvider, DataQualityLookupValuesVariableProcessorRepositoryDataProvider>();
        services.AddScoped<IFailedRowsRepositoryDataProvider, FailedRowsRepositoryDataProvider>();

        // One IBackgroundServiceContext exists per scope. Code running outside a request scope
        // must create its own scope, for example through IServiceScopeFactory, to resolve it. When
        // scope validation is on, resolving a scoped service from the root provider throws.
        services.AddScoped<IBackgroundServiceContext, BackgroundServiceContext>();

        return services;
    }

    /// <summary>
    /// Each cache interface maps to one implementation with scoped lifetime. The container
    /// therefore creates a new cache object for each scope and disposes it, if disposable, when
    /// that scope ends, and never hands one scope's instance to another.
    /// </summary>
    private static void AddCaches(IServiceCollection services)
    {
        services.AddScoped<ICustomizationMemoryCache, CustomizationMemoryCache>();
        services.AddScoped<INotificationTextMemoryCache, NotificationTextMemoryCache>();
        services.AddScoped<IOfflineLicenseMemoryCache, OfflineLicenseMemoryCache>();
        services.AddScoped<IOnlineLicenseMemoryCache, OnlineLicenseMemoryCache>();
        services.AddScoped<ILicenseCredentialsMemoryCache, LicenseCredentialsMemoryCache>();
        services.AddScoped<IWorkflowInstalledMemoryCache, WorkflowInstalledMemoryCache>();
        services.AddScoped<IWorkflowStatusesWithRulesMemoryCache, WorkflowStatusesWithRulesMemoryCache>();
        services.AddScoped<ICustomFieldsMemoryCache, CustomFieldsMemoryCache>();
        services.AddScoped<IUsersInGroupMemoryCache, UsersInGroupMemoryCache>();
        services.AddScoped<IUsersInGlobalRoleMemoryCache, UsersInGlobalRoleMemoryCache>();
        services.AddScoped<IDatabasesMemoryCache, DatabasesMemoryCache>();
        services.AddScoped<IGlossariesMemoryCache, GlossariesMemoryCache>();
        services.AddScoped<IVisualizationMemoryCache, VisualizationMemoryCache>();
        services.AddScoped<IWidgetDataSetMemoryCache, WidgetDataSetMemoryCache>();
        services.AddScoped<IDatabaseUtcDateMemoryCache, DatabaseUtcDateMemoryCache>();
        services.AddScoped<IWorkflowAssetsInStatusCountCache, WorkflowAssetsInStatusCountCache>();
        services.AddScoped<IDashboardsExcludedInPermissionsCache, DashboardsExcludedInPermissionsCache>();
        services.AddScoped<IBadgesMemoryCache, BadgesMemoryCache>();
    }

    /// <summary>
    /// Repositories are registered through AddLazyScoped from Brivitro.Persistence.Extensions
    /// instead of AddScoped, so that extension governs how and when each repository is created. The
    /// interface comes first as a generic argument and the implementation second, matching the
    /// AddScoped convention used elsewhere in this class.
    /// </summary>
    private static void AddRepositories(IServiceCollection services)
    {
        services.AddLazyScoped<IGlossaryEntryTypesRepository, GlossaryEntryTypesRepository>();
        services.AddLazyScoped<IWorkflowRepository, WorkflowRepository>();
        services.AddLazyScoped<IWorkflowStatusesRepository, WorkflowStatusesRepository>();
        services.AddLazyScoped<IWorkflowRulesRepository, WorkflowRulesRepository>();
        services.AddLazyScoped<IWorkflowHistoryStatusesRepository, WorkflowHistoryStatusesRepository>();
        services.AddLazyScoped<IWorkflowCategoryTypesRepository, WorkflowCategoryTypesRepository>();
        services.AddLazyScoped<IAssetWorkflowStatusesCompositeRepository, AssetWorkflowStatusesCompositeRepository>();
        services.AddLazyScoped<IVisualizationsRepository, VisualizationsRepository>();
        services.AddLazyScoped<IDashboardsRepository, DashboardsRepository>();
        services.AddLazyScoped<IWidgetDataSetsRepository, WidgetDataSetsRepository>();
        services.AddLazyScoped<IGlossaryEntryTypesRepository, GlossaryEntryTypesRepository>();
        services.AddLazyScoped<IReportsRepository, ReportsRepository>();
        services.AddLazyScoped<IDomainsRepository, DomainsRepository>();
        services.AddLazyScoped<IDomainLinksRepository, DomainLinksRepository>();
        services.AddLazyScoped<IAreasRepository, AreasRepository>();
        services.AddLazyScoped<IAreaLinksRepository, AreaLinksRepository>();
        services.AddLazyScoped<IProgramsRepository, ProgramsRepository>();
        services.AddLazyScoped<IDataSetsRepository, DataSetsRepository>();
        services.AddLazyScoped<IDataSetRelationshipsRepository, DataSetRelationshipsRepository>();
        services.AddLazyScoped<IDataSourcesRepository, DataSourcesRepository>();
        services.AddLazyScoped<IColumnsRepository, ColumnsRepository>();
        services.AddLazyScoped<IColumnsChangesRepository, ColumnsChangesRepository>();
        services.AddLazyScoped<IGlossariesRepository, GlossariesRepository>();
        services.AddLazyScoped<IGlossaryEntriesRepository, GlossaryEntriesRepository>();
        services.AddLazyScoped<IGlossaryMappingsRepository, GlossaryMappingsRepository>();
        services.AddLazyScoped<IConfigurationsRepository, ConfigurationsRepository>();
        services.AddLazyScoped<IGlobalPermissionsRepository, GlobalPermissionsRepository>();
        services.AddLazyScoped<IDomainPermissionsRepository, DomainPermissionsRepository>();
        services.AddLazyScoped<IStewardHubCompositeRepository, StewardHubCompositeRepository>();
        services.AddLazyScoped<IBookmarksRepository, BookmarkRepository>();
        services.AddLazyScoped<IObjectsCompositeRepository, ObjectsCompositeRepository>();
        services.AddLazyScoped<IPortalActivityRepository, PortalActivityRepository>();
        services.AddLazyScoped<ICacheDataFlowsRepository, CacheDataFlowsRepository>();
        services.AddLazyScoped<IDataColumnsFlowsRepository, DataColumnsFlowsRepository>();
        services.AddLazyScoped<ICacheDataFlowsCompositeRepository, CacheDataFlowsCompositeRepository>();
        services.AddLazyScoped<IObjectTypeFlowsRepository, ObjectTypeFlowsRepository>();
        services.AddLazyScoped<ICustomFieldsRepository, CustomFieldsRepository>();
        services.AddLazyScoped<ICustomFieldsValuesRepository, CustomFieldsValuesRepository>();
        services.AddLazyScoped<IUsersRepository, UsersRepository>();
        services.AddLazyScoped<ILookupsRepository, LookupsRepository>();
        services.AddLazyScoped<ILookupValuesRepository, LookupValuesRepository>();
        services.AddLazyScoped<IDatabaseInfoRepository, DatabaseInfoRepository>();
        services.AddLazyScoped<IGlossaryPermissionsRepository, GlossaryPermissionsRepository>();
        services.AddLazyScoped<IDataProcessesRepository, DataProcessesRepository>();
        services.AddLazyScoped<IDataWarehouseRepository, DataWarehouseRepository>();
        services.AddLazyScoped<ISystemEventsRepository, SystemEventsRepository>();
        services.AddLazyScoped<IUniqueConstraintsRepository, UniqueConstraintsRepository>();
        services.AddLazyScoped<IDashboardDataSetsRepository, DashboardsDatasetsRepository>();
        services.AddLazyScoped<IKeywordsRepository, KeywordsRepository>();
        services.AddLazyScoped<ITermSuggestionsRepository, TermSuggestionsRepository>();
        services.AddLazyScoped<ICustomFieldsValuesRepository, CustomFieldsValuesRepository>();
        services.AddLazyScoped<IChildrenCompositeRepository, ChildrenCompositeRepository>();
        services.AddLazyScoped<IPublicDataSourcesRepository, PublicDataSourcesRepository>();
        services.AddLazyScoped<IBadgesRepository, BadgesRepository>();
        services.AddLazyScoped<IDataQualitySummariesRepository, DataQualitySummariesRepository>();
        services.AddLazyScoped<IDataQualityRulesRepository, DataQualityRulesRepository>();
        services.AddLazyScoped<IDataQualityInstancesRepository, DataQualityInstancesRepository>();
        services.AddLazyScoped<IBadgeLinksRepository, BadgeLinksRepository>();
        services.AddLazyScoped<IProceduresRepository, ProceduresRepository>();
        services.AddLazyScoped<ITriggersRepository,TriggersRepository>();
        services.AddLazyScoped<IParametersRepository, ParametersRepository>();
        services.AddLazyScoped<IFeedbackRepository, FeedbackRepository>();
        services.AddLazyScoped<IFollowingRepository, FollowingRepository>();
        services.AddLazyScoped<IGlossaryEntryRelationshipsRepository, GlossaryEntryRelationshipsRepository>();
        services.AddLazyScoped<IOpenLineageEventsRepository, OpenLineageEventsRepository>();
        AddPermissionRepositories(services);
    }

    /// <summary>
    /// Unlike the repositories, query providers use plain AddScoped. When a consumer that depends
    /// on one is resolved, the container constructs the provider and then reuses that instance for
    /// the rest of the scope.
    /// </summary>
    private static void AddQueryProviders(IServiceCollection services)
    {
        services.AddScoped<IDataSetsQueryProvider, DataSetsQueryProvider>();
        services.AddScoped<IReportsQueryProvider, ReportsQueryProvider>();
        services.AddScoped<IGlossaryEntriesQueryProvider, GlossaryEntriesQueryProvider>();
        services.AddScoped<IGlossariesQueryProvider, GlossariesQueryProvider>();
        services.AddScoped<IDataSourceQueryProvider, DataSourceQueryProvider>();
        services.AddScoped<ILookupsQueryProvider, LookupsQueryProvider>();
        services.AddScoped<IColumnsQueryProvider, ColumnsQueryProvider>();
        services.AddScoped<IProgramSetsQueryProvider, ProgramSetsQueryProvider>();
        services.AddScoped<ITriggerQueryProvider, TriggerQueryProvider>();
        services.AddScoped<IDomainsQueryProvider, DomainsQueryProvider>();
        services.AddScoped<IAreaQueryProvider, AreaQueryProvider>();
        services.AddScoped<IParameterQueryProvider, ParameterQueryProvider>();
        services.AddScoped<IObjectsCompositeQueryProvider, ObjectsCompositeQueryProvider>();
        services.AddScoped<IDataSetRelationshipsQueryProvider, DataSetRelationshipsQueryProvider>();
        services.AddScoped<IDataQualityInstancesQueryProvider, DataQualityInstancesQueryProvider>();
        services.AddScoped<IGrouppedAssetsQueryProvider, GrouppedAssetsQueryProvider>();
    }

    /// <summary>
    /// Blank lines split the permission repositories into three groups. The first holds the global,
    /// domain, data-source, reporting and area repositories. The second holds those named after
    /// single kinds: column, lookup, procedure, report, table and term. The third is
    /// IPermissionsRepository on its own.
    /// </summary>
    private static void AddPermissionRepositories(IServiceCollection services)
    {
        services.AddLazyScoped<IGlobalPermissionsRepository, GlobalPermissionsRepository>();
        services.AddLazyScoped<IDomainPermissionsRepository, DomainPermissionsRepository>();
        services.AddLazyScoped<IDataSourcePermissionsRepository, DataSourcePermissionsRepository>();
        services.AddLazyScoped<IReportingPermissionsRepository, ReportingPermissionsRepository>();
        services.AddLazyScoped<IAreaPermissionsRepository, AreaPermissionsRepository>();

        services.AddLazyScoped<IColumnPermissionsRepository, ColumnPermissionsRepository>();
        services.AddLazyScoped<ILookupPermissionsRepository, LookupPermissionsRepository>();
        services.AddLazyScoped<IProcedurePermissionsRepository, ProcedurePermissionsRepository>();
        services.AddLazyScoped<IReportPermissionsRepository, ReportPermissionsRepository>();
        services.AddLazyScoped<ITablePermissionsRepository, TablePermissionsRepository>();
        services.AddLazyScoped<ITermPermissionsRepository, TermPermissionsRepository>();

        // Listed last, but since resolution is on demand, its position gives no guarantee about
        // construction order relative to the repositories above.
        services.AddLazyScoped<IPermissionsRepository, PermissionsRepository>();
    }
}
