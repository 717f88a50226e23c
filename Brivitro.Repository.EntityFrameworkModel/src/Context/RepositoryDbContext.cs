/*
 * Maps the repository's entity classes onto the database for EF Core, with sets for tables,
 * permission views, keyless tables and keyless result types that have no table at all.
 * OnModelCreating first gives each type its key, table or view and the few relationships, and maps
 * two classification types onto one pivoting SQL text. Then it calls OnModelCreatingPartial. Three
 * passes over the whole model follow that hook, so types and properties added there are covered
 * too. The passes add database defaults for creation and modification dates, shadow CreatedBy and
 * ModifiedBy columns on keyed types, and snake_case column names.
 */
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.EntityFrameworkModel.Context
{
    /// <summary>
    /// The repository database: schema dbo, lower-case snake_case table and column names as the code's SQL names them.
    /// The provider is chosen by the deriving context (OnConfiguring) or by the options given.
    /// </summary>
    public partial class RepositoryDbContext : DbContext
    {
        /// <summary>
        /// With no options, the base DbContext has no provider until an OnConfiguring override
        /// supplies one. Used as it is, the context fails when it first needs a provider to run a
        /// query.
        /// </summary>
        public RepositoryDbContext()
        {
        }

        /// <summary>
        /// Takes the non-generic DbContextOptions. Options built for a deriving context type, which
        /// derive from it, can be passed through here as well.
        /// </summary>
        public RepositoryDbContext(DbContextOptions options)
            : base(options)
        {
        }

        /// <summary>
        /// There is one set per mapped type. The table or view name comes from OnModelCreating, not
        /// from the property name: UserNotificationsConfigurations reads
        /// user_notifications_configurations, and WorkflowStatusHistories reads
        /// workflow_status_history. The sets are virtual, so a deriving type can override them.
        /// </summary>
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.AreaLinks> AreaLinks { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Columns> Columns { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Databases> Databases { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.GlossaryTerms> GlossaryTerms { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Tables> Tables { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.DomainLinks> DomainLinks { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Reports> Reports { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.UsersUserGroups> UsersUserGroups { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Procedures> Procedures { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.TablesChanges> TablesChanges { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Configuration> Configuration { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Areas> Areas { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.ColumnsChanges> ColumnsChanges { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Licenses> Licenses { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.UserConnections> UserConnections { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Lookups> Lookups { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Domains> Domains { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Feedback> Feedback { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Permissions> Permissions { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.ReportsChanges> ReportsChanges { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.SchemaUpdates> SchemaUpdates { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Triggers> Triggers { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.ProceduresChanges> ProceduresChanges { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.FeedbackComments> FeedbackComments { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.GlossaryMappings> GlossaryMappings { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.TriggersChanges> TriggersChanges { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Parameters> Parameters { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.UniqueConstraints> UniqueConstraints { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.TablesRelations> TablesRelations { get; set; }
        /// <summary>
        /// The cache sets in this list are configured without a key. EF Core never tracks their
        /// rows, so they can be read but not added, changed or removed through SaveChanges.
        /// </summary>
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.CachePermissionsDatabasesFull> CachePermissionsDatabasesFull { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.CachePermissionsRepositoryFull> CachePermissionsRepositoryFull { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.ParametersChanges> ParametersChanges { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Classificators> Classificators { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.CustomFieldClasses> CustomFieldClasses { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.CustomFields> CustomFields { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.FeedbackLinks> FeedbackLinks { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.GlossaryTermRelationships> GlossaryTermRelationships { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.LookupsValues> LookupsValues { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.UniqueConstraintsColumns> UniqueConstraintsColumns { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.UserGroups> UserGroups { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.CacheAreaAncestors> CacheAreaAncestors { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.CachePermissionsDomainsFull> CachePermissionsDomainsFull { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.CustomFieldsValues> CustomFieldsValues { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.DataColumnsFlows> DataColumnsFlows { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Following> Following { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.ObjectKeywords> ObjectKeywords { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.RoleActions> RoleActions { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.UserNotificationsConfiguration> UserNotificationsConfigurations { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.WorkflowStatuses> WorkflowStatuses { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.CacheDataFlows> CacheDataFlows { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.CachePermissionsRepository> CachePermissionsRepository { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.ConfigurationAIEngines> ConfigurationAIEngines { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.DataFlows> DataFlows { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.DataProcesses> DataProcesses { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.DqRuleInstanceHistory> DqRuleInstanceHistory { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.DqRuleInstances> DqRuleInstances { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.GlossaryTermRelationshipTypes> GlossaryTermRelationshipTypes { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.GlossaryTermTypes> GlossaryTermTypes { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.NotificationTexts> NotificationTexts { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Notifications> Notifications { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.PortalActivityLogs> PortalActivityLogs { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Roles> Roles { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Sessions> Sessions { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.SuggestionsGlossaryTermsDetails> SuggestionsGlossaryTermsDetails { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.TablesRelationsColumns> TablesRelationsColumns { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Version> Version { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Workflows> Workflows { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.BadgeLinks> BadgeLinks { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.CachePermissionsAreasFull> CachePermissionsAreasFull { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.CachePermissionsDatabases> CachePermissionsDatabases { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.ChangesHistory> ChangesHistory { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.ClassificatorValues> ClassificatorValues { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.ColumnProfile> ColumnProfile { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.ColumnValues> ColumnValues { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.ColumnsProfilingHistory> ColumnsProfilingHistory { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.DashboardsDatasets> DashboardsDatasets { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.DashboardsDatasetsVisualizations> DashboardsDatasetsVisualizations { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.DatabaseUpdateLog> DatabaseUpdateLog { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.DocumentationCustomFields> DocumentationCustomFields { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.DqRuleRuns> DqRuleRuns { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.ErdLinks> ErdLinks { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.ErdNodes> ErdNodes { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.ErdPostIts> ErdPostIts { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.ExplorerKeywords> ExplorerKeywords { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.ExplorerNames> ExplorerNames { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.LoginAccessCodes> LoginAccessCodes { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.PopulatedCalculatedColumns> PopulatedCalculatedColumns { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.ReportsUsageMetrics> ReportsUsageMetrics { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.SuggestionsGlossaryTerms> SuggestionsGlossaryTerms { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.SuggestionsPrimaryKeys> SuggestionsPrimaryKeys { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.SuggestionsPrimaryKeysDetails> SuggestionsPrimaryKeysDetails { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.SystemEvents> SystemEvents { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.TablesStats> TablesStats { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.UserDetails> UserDetails { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.WorkflowRules> WorkflowRules { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.WorkflowsCategoryTypes> WorkflowsCategoryTypes { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Bookmarks> Bookmarks { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Hash> Hash { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Badges> Badges { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.DwhDates> DwhDates { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.OpenLineageEvents> OpenLineageEvents { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.DqRuleDefinitions> DqRuleDefinitions { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.WorkflowStatusHistory> WorkflowStatusHistories { get; set; }
        /// <summary>
        /// These types are mapped with ToView and no key, so they only read views that already
        /// exist in the dbo schema. EF Core migrations do not create views for types mapped this
        /// way.
        /// </summary>
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsTermsV> PermissionsTermsV { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsColumnsV> PermissionsColumnsV { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsReportColumnsV> PermissionsReportColumnsV { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsReportsV> PermissionsReportsV { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsTablesV> PermissionsTablesV { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsAreasFullV> PermissionsAreasFullV { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsColumnsFullV> PermissionsColumnsFullV { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsLookupsFullV> PermissionsLookupsFullV { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsProceduresFullV> PermissionsProceduresFullV { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsReportColumnsFullV> PermissionsReportColumnsFullV { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsReportsFullV> PermissionsReportsFullV { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsTablesFullV> PermissionsTablesFullV { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsTermsFullV> PermissionsTermsFullV { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.DwhUserSessionsV> DwhUserSessionsV { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.DependencyQueryModel> DependencyQueryModel { get; set; }
        /// <summary>
        /// These result types are mapped to no table and no view. A set gives rows only when the
        /// caller supplies the SQL. That SQL must return the snake_case column names that the last
        /// pass of OnModelCreating assigns to the properties.
        /// </summary>
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Query.IntResult> IntResult { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Query.DataLineageDiagramDataResult> DataLineageDiagramDataResult { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Query.DataLineageDistinctModel> DataLineageDistinctModel { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Query.CustomFieldCountResult> CustomFieldCountResult { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.ColumnDataLineageResult> ColumnDataLineageResult { get; set; }
        /// <summary>
        /// Keyed by ColumnId but without a table. Its own rows come from the caller's SQL, while
        /// its two collections are read from the shared classification SQL defined in
        /// OnModelCreating.
        /// </summary>
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.ClassifiedData> ClassifiedData { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.FeedbackCommentsResult> FeedbackCommentsResult { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.FeedbackWithLinkResult> FeedbackWithLinkResult { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.ObjectFeedbackIDsResult> ObjectFeedbackIDsResult { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.FeedbackLinkResult> FeedbackLinkResult { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.TopValuesResult> TopValuesResult { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.SearchModel> SearchModel { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.AssetTypeFilter> AssetTypeFilter { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.DataSourceTypeFilter> DataSourceTypeFilter { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.DatabaseFilter> DatabaseFilter { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.PlatformFilter> PlatformFilter { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.SubtypeFilter> SubtypeFilter { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.HostFilter> HostFilter { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.FeedbackIDsResult> FeedbackIDsResult { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.FeedbackResult> FeedbackResult { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.NotificationObjectLinkInfo> NotificationObjectLinkInfo { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings.BaseLinkedAssetQueryModel> BaseLinkedAssetQueryModel { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.KeywordColumn> KeywordColumns { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.KeywordReport> KeywordReports { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.KeywordReportField> KeywordReportFields { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.KeywordTable> KeywordTables { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.KeywordTermDetailed> KeywordTermDetailed { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Similars.KeywordSimple> KeywordSimples { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Statistics.KeywordReloadInfo> KeywordReloadInfos { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Statistics.KeywordStatistics> KeywordStatistics { get; set; }
        /// <summary>
        /// Dashboard types, mapped near the end of OnModelCreating. They get their relationships
        /// there: a tab to its dashboard, a dataset parameter to its dataset, and the link rows
        /// between dashboard parameters and dataset parameters.
        /// </summary>
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.Dashboards> Dashboards { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.DashboardsWidgets> DashboardsWidgets { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.DashboardsParameters> DashboardsParameters { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.DqFailedRows> DqFailedRows { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.DashboardsTabs> DashboardsTabs { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.LookupsValuesCount> LookupsValuesCount { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.DashboardsDatasetsParameters> DashboardsDatasetsParameters { get; set; }
        public virtual DbSet<Brivitro.Repository.EntityFrameworkModel.Models.DashboardsDashboardsDatasetsParameters> DashboardsDashboardsDatasetsParameters { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Tables and views named below without a schema go to dbo. The classification SQL
            // further down names dbo.columns and dbo.custom_fields itself, so it does not follow
            // this setting.
            modelBuilder.HasDefaultSchema("dbo");

            // Each block below sets only the key and the table name. Column names are filled in by
            // the last pass of OnModelCreating, so a property added to one of these classes gets a
            // snake_case column with no further mapping.
            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.AreaLinks>(e =>
            {
                e.HasKey(x => x.AreaLinkId);
                e.ToTable("area_links");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Columns>(e =>
            {
                e.HasKey(x => x.ColumnId);
                e.ToTable("columns");
                // Self-reference: a column's InverseParent holds the columns whose ParentId equals
                // its ColumnId. The child side has no navigation back to its parent; only the
                // ParentId value links them.
                e.HasMany(x => x.InverseParent).WithOne().HasForeignKey(x => x.ParentId);
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Databases>(e =>
            {
                e.HasKey(x => x.DatabaseId);
                e.ToTable("databases");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.GlossaryTerms>(e =>
            {
                e.HasKey(x => x.TermId);
                e.ToTable("glossary_terms");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Tables>(e =>
            {
                e.HasKey(x => x.TableId);
                e.ToTable("tables");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.DomainLinks>(e =>
            {
                e.HasKey(x => x.DomainLinkId);
                e.ToTable("domain_links");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Reports>(e =>
            {
                e.HasKey(x => x.ReportId);
                e.ToTable("reports");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.UsersUserGroups>(e =>
            {
                e.HasKey(x => x.Id);
                e.ToTable("users_user_groups");
                // Each membership row points to its user through UserId, and the user side lists
                // the rows in UsersUserGroups. A user in three groups therefore lists three rows.
                e.HasOne(x => x.User).WithMany(l => l.UsersUserGroups).HasForeignKey(x => x.UserId);
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Procedures>(e =>
            {
                e.HasKey(x => x.ProcedureId);
                e.ToTable("procedures");
            });

            // The change tables share a plain Id key. Whether the audit pass adds ModifiedBy to
            // them depends on whether their classes implement IBaseSCTChange, which is checked
            // there by type.
            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.TablesChanges>(e =>
            {
                e.HasKey(x => x.Id);
                e.ToTable("tables_changes");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Configuration>(e =>
            {
                e.HasKey(x => x.ConfigurationId);
                e.ToTable("configuration");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Areas>(e =>
            {
                e.HasKey(x => x.AreaId);
                e.ToTable("areas");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.ColumnsChanges>(e =>
            {
                e.HasKey(x => x.Id);
                e.ToTable("columns_changes");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Licenses>(e =>
            {
                e.HasKey(x => x.LicenseId);
                e.ToTable("licenses");
                // What the programs' INSERTs that name only some columns (login, key, is_offline ...) leave to the database.
                e.Property(x => x.Deleted).HasDefaultValue(false);
                // A Guid left at Guid.Empty counts as unset, so EF Core leaves it out of the
                // INSERT and NEWID(), a SQL Server function, fills it in. Deleted left at false is
                // likewise not sent, and the default stores false anyway.
                e.Property(x => x.Guid).HasDefaultValueSql("NEWID()");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.UserConnections>(e =>
            {
                e.HasKey(x => x.ConnectionId);
                e.ToTable("user_connections");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Lookups>(e =>
            {
                e.HasKey(x => x.LookupId);
                e.ToTable("lookups");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Domains>(e =>
            {
                e.HasKey(x => x.DomainId);
                e.ToTable("domains");
                // The workflow status a domain is in, read through workflow_status_id; no constraint is made (a null
                // constraint name), as the domains table has none.
                e.HasOne(x => x.WorkflowStatus).WithMany(x => x.Domains).HasForeignKey(x => x.WorkflowStatusId)
                    .Metadata.SetAnnotation(RelationalAnnotationNames.Name, null);
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Feedback>(e =>
            {
                e.HasKey(x => x.FeedbackId);
                e.ToTable("feedback");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Permissions>(e =>
            {
                e.HasKey(x => x.PermissionId);
                e.ToTable("permissions");
                // Each permission row belongs to one user through UserId, and the user lists it in
                // Permissions.
                e.HasOne(x => x.User).WithMany(l => l.Permissions).HasForeignKey(x => x.UserId);
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.ReportsChanges>(e =>
            {
                e.HasKey(x => x.Id);
                e.ToTable("reports_changes");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.SchemaUpdates>(e =>
            {
                e.HasKey(x => x.UpdateId);
                e.ToTable("schema_updates");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Triggers>(e =>
            {
                e.HasKey(x => x.TriggerId);
                // A plain keyed table. The trigger query provider builds its queries on this set,
                // adding its own filters.
                e.ToTable("triggers");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.ProceduresChanges>(e =>
            {
                e.HasKey(x => x.Id);
                e.ToTable("procedures_changes");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.FeedbackComments>(e =>
            {
                e.HasKey(x => x.CommentId);
                e.ToTable("feedback_comments");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.GlossaryMappings>(e =>
            {
                e.HasKey(x => x.MappingId);
                e.ToTable("glossary_mappings");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.TriggersChanges>(e =>
            {
                e.HasKey(x => x.Id);
                e.ToTable("triggers_changes");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Parameters>(e =>
            {
                e.HasKey(x => x.ParameterId);
                e.ToTable("parameters");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.UniqueConstraints>(e =>
            {
                e.HasKey(x => x.UniqueConstraintId);
                e.ToTable("unique_constraints");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.TablesRelations>(e =>
            {
                e.HasKey(x => x.TableRelationId);
                e.ToTable("tables_relations");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.CachePermissionsDatabasesFull>(e =>
            {
                // Keyless, so the rows are read-only. The audit pass only reaches types with a
                // primary key, so no CreatedBy or ModifiedBy shadow column is added here; the same
                // holds for the other keyless tables below.
                e.HasNoKey();
                e.ToTable("cache_permissions_databases_full");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.CachePermissionsRepositoryFull>(e =>
            {
                e.HasNoKey();
                e.ToTable("cache_permissions_repository_full");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.ParametersChanges>(e =>
            {
                e.HasKey(x => x.Id);
                e.ToTable("parameters_changes");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Classificators>(e =>
            {
                e.HasKey(x => x.ClassificatorId);
                e.ToTable("classificators");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.CustomFieldClasses>(e =>
            {
                e.HasKey(x => x.CustomFieldClassId);
                e.ToTable("custom_field_classes");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.CustomFields>(e =>
            {
                e.HasKey(x => x.CustomFieldId);
                e.ToTable("custom_fields");
                // The classificators using this field as their field 1..5, read through custom_field1_id ..
                // custom_field5_id; no constraint is made (a null constraint name): a classificator may name a field id
                // that is not defined.
                e.HasMany(x => x.ClassificatorsCustomField1).WithOne().HasForeignKey(x => x.CustomField1Id).Metadata.SetAnnotation(RelationalAnnotationNames.Name, null);
                // Fields 2 to 5 repeat the same unnamed mapping without navigation on their own
                // key column. A classificator that names one field in two slots therefore appears
                // in both of that field's collections.
                e.HasMany(x => x.ClassificatorsCustomField2).WithOne().HasForeignKey(x => x.CustomField2Id).Metadata.SetAnnotation(RelationalAnnotationNames.Name, null);
                e.HasMany(x => x.ClassificatorsCustomField3).WithOne().HasForeignKey(x => x.CustomField3Id).Metadata.SetAnnotation(RelationalAnnotationNames.Name, null);
                e.HasMany(x => x.ClassificatorsCustomField4).WithOne().HasForeignKey(x => x.CustomField4Id).Metadata.SetAnnotation(RelationalAnnotationNames.Name, null);
                e.HasMany(x => x.ClassificatorsCustomField5).WithOne().HasForeignKey(x => x.CustomField5Id).Metadata.SetAnnotation(RelationalAnnotationNames.Name, null);
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.FeedbackLinks>(e =>
            {
                // Composite key: one feedback can link many objects, but each object type and id
                // pair only once. Tracking the same triple twice in one context fails.
                e.HasKey(x => new { x.FeedbackId, x.ObjectType, x.ObjectId });
                e.ToTable("feedback_links");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.GlossaryTermRelationships>(e =>
            {
                e.HasKey(x => x.RelationshipId);
                e.ToTable("glossary_term_relationships");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.LookupsValues>(e =>
            {
                e.HasKey(x => x.ValueId);
                e.ToTable("lookups_values");
                // The per-column counts of a lookup value are found by ValueId. The count rows
                // carry no navigation back to the value, and their own key pairs ValueId with
                // ColumnId.
                e.HasMany(x => x.LookupsValuesCount).WithOne().HasForeignKey(x => x.ValueId);
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.UniqueConstraintsColumns>(e =>
            {
                e.HasKey(x => x.UniqueConstraintColumnId);
                e.ToTable("unique_constraints_columns");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.UserGroups>(e =>
            {
                e.HasKey(x => x.UserGroupId);
                e.ToTable("user_groups");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.CacheAreaAncestors>(e =>
            {
                e.HasNoKey();
                e.ToTable("cache_area_ancestors");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.CachePermissionsDomainsFull>(e =>
            {
                e.HasNoKey();
                e.ToTable("cache_permissions_domains_full");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.CustomFieldsValues>(e =>
            {
                // One stored value per custom field and object. The type is in both exclusion sets
                // further down, so its table gets neither a created_by nor a modified_by column.
                e.HasKey(x => new { x.CustomFieldId, x.ObjectId });
                e.ToTable("custom_fields_values");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.DataColumnsFlows>(e =>
            {
                e.HasKey(x => x.DataColumnsFlowId);
                e.ToTable("data_columns_flows");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Following>(e =>
            {
                // A user follows a given object, identified by type and id, at most once, since
                // the three values form the key.
                e.HasKey(x => new { x.UserId, x.ObjectType, x.ObjectId });
                e.ToTable("following");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.ObjectKeywords>(e =>
            {
                // One keyword row per object type, object id and database. The same object id
                // under another database is a separate row.
                e.HasKey(x => new { x.ObjectType, x.ObjectId, x.DatabaseId });
                e.ToTable("object_keywords");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.RoleActions>(e =>
            {
                // A role lists each action code once. Granting an action again to the same role
                // collides on the key.
                e.HasKey(x => new { x.RoleId, x.ActionCode });
                e.ToTable("role_actions");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.UserNotificationsConfiguration>(e =>
            {
                // Each row records one disabled notification group for one user. The pair is the
                // key, so a group cannot be disabled twice for the same user.
                e.HasKey(x => new { x.UserId, x.DisabledNotificationGroup });
                e.ToTable("user_notifications_configurations");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.WorkflowStatuses>(e =>
            {
                e.HasKey(x => x.WorkflowStatusId);
                e.ToTable("workflow_statuses");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.CacheDataFlows>(e =>
            {
                e.HasNoKey();
                e.ToTable("cache_data_flows");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.CachePermissionsRepository>(e =>
            {
                e.HasNoKey();
                e.ToTable("cache_permissions_repository");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.ConfigurationAIEngines>(e =>
            {
                e.HasKey(x => x.ConfigurationAIEngineId);
                e.ToTable("configuration_ai_engines");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.DataFlows>(e =>
            {
                e.HasKey(x => x.FlowId);
                e.ToTable("data_flows");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.DataProcesses>(e =>
            {
                e.HasKey(x => x.ProcessId);
                e.ToTable("data_processes");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.DqRuleInstanceHistory>(e =>
            {
                // Two history rows for one instance need different ModifiedDate values. The
                // property is not named CreationDate or LastModificationDate, so no database
                // default fills it and the adding code must set it.
                e.HasKey(x => new { x.RuleInstanceId, x.ModifiedDate });
                e.ToTable("dq_rule_instance_history");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.DqRuleInstances>(e =>
            {
                e.HasKey(x => x.RuleInstanceId);
                e.ToTable("dq_rule_instances");
                // The runs of an instance are found by RuleInstanceId. A run has no navigation
                // back to its instance.
                e.HasMany(x => x.DqRuleRuns).WithOne().HasForeignKey(x => x.RuleInstanceId);
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.GlossaryTermRelationshipTypes>(e =>
            {
                e.HasKey(x => x.TypeId);
                e.ToTable("glossary_term_relationship_types");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.GlossaryTermTypes>(e =>
            {
                e.HasKey(x => x.TermTypeId);
                e.ToTable("glossary_term_types");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.NotificationTexts>(e =>
            {
                e.HasKey(x => x.NotificationTextId);
                e.ToTable("notification_texts");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Notifications>(e =>
            {
                e.HasKey(x => x.NotificationId);
                e.ToTable("notifications");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.PortalActivityLogs>(e =>
            {
                e.HasKey(x => x.PortalActivityLogId);
                e.ToTable("portal_activity_logs");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Roles>(e =>
            {
                e.HasKey(x => x.RoleId);
                e.ToTable("roles");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Sessions>(e =>
            {
                e.HasKey(x => x.SessionId);
                e.ToTable("sessions");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.SuggestionsGlossaryTermsDetails>(e =>
            {
                e.HasNoKey();
                e.ToTable("suggestions_glossary_terms_details");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.TablesRelationsColumns>(e =>
            {
                e.HasKey(x => x.TableRelationColumnId);
                e.ToTable("tables_relations_columns");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Version>(e =>
            {
                // One row per version.update.release (the upgrade scripts add one each), none generated.
                e.HasKey(x => new { x.Version1, x.Update, x.Release });
                // EF Core sends Version1 as given and expects no value generated by the database.
                // The adding code sets all three key parts.
                e.Property(x => x.Version1).ValueGeneratedNever();
                e.ToTable("version");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Workflows>(e =>
            {
                e.HasKey(x => x.WorkflowId);
                e.ToTable("workflows");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.BadgeLinks>(e =>
            {
                e.HasKey(x => x.BadgeLinkId);
                e.ToTable("badge_links");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.CachePermissionsAreasFull>(e =>
            {
                e.HasNoKey();
                e.ToTable("cache_permissions_areas_full");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.CachePermissionsDatabases>(e =>
            {
                e.HasNoKey();
                e.ToTable("cache_permissions_databases");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.ChangesHistory>(e =>
            {
                e.HasKey(x => x.ChangesHistoryId);
                e.ToTable("changes_history");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.ClassificatorValues>(e =>
            {
                e.HasNoKey();
                e.ToTable("classificator_values");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.ColumnProfile>(e =>
            {
                e.HasNoKey();
                e.ToTable("column_profile");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.ColumnValues>(e =>
            {
                e.HasNoKey();
                e.ToTable("column_values");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.ColumnsProfilingHistory>(e =>
            {
                e.HasKey(x => x.HistoryId);
                e.ToTable("columns_profiling_history");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.DashboardsDatasets>(e =>
            {
                e.HasKey(x => x.DashboardDatasetId);
                e.ToTable("dashboards_datasets");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.DashboardsDatasetsVisualizations>(e =>
            {
                e.HasKey(x => x.DashboardDatasetVisualizationId);
                e.ToTable("dashboards_datasets_visualizations");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.DatabaseUpdateLog>(e =>
            {
                e.HasNoKey();
                e.ToTable("database_update_log");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.DocumentationCustomFields>(e =>
            {
                e.HasKey(x => x.CustomFieldId);
                e.ToTable("documentation_custom_fields");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.DqRuleRuns>(e =>
            {
                // One run of an instance per creation time.
                e.HasKey(x => new { x.RuleInstanceId, x.CreationDate });
                // CreationDate is part of this key. The date-default pass skips key properties, so
                // a run gets no CURRENT_TIMESTAMP and the code must set CreationDate itself. Two
                // runs of one instance with equal times collide.
                e.ToTable("dq_rule_runs");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.ErdLinks>(e =>
            {
                e.HasKey(x => x.LinkId);
                e.ToTable("erd_links");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.ErdNodes>(e =>
            {
                e.HasKey(x => x.NodeId);
                e.ToTable("erd_nodes");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.ErdNodesColumns>(e =>
            {
                e.HasKey(x => x.NodeColumnId);
                e.ToTable("erd_nodes_columns");
                // A node column reaches the documented column through Column. The column side
                // keeps no collection of node columns.
                e.HasOne(x => x.Column).WithMany().HasForeignKey(x => x.ColumnId);
                // Links the node column to its node by NodeId only; neither side has a navigation.
                e.HasOne<Models.ErdNodes>().WithMany().HasForeignKey(x => x.NodeId);
                // Links the node column to its area by AreaId. The area lists its node columns in
                // ErdNodesColumns, while the node column has no area navigation.
                e.HasOne<Models.Areas>().WithMany(a => a.ErdNodesColumns).HasForeignKey(x => x.AreaId);
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.ErdPostIts>(e =>
            {
                e.HasKey(x => x.PostItId);
                e.ToTable("erd_post_its");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.ExplorerKeywords>(e =>
            {
                e.HasNoKey();
                e.ToTable("explorer_keywords");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.ExplorerNames>(e =>
            {
                e.HasNoKey();
                e.ToTable("explorer_names");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.LoginAccessCodes>(e =>
            {
                e.HasKey(x => x.LoginAccessCodeId);
                e.ToTable("login_access_codes");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.PopulatedCalculatedColumns>(e =>
            {
                e.HasKey(x => x.ColumnId);
                e.ToTable("populated_calculated_columns");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.ReportsUsageMetrics>(e =>
            {
                e.HasNoKey();
                e.ToTable("reports_usage_metrics");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.SuggestionsGlossaryTerms>(e =>
            {
                e.HasKey(x => x.SuggestionId);
                e.ToTable("suggestions_glossary_terms");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.SuggestionsPrimaryKeys>(e =>
            {
                e.HasKey(x => x.SuggestionId);
                e.ToTable("suggestions_primary_keys");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.SuggestionsPrimaryKeysDetails>(e =>
            {
                e.HasNoKey();
                e.ToTable("suggestions_primary_keys_details");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.SystemEvents>(e =>
            {
                e.HasKey(x => x.SystemEventId);
                e.ToTable("system_events");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.TablesStats>(e =>
            {
                // One stats row per table and StatsDatetime. The table lists its rows in
                // TablesStats through TableId, and a stats row has no navigation back.
                e.HasKey(x => new { x.TableId, x.StatsDatetime });
                e.ToTable("tables_stats");
                e.HasOne<Models.Tables>().WithMany(t => t.TablesStats).HasForeignKey(x => x.TableId);
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.UserDetails>(e =>
            {
                // The key is also the foreign key to the licence. A licence therefore has at most
                // one details row, even though License.UserDetails is configured as a collection.
                e.HasKey(x => x.LicenseId);
                e.ToTable("user_details");
                e.HasOne(x => x.License).WithMany(l => l.UserDetails).HasForeignKey(x => x.LicenseId);
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.WorkflowRules>(e =>
            {
                e.HasKey(x => x.WorkflowRuleId);
                e.ToTable("workflow_rules");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.WorkflowsCategoryTypes>(e =>
            {
                // A workflow names each category type once; the pair is the key.
                e.HasKey(x => new { x.WorkflowId, x.CategoryType });
                e.ToTable("workflows_category_types");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Bookmarks>(e =>
            {
                e.HasKey(x => x.BookmarkId);
                e.ToTable("bookmarks");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Hash>(e =>
            {
                e.HasKey(x => x.HashId);
                e.ToTable("hash");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Badges>(e =>
            {
                e.HasKey(x => x.BadgeId);
                e.ToTable("badges");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.DwhDates>(e =>
            {
                e.HasKey(x => x.DateId);
                e.ToTable("dwh_dates");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.OpenLineageEvents>(e =>
            {
                e.HasKey(x => x.EventId);
                e.ToTable("open_lineage_events");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.DqRuleDefinitions>(e =>
            {
                e.HasKey(x => x.RuleId);
                e.ToTable("dq_rule_definitions");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.WorkflowStatusHistory>(e =>
            {
                e.HasKey(x => x.WorkflowStatusHistoryId);
                e.ToTable("workflow_status_history");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsTermsV>(e =>
            {
                e.HasNoKey();
                // The permission views are keyless and read-only. GetTableName gives no name for
                // them here, since they map to views, so the date-default pass does not touch
                // them.
                e.ToView("permissions_terms_v");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsColumnsV>(e =>
            {
                e.HasNoKey();
                e.ToView("permissions_columns_v");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsReportColumnsV>(e =>
            {
                e.HasNoKey();
                e.ToView("permissions_report_columns_v");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsReportsV>(e =>
            {
                e.HasNoKey();
                e.ToView("permissions_reports_v");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsTablesV>(e =>
            {
                e.HasNoKey();
                e.ToView("permissions_tables_v");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsAreasFullV>(e =>
            {
                e.HasNoKey();
                e.ToView("permissions_areas_full_v");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsColumnsFullV>(e =>
            {
                e.HasNoKey();
                e.ToView("permissions_columns_full_v");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsLookupsFullV>(e =>
            {
                e.HasNoKey();
                e.ToView("permissions_lookups_full_v");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsProceduresFullV>(e =>
            {
                e.HasNoKey();
                e.ToView("permissions_procedures_full_v");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsReportColumnsFullV>(e =>
            {
                e.HasNoKey();
                e.ToView("permissions_report_columns_full_v");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsReportsFullV>(e =>
            {
                e.HasNoKey();
                e.ToView("permissions_reports_full_v");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsTablesFullV>(e =>
            {
                e.HasNoKey();
                e.ToView("permissions_tables_full_v");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsTermsFullV>(e =>
            {
                e.HasNoKey();
                e.ToView("permissions_terms_full_v");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.DwhUserSessionsV>(e =>
            {
                e.HasNoKey();
                e.ToView("dwh_user_sessions_v");
            });

            // The keyless query result types.
            foreach (Type type in new[]
            {
                typeof(Brivitro.Repository.EntityFrameworkModel.Models.DependencyQueryModel),
                typeof(Brivitro.Repository.EntityFrameworkModel.Models.Query.IntResult),
                typeof(Brivitro.Repository.EntityFrameworkModel.Models.Query.DataLineageDiagramDataResult),
                typeof(Brivitro.Repository.EntityFrameworkModel.Models.Query.DataLineageDistinctModel),
                typeof(Brivitro.Repository.EntityFrameworkModel.Models.Query.CustomFieldCountResult),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.ColumnDataLineageResult),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.FeedbackCommentsResult),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.ObjectFeedbackIDsResult),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.TopValuesResult),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.SearchModel),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.AssetTypeFilter),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.DataSourceTypeFilter),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.DatabaseFilter),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.PlatformFilter),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.SubtypeFilter),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.HostFilter),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.FeedbackIDsResult),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.NotificationObjectLinkInfo),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings.BaseLinkedAssetQueryModel),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.KeywordColumn),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.KeywordReport),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.KeywordReportField),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.KeywordTable),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.KeywordTermDetailed),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Similars.KeywordSimple),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Statistics.KeywordReloadInfo),
                typeof(Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Statistics.KeywordStatistics)
            })
            {
                // Each listed type gets no key, and ToView(null) maps it to neither a table nor a
                // view, so its rows come only from SQL a query supplies. Being keyless, the audit
                // pass skips it. ClassifiedData and the three feedback result types are mapped
                // separately below instead.
                modelBuilder.Entity(type).HasNoKey().ToView(null);
            }

            // A classified column (read by its own query) with the values it holds in the defined custom fields
            // (CustomFields) and the fields it is classified under, one for each value it holds (CustomFieldCategories): the
            // classification filters on them run in the database, as EXISTS over these rows.
            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.QueryMappings.ClassifiedData>(e =>
            {
                // A key is needed here: a keyless type cannot be the principal of the two
                // collection relationships below.
                e.HasKey(x => x.ColumnId);
                // A null table name leaves ClassifiedData without a table. Its rows come from the
                // caller's query, and the date-default pass, which needs a table name, skips it.
                e.ToTable((string)null);
                // The foreign key is named by string. It binds to a ColumnId property on the child
                // type, or creates a shadow one if the class has none. Either way the last pass
                // maps it to column_id, the name the SQL text selects.
                e.HasMany(x => x.CustomFields).WithOne().HasForeignKey("ColumnId");
                e.HasMany(x => x.CustomFieldCategories).WithOne().HasForeignKey("ColumnId");
            });
            // The CROSS JOIN yields one candidate row per column and custom field. The CASE takes
            // c.field{i} when the field's lower-cased name is 'field{i}', else NULL, and the outer
            // WHERE drops NULLs. With a FieldsCount of 2 the CASE reads: WHEN 'field1' THEN
            // c.field1 WHEN 'field2' THEN c.field2. A field named otherwise never yields a row.
            // custom_field_id is selected twice, under two names, so one text serves both types.
            string classifiedValues = "SELECT v.column_id, v.custom_field_id, v.custom_field_id AS custom_field_category_id, v.field_value FROM "
                + "(SELECT c.column_id, f.custom_field_id, CASE LOWER(f.field_name) "
                + string.Join(" ", Enumerable.Range(1, Customization.CustomFieldsData.FieldsCount).Select(i => $"WHEN 'field{i}' THEN c.field{i}"))
                + " END AS field_value FROM dbo.columns c CROSS JOIN dbo.custom_fields f) v WHERE v.field_value IS NOT NULL";
            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.QueryMappings.ClassifiedDataValue>(e =>
            {
                // The cross join gives each column and field pair at most one row, so ColumnId
                // with CustomFieldId identifies a value row.
                e.HasKey("ColumnId", nameof(QueryMappings.ClassifiedDataValue.CustomFieldId));
                // EF Core uses this text as a derived table wherever these rows are read, such as
                // inside the EXISTS filters described above. Nothing is written for these types.
                e.ToSqlQuery(classifiedValues);
            });
            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.QueryMappings.ClassifiedDataCategory>(e =>
            {
                // Three-part key for the category rows. In the SQL, CustomFieldCategoryId always
                // equals CustomFieldId, so the rows are unique for the same reason as the value
                // rows.
                e.HasKey("ColumnId", nameof(QueryMappings.ClassifiedDataCategory.CustomFieldCategoryId), nameof(QueryMappings.ClassifiedDataCategory.CustomFieldId));
                e.ToSqlQuery(classifiedValues);
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.QueryMappings.FeedbackWithLinkResult>(e =>
            {
                // HasBaseType(null) keeps this type out of any hierarchy EF Core would build if
                // its CLR base type were itself an entity type. No discriminator is expected, and
                // the query's columns alone fill it.
                e.HasBaseType((Type)null);
                e.HasNoKey();
                // Mapped to no table or view, like the result types in the loop above; rows come
                // only from caller SQL.
                e.ToView(null);
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.QueryMappings.FeedbackLinkResult>(e =>
            {
                e.HasBaseType((Type)null);
                e.HasNoKey();
                // Same treatment as FeedbackWithLinkResult. The ignored members below are neither
                // read from nor expected in the link query's result.
                e.ToView(null);
                // The link query has no feedback columns.
                e.Ignore(x => x.CreationDate);
                e.Ignore(x => x.Type);
                e.Ignore(x => x.Resolved);
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.QueryMappings.FeedbackResult>(e =>
            {
                e.HasBaseType((Type)null);
                e.HasNoKey();
                // Standalone, keyless and unmapped, filled only by the SQL the caller runs.
                e.ToView(null);
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.Dashboards>(e =>
            {
                e.HasKey(x => x.DashboardId);
                e.ToTable("dashboards");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.DashboardsWidgets>(e =>
            {
                e.HasKey(x => x.DashboardWidgetId);
                e.ToTable("dashboards_widgets");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.DashboardsParameters>(e =>
            {
                e.HasKey(x => x.DashboardParameterId);
                e.ToTable("dashboards_parameters");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.LookupsValuesCount>(e =>
            {
                e.HasKey(x => new { x.ValueId, x.ColumnId });
                e.ToTable("lookups_values_count");
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.DashboardsTabs>(e =>
            {
                e.HasKey(x => x.DashboardTabId);
                e.ToTable("dashboards_tabs");
                // Each tab belongs to one dashboard through DashboardId, and the dashboard lists
                // it in DashboardsTabs.
                e.HasOne(x => x.Dashboard).WithMany(x => x.DashboardsTabs).HasForeignKey(x => x.DashboardId);
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.DashboardsDatasetsParameters>(e =>
            {
                e.HasKey(x => x.DashboardDatasetParameterId);
                e.ToTable("dashboards_datasets_parameters");
                // Each dataset parameter belongs to its dataset through DatasetId, listed in
                // DashboardsDatasetsParameters.
                e.HasOne(x => x.Dataset).WithMany(x => x.DashboardsDatasetsParameters).HasForeignKey(x => x.DatasetId);
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.DashboardsDashboardsDatasetsParameters>(e =>
            {
                e.HasKey(x => x.DashboardDashboardDatasetParameterId);
                e.ToTable("dashboards_dashboards_datasets_parameters");
                // Each link row joins one dashboard parameter to one dataset parameter, and both
                // sides list the link rows. A dashboard parameter feeding three dataset parameters
                // therefore has three rows.
                e.HasOne(x => x.DashboardParameter).WithMany(x => x.DashboardsDashboardsDatasetsParameters).HasForeignKey(x => x.DashboardParameterId);
                e.HasOne(x => x.DatasetParameter).WithMany(x => x.DashboardsDashboardsDatasetsParameters).HasForeignKey(x => x.DatasetParameterId);
            });

            modelBuilder.Entity<Brivitro.Repository.EntityFrameworkModel.Models.DqFailedRows>(e =>
            {
                // One row of an instance per failed row.
                e.HasKey(x => new { x.RuleInstanceId, x.RowId });
                e.ToTable("dq_failed_rows");
            });


            // Runs after the explicit mappings but before the three passes below. Types and
            // properties it adds still get date defaults, audit shadows and snake_case names,
            // while a column name it sets itself is kept.
            OnModelCreatingPartial(modelBuilder);

            // The dates that the code leaves unset when it adds a row (a bookmark, a licence, a change in the history ...)
            // are the database's current time: the unset 0001-01-01 is not sent.
            foreach (IMutableProperty property in modelBuilder.Model.GetEntityTypes().Where(e => e.GetTableName() != null)
                .SelectMany(e => e.GetDeclaredProperties()).Where(p => (p.Name == "CreationDate" || p.Name == "LastModificationDate")
                    && !p.IsKey()).ToList())
            {
                // The default applies only on insert, since the database does not refresh
                // LastModificationDate on update. A nullable date left null is also omitted from
                // the INSERT and receives the current time. Key properties are excluded, so
                // DqRuleRuns.CreationDate gets no default.
                property.SetDefaultValueSql("CURRENT_TIMESTAMP");
            }

            // The audit columns that the deriving context stamps by name (CreatedBy on added rows, ModifiedBy on modified
            // rows, DescriptionBy on IBaseSCTChange rows): a shadow property where the entity class has none. The types the
            // context never stamps get none.
            foreach (IMutableEntityType entityType in modelBuilder.Model.GetEntityTypes().Where(e => e.FindPrimaryKey() != null).ToList())
            {
                // Only types with a primary key reach here, so keyless tables, views and result
                // types never get audit shadows.
                Type clrType = entityType.ClrType;
                // CreatedBy is added only when the type is not in NotCreatedByStamped and has no
                // such property yet. For example, Bookmarks gets none here, while
                // WorkflowStatusHistory gets one unless its class already declares CreatedBy.
                if (!NotCreatedByStamped.Contains(clrType) && entityType.FindProperty("CreatedBy") == null)
                {
                    // As a shadow property, the value exists only in the change tracker and is set
                    // through the entry by name. The last pass maps it to created_by, so each
                    // table reached here needs that column for the generated SQL to run.
                    entityType.AddProperty("CreatedBy", typeof(string));
                }
                // ModifiedBy is skipped for IBaseSCTChange types, for the excluded set, and where
                // the property already exists. WorkflowStatusHistory therefore gets no ModifiedBy.
                // Bookmarks, which has no CreatedBy, still gets a ModifiedBy unless it is an
                // IBaseSCTChange or already has one.
                if (!typeof(IBaseSCTChange).IsAssignableFrom(clrType) && !NotModifiedByStamped.Contains(clrType) && entityType.FindProperty("ModifiedBy") == null)
                {
                    // Maps to modified_by after the last pass. Queries EF Core generates for the
                    // entity include shadow properties, so the column must exist in the table.
                    entityType.AddProperty("ModifiedBy", typeof(string));
                }
            }

            // Every column not named explicitly gets the snake_case form of its property name (TableId -> table_id).
            foreach (IMutableEntityType entityType in modelBuilder.Model.GetEntityTypes())
            {
                // Covers declared, inherited and shadow properties, including the CreatedBy and
                // ModifiedBy just added and the string-named ColumnId keys.
                foreach (IMutableProperty property in entityType.GetProperties())
                {
                    // A name set earlier, for example with HasColumnName in the partial hook, is
                    // kept; only properties with no explicit column name are renamed.
                    if (property.FindAnnotation(RelationalAnnotationNames.ColumnName) == null)
                    {
                        // Examples: CustomField1Id becomes custom_field1_id, StatsDatetime becomes
                        // stats_datetime, and ConfigurationAIEngineId becomes
                        // configuration_ai_engine_id.
                        property.SetColumnName(ToSnakeCase(property.Name));
                    }
                }
            }
        }

        /// <summary>
        /// Keyed types that get no CreatedBy shadow. ClassifiedDataValue and ClassifiedDataCategory
        /// have keys, so without these entries they would gain a created_by column that the shared
        /// classification SQL does not select.
        /// </summary>
        private static readonly HashSet<Type> NotCreatedByStamped = new HashSet<Type>
        {
            typeof(Notifications), typeof(LoginAccessCodes), typeof(Bookmarks), typeof(SystemEvents),
            typeof(ObjectKeywords), typeof(Sessions), typeof(Hash), typeof(CustomFieldsValues), typeof(UserConnections),
            typeof(QueryMappings.ClassifiedDataValue), typeof(QueryMappings.ClassifiedDataCategory)
        };

        /// <summary>
        /// Keyed types that get no ModifiedBy shadow. The two classification types are listed here
        /// for the same reason as in NotCreatedByStamped.
        /// </summary>
        private static readonly HashSet<Type> NotModifiedByStamped = new HashSet<Type>
        {
            typeof(Notifications), typeof(LoginAccessCodes), typeof(WorkflowStatusHistory), typeof(SystemEvents),
            typeof(CustomFieldsValues), typeof(UserConnections), typeof(QueryMappings.ClassifiedDataValue), typeof(QueryMappings.ClassifiedDataCategory)
        };

        /// <summary>
        /// A partial method with no implementing declaration does nothing when called, so the model
        /// is then exactly what OnModelCreating builds.
        /// </summary>
        partial void OnModelCreatingPartial(ModelBuilder modelBuilder);

        /// <summary>
        /// Turns PascalCase property names into the lower-case snake_case column names, splitting
        /// both at lower-to-upper steps and inside runs of capitals.
        /// </summary>
        private static string ToSnakeCase(string name)
        {
            // Splits after a lower-case letter or digit that precedes a capital: "CustomField1Id"
            // becomes "Custom_Field1_Id", and "ConfigurationAIEngineId" becomes
            // "Configuration_AIEngine_Id".
            string result = Regex.Replace(name, "([a-z0-9])([A-Z])", "$1_$2");
            // Splits a run of capitals before its last capital when a lower-case letter follows:
            // "AIEngine" becomes "AI_Engine", so the example above ends as
            // "Configuration_AI_Engine_Id".
            result = Regex.Replace(result, "([A-Z]+)([A-Z][a-z])", "$1_$2");
            // Invariant lower-casing gives the same column names whatever the culture of the
            // running process.
            return result.ToLowerInvariant();
        }
    }
}
