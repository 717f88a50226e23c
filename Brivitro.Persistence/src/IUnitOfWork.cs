using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore.Storage;

namespace Brivitro.Persistence;

/// <summary>
/// One shared context behind all repositories, so changes made through any of them are saved
/// together by SaveChangesAsync.
/// </summary>
public interface IUnitOfWork
{
    /// <summary>
    /// Repositories only stage changes; nothing reaches the database until SaveChangesAsync on this
    /// unit of work.
    /// </summary>
    Features.DataSets.IDataSetsRepository DataSetsRepository { get; }
    Features.DataSetRelationships.IDataSetRelationshipsRepository DataSetRelationshipsRepository { get; }
    Features.Programs.IProgramsRepository ProgramsRepository { get; }
    Features.DataSources.IDataSourcesRepository DataSourcesRepository { get; }
    /// <summary>
    /// Each permission repository covers one asset kind; keep them in step when permission rules
    /// change.
    /// </summary>
    Features.Permissions.Interfaces.IReportingPermissionsRepository ReportingPermissionsRepository { get; }
    Features.Columns.Interfaces.IColumnsRepository ColumnsRepository { get; }
    Features.ColumnsChanges.Interfaces.IColumnsChangesRepository ColumnsChangesRepository { get; }
    Features.Areas.Interfaces.IAreasRepository AreasRepository { get; }
    Features.Areas.Interfaces.IAreaLinksRepository AreaLinksRepository { get; }
    Features.Domains.Interfaces.IDomainsRepository DomainsRepository { get; }
    Features.Glossaries.IGlossariesRepository GlossariesRepository { get; }
    Features.Domains.Interfaces.IDomainLinksRepository DomainLinksRepository { get; }
    Features.GlossaryEntries.IGlossaryEntriesRepository GlossaryEntriesRepository { get; }
    Features.GlossaryMappings.IGlossaryMappingsRepository GlossaryMappingsRepository { get; }
    Features.Permissions.Interfaces.IGlossaryPermissionsRepository GlossaryPermissionsRepository { get; }
    Features.Reports.IReportsRepository ReportsRepository { get; }
    Features.Dashboards.Interfaces.IDashboardsRepository DashboardsRepository { get; }
    Features.GlossaryEntryTypes.IGlossaryEntryTypesRepository GlossaryEntryTypesRepository { get; }
    Features.Workflows.Interfaces.IWorkflowRepository WorkflowsRepository { get; }
    Features.Workflows.Interfaces.IWorkflowStatusesRepository WorkflowStatusesRepository { get; }
    Features.Workflows.IWorkflowRulesRepository WorkflowRulesRepository { get; }
    Features.Workflows.Interfaces.IWorkflowHistoryStatusesRepository WorkflowHistoryStatusesRepository { get; }
    Features.Workflows.Interfaces.IWorkflowCategoryTypesRepository WorkflowCategoryTypesRepository { get; }
    Features.Workflows.Interfaces.IAssetWorkflowStatusesCompositeRepository AssetWorkflowStatusesCompositeRepository { get; }
    Features.CustomFields.Interfaces.ICustomFieldsRepository CustomFieldsRepository { get; }
    Features.CustomFieldsValues.Interfaces.ICustomFieldsValuesRepository CustomFieldsValuesRepository { get; }
    Features.Configurations.IConfigurationsRepository ConfigurationsRepository { get; }
    Features.Bookmarks.IBookmarksRepository BookmarksRepository { get; }
    Features.Permissions.Interfaces.IGlobalPermissionsRepository GlobalPermissionsRepository { get; }
    Features.Permissions.Interfaces.IDomainPermissionsRepository DomainPermissionsRepository { get; }
    /// <summary>
    /// Composite repositories read across several entity sets and may depend on other repositories
    /// here.
    /// </summary>
    Features.StewardHub.IStewardHubCompositeRepository StewardHubCompositeRepository { get; }
    Features.Objects.Interfaces.IObjectsCompositeRepository ObjectsCompositeRepository { get; }
    Features.Widgets.Interfaces.IVisualizationsRepository VisualizationsRepository { get; }
    Features.Widgets.Interfaces.IWidgetDataSetsRepository WidgetDataSetsRepository { get; }
    Features.PortalActivity.Interfaces.IPortalActivityRepository PortalActivityRepository { get; }
    Features.DataLineage.Interfaces.ICacheDataFlowsRepository CacheDataFlowsRepository { get; }
    Features.DataLineage.Interfaces.ICacheDataFlowsCompositeRepository CacheDataFlowsCompositeRepository { get; }
    Features.DataLineage.Interfaces.IObjectTypeFlowsRepository ObjectTypeFlowsRepository { get; }
    Features.Permissions.Interfaces.IDataSourcePermissionsRepository DataSourcePermissionsRepository { get; }
    Features.Permissions.Interfaces.IAreaPermissionsRepository AreaPermissionsRepository { get; }

    /// <summary>
    /// Per-asset permission repositories follow; a new asset type needing permissions gets its own
    /// entry in this group.
    /// </summary>
    Features.Permissions.Interfaces.IColumnPermissionsRepository ColumnPermissionsRepository { get; }
    Features.Permissions.Interfaces.ILookupPermissionsRepository LookupPermissionsRepository { get; }
    Features.Permissions.Interfaces.IProcedurePermissionsRepository ProcedurePermissionsRepository { get; }
    Features.Permissions.Interfaces.IReportPermissionsRepository ReportPermissionsRepository { get; }
    Features.Permissions.Interfaces.ITablePermissionsRepository TablePermissionsRepository { get; }
    Features.Permissions.Interfaces.ITermPermissionsRepository TermPermissionsRepository { get; }

    Features.Permissions.Interfaces.IPermissionsRepository PermissionsRepository { get; }
    Features.Users.IUsersRepository UsersRepository { get; }
    Features.Lookups.ILookupsRepository LookupsRepository { get; }
    Features._Global.Interfaces.IDatabaseInfoRepository DatabaseInfoRepository { get; }
    Features.DataLineage.Interfaces.IDataColumnsFlowsRepository DataColumnsFlowsRepository { get; }
    Features.DataLineage.Interfaces.IDataProcessesRepository DataProcessesRepository { get; }
    Features.DataWarehouse.Interfaces.IDataWarehouseRepository DataWarehouseRepository { get; }
    Features.SystemEvents.Interfaces.ISystemEventsRepository SystemEventsRepository { get; }
    Features.UniqueConstraints.IUniqueConstraintsRepository UniqueConstraintsRepository { get; }
    Features.Widgets.Interfaces.IDashboardDataSetsRepository DashboardDataSetsRepository { get; }
    Features.StewardHub.ITermSuggestionsRepository TermSuggestionsRepository { get; }
    Features.Keywords.Interfaces.IKeywordsRepository KeywordsRepository { get; }
    Features.Children.IChildrenCompositeRepository ChildrenCompositeRepository { get; }
    Features.PublicDataSources.Interfaces.IPublicDataSourcesRepository PublicDataSourcesRepository { get; }
    Features.Badges.IBadgesRepository BadgesRepository { get; }
    Features.DataQuality.Summaries.Interfaces.IDataQualitySummariesRepository DataQualitySummariesRepository { get; }
    Features.DataQuality.Rules.Interfaces.IDataQualityRulesRepository DataQualityRulesRepository { get; }
    Features.DataQuality.Instances.Interfaces.IDataQualityInstancesRepository DataQualityInstancesRepository { get; }
    Features.Badges.IBadgeLinksRepository BadgeLinksRepository { get; }
    Features.Feedback.IFeedbackRepository FeedbackRepository { get; }
    Features.Following.IFollowingRepository FollowingRepository { get; }
    Features.GlossaryEntryRelationships.IGlossaryEntryRelationshipsRepository GlossaryEntryRelationshipsRepository { get; }
    Features.Lookups.ILookupValuesRepository LookupValuesRepository { get; }
    Features.Procedures.IProceduresRepository ProceduresRepository { get; }
    Features.Triggers.ITriggersRepository TriggersRepository { get; }
    Features.Parameters.IParametersRepository ParametersRepository { get; }
    Features.OpenLineage.Interfaces.IOpenLineageEventsRepository OpenLineageEventsRepository { get; }

    /// <summary>
    /// The transaction spans every repository here, since they share one context; the caller owns
    /// it and must commit or dispose it.
    /// </summary>
    Task<IDbContextTransaction> BeginTransactionAsync(CancellationToken cancellationToken = default);
    /// <summary>
    /// Null leaves the command timeout to the provider default; the value is in seconds and holds
    /// for later commands on this unit of work.
    /// </summary>
    void SetTimeout(int? newTimeoutInSeconds);

    /// <summary>
    /// Returns the number of state entries written; zero means nothing was staged.
    /// </summary>
    Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
}
