/*
 * Registers the API's core services with the dependency-injection container through one extension
 * method, AddBase, which must run on the IServiceCollection before the service provider is built.
 * It covers the repository database context, menu trees, the current user, repository management,
 * metadata, search, containers, changes history, licensing, middlewares, a filter and startup
 * initializers. Most registrations are scoped, so within one request every consumer of a service
 * type shares one instance. A few are transient and one is a singleton. Where several
 * registrations share a service type, their order decides what gets resolved.
 */
using Brivitro.Api.Attributes.Configuration;
using Brivitro.Api.Initializers;
using Brivitro.Api.Middlewares;
using Brivitro.Api.Settings;
using Brivitro.AccountLicense.Interfaces;
using Brivitro.AccountLicense.Services;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.Dashboards.Tools;
using Brivitro.LicenseFile;
using Brivitro.PermissionsRecalculator;
using Brivitro.Repository;
using Brivitro.Repository.Services.Features.Metadata.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.JoinMethods;
using Brivitro.Repository.Services.Services;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.UserContext.Features.ChangesHistory.Services;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.Extensions.DependencyInjection;
using Brivitro.Repository.Services.Features.Menus.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.Menus.Services;
using Brivitro.Repository.Services.SqlServer.Features.Menus.Glossaries;
using Brivitro.Repository.Services.SqlServer.Features.Menus.ReferencesData;
using Brivitro.Repository.Services.Features.ChangesHistory.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.ChangesHistory;
using Brivitro.Repository.Services.SqlServer.Features.Search.Services;
using Brivitro.Repository.Services.Features.Menus.Domains.Interfaces;
using Brivitro.Repository.Services.Features.Menus.Domains.Services;
using Brivitro.Repository.Services.SqlServer.Features.Menus.Domains;
using Brivitro.Repository.Services.Features.Search.Interfaces;
using Brivitro.Repository.Services.Features.Search.Services;
using Brivitro.Api.Attributes.Licenses;
using Brivitro.Repository.Services.Features.Menus.TreeOptimizing;
using Brivitro.Repository.Services.SqlServer.Services.V2;
using Microsoft.Extensions.Options;

namespace Brivitro.Api.Extensions.ServiceCollection;

public static class BaseServiceCollectionExtensions
{
    public static void AddBase(this IServiceCollection services)
    {
        // A singleton is enough here because HttpContextAccessor keeps the current HttpContext in
        // async-local storage, so one instance returns the right context for each request.
        services.AddSingleton<IHttpContextAccessor, HttpContextAccessor>();
        services.AddBrivitroRepository();
        // Transient registrations give every resolution its own new instance, even within the same
        // request.
        services.AddTransient<ClassService>();
        services.AddTransient<TypeService>();
        services.AddTransient<DbmsService>();
        // Registering the attribute classes as services lets the container create them with their
        // constructor dependencies, instead of constructing them through attribute syntax.
        services.AddScoped<StandardLoginMethodAttribute>();
        services.AddScoped<SSOLoginMethodAttribute>();

        services.AddScoped<CustomRepositoryContext>();
        services.AddScoped<RepositoryDbContext, CustomRepositoryContext>();
        services.AddScoped<IMenusService, MenusService>();
        services.AddScoped<IGlossaryEntriesMenuTreeService, GlossaryEntriesMenuTreeService>();
        services.AddScoped<ILookupsMenuTreeService, LookupsMenuTreeService>();
        services.AddScoped<IGlossariesMenuTreeService, GlossariesMenuTreeService>();
        services.AddScoped<IReferencesDataMenuTreeService, ReferencesDataMenuTreeService>();
        services.AddScoped<IBaseCurrentUserService, BaseCurrentUserService>();
        services.AddScoped<ICurrentUserService, CurrentUserService>();
        services.AddScoped<IRepositoryService, RepositoryService>();
        // What RepositoryService sets up, checks and upgrades a repository with (Brivitro.Repository).
        services.AddScoped<Brivitro.Repository.Interfaces.IRepositoryManagementService, Brivitro.Repository.Management.RepositoryManagementService>();
        // These Brivitro.Repository types are named in full, so they need no extra using
        // directives beside the other namespaces.
        services.AddScoped<Brivitro.Repository.Interfaces.IAzureSqlDatabaseChecker, Brivitro.Repository.Management.AzureSqlDatabaseChecker>();
        services.AddScoped<Brivitro.Repository.Interfaces.IRepositoryUserManager, Brivitro.Repository.Management.RepositoryUserManager>();
        services.AddScoped<Brivitro.Repository.Interfaces.IRepositorySettingsProvider, Brivitro.Repository.Management.RepositorySettingsProvider>();
        // The factory ignores the service provider and calls the parameterless constructor, so the
        // container injects nothing into AppSettingsService. It still creates one instance per
        // scope.
        services.AddScoped<Brivitro.Repository.Interfaces.IAppSettingsService>(_ => new Brivitro.Repository.Management.AppSettingsService());
        services.AddScoped<Brivitro.Repository.Interfaces.IRepositoryUpgradeService, Brivitro.Repository.Management.RepositoryUpgradeService>();
        services.AddScoped<Brivitro.Repository.Interfaces.IRepositoryConfigurationService, Brivitro.Repository.Management.RepositoryConfigurationService>();
        services.AddScoped<Brivitro.Repository.Interfaces.IRepositoryVersionProvider, Brivitro.Repository.Management.RepositoryVersionProvider>();
        services.AddScoped<Brivitro.Repository.Interfaces.IDatabaseConnectionBuilder, Brivitro.Repository.Management.DatabaseConnectionBuilder>();
        services.AddScoped<ISessionsService, SessionsService>();
        services.AddScoped<SourceValidationService>();
        services.AddScoped<CustomFieldJoinMethod>();
        services.AddScoped<IQuickSearchService, QuickSearchService>();
        // Two different classes are both called MetadataService, so each is fully qualified. The
        // SqlServer one serves IMetadataQueryService and the other serves IMetadataService.
        services.AddScoped<IMetadataQueryService, Brivitro.Repository.Services.SqlServer.Features.Metadata.Services.MetadataService>();
        services.AddScoped<IMetadataService, Brivitro.Repository.Services.Features.Metadata.Services.MetadataService>();
        services.AddScoped<ISanitizer, Sanitizer>();
        services.AddScoped<IImageService, ImageService>();
        services.AddScoped<IDataDictionaryTypeService, DataDictionaryTypeService>();
        services.AddScoped<IPaginationService, PaginationService>();
        services.AddScoped<IChangesHistoryServiceFactory, ChangesHistoryServiceFactory>();
        services.AddScoped<IChangesHistoryService, ChangesHistoryService>();
        services.AddScoped<IChangesHistoryQueryService, ChangesHistoryQueryService>();
        services.AddScoped<IGlobalSQLParametersProvider, GlobalSQLParametersProvider>();
        services.AddScoped<ISessionParametersHandler, SessionParametersHandler>();
        services.AddScoped<IDashboardsDynamicFieldsService, DashboardsDynamicFieldsService>();
        services.AddScoped<IContainersTreeService, ContainersTreeService>();
        services.AddScoped<IContainersTreeQueryService, ContainersTreeQueryService>();
        services.AddScoped<IContainerItemsService, ContainerItemsService>();
        services.AddScoped<IContainerLinksQueryService, ContainerLinksQueryService>();
        services.AddScoped<IContainerItemsQueryService, ContainerItemsQueryService>();
        services.AddScoped<IContainerItemsQueryBuilder, ContainerItemsQueryBuilder>();
        services.AddScoped<IContainerFoldersQueryBuilder, ContainerFoldersQueryBuilder>();
        services.AddScoped<IVisibleMenuTreeAreasService, VisibleMenuTreeAreasService>();
        services.AddScoped<IFacetedSearchService, FacetedSearchService>();
        services.AddScoped<ISearchParameterService, SearchParameterService>();
        services.AddScoped<ISearchGroupsService, SearchGroupsService>();
        services.AddScoped<ILicenseFileReader, LicenseFileReader>();
        services.AddScoped<IOfflineLicensesService, OfflineLicensesService>();
        services.AddScoped<IOnlineLicensesService, OnlineLicensesService>();
        services.AddScoped<IAccountLicensesService, AccountLicensesService>();
        services.AddScoped<ILicenseModulesService, LicenseModulesService>();
        services.AddScoped<SearchGroupLicenseAttribute>();
        services.AddScoped<SearchGroupKeywordLicenseAttribute>();
        services.AddScoped<BusinessDomainsModuleAttribute>();
        services.AddScoped<DomainLicenseAttribute>();
        services.AddScoped<WorkflowLicenseAttribute>();
        services.AddScoped<StewardHubLicenseAttribute>();
        services.AddScoped<DataProfilingLicenseAttribute>();
        services.AddScoped<DataLineageLicenseAttribute>();
        services.AddScoped<IOAuth2UrlService, OAuth2UrlService>();
        services.AddTransient<InitializeMiddleware>();
        services.AddTransient<ActivityLogMiddleware>();

        // filters
        services.AddScoped<Filters.TransformDateToUtcFilter>();

        // initalizers
        services.AddScoped<IInitializer, EmailConfigurationInitalizer>();
        // This registration and the one above and below it all use the IInitializer service type.
        // Resolving IEnumerable<IInitializer> returns all three in registration order: email, SSO,
        // then patch upgrade. Resolving a single IInitializer returns only the last one,
        // PatchUpgradeInitializer.
        services.AddScoped<IInitializer, SsoConfigurationInitializer>();
        services.AddScoped<IInitializer, PatchUpgradeInitializer>();
            
        // Wrapping the options snapshot in Lazy delays resolving it until Value is first read.
        // Consumers that never read it never bind DefaultConnection. The factory's serviceProvider
        // belongs to the current scope, so the snapshot it later returns is that scope's snapshot.
        services.AddScoped<Lazy<IOptionsSnapshot<DefaultConnection>>>(serviceProvider => new Lazy<IOptionsSnapshot<DefaultConnection>>(() => serviceProvider.GetRequiredService<IOptionsSnapshot<DefaultConnection>>()));
    }
}
