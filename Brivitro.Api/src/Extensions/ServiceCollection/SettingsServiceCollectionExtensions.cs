/*
 * Registers the settings, license, AI-description and authorization-configuration services and
 * binds appsettings sections to option classes. AddSettings and ConfigureAppSettings are
 * independent extensions on IServiceCollection, and the host must call both before the provider is
 * built. Almost everything is scoped, so one request shares a single instance of each service. The
 * exceptions are one singleton and a set of eight handlers registered under the same interface.
 * Option classes are bound lazily: a section is read only when an IOptions of that type is first
 * resolved.
 */
using Brivitro.AccountLicense.Interfaces;
using Brivitro.AccountLicense.Services;
using Brivitro.Api.Services;
using Brivitro.Api.Settings;
using Brivitro.MemoryCache;
using Brivitro.Persistence.Features.CustomFields.Settings;
using Brivitro.Persistence.Features.DataWarehouse.Configurations;
using Brivitro.Repository.Services.Features.AI.Interfaces;
using Brivitro.Repository.Services.Features.Classification;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Commands;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries.AzureAD;
using Brivitro.Repository.Services.Features.Configuration.Services;
using Brivitro.Repository.Services.Features.Configuration.Services.ConfigurationCreationHandlers;
using Brivitro.Repository.Services.Features.Configuration.Tools;
using Brivitro.Repository.Services.Features.Profiling.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.Ai.Services;
using Brivitro.Repository.Services.SqlServer.Features.AI.Services;
using Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Commands;
using Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Queries.AzureAD;
using Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Queries.Google;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.UserContext.Features.ChangesHistory.Services;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using ConfigurationService = Brivitro.UserContext.Features.ChangesHistory.Services.ConfigurationService;
using ILicensesRepository = Brivitro.Persistence.Features.AccountLicense.ILicensesRepository;
using LicenseSettingsService = Brivitro.AccountLicense.Services.LicenseSettingsService;
using LicensesRepository = Brivitro.Persistence.Features.AccountLicense.LicensesRepository;
using SecuritySettingsService = Brivitro.Repository.Services.Features.Configuration.Services.SecuritySettingsService;
using SMTPConfiguration = Brivitro.Repository.Services.Settings.SMTPConfiguration;
using WebAiDescriptionsSenderService = Brivitro.Api.Services.WebAiDescriptionsSenderService;

namespace Brivitro.Api.Extensions.ServiceCollection;

public static class SettingsServiceCollectionExtensions
{
    public static void AddSettings(
        this IServiceCollection services)
    {
        // Query, command and mapper services for each settings area are registered as separate
        // interfaces, so a consumer can ask for read access or write access on its own.
        services.AddScoped<ISecuritySettingsService, SecuritySettingsService>();
        services.AddScoped<ISecuritySettingsQueryService, SecuritySettingsQueryService>();
        services.AddScoped<ISecuritySettingsCommandService, SecuritySettingsCommandService>();
        services.AddScoped<ISecuritySettingsMapper, SecuritySettingsMapper>();
        services.AddScoped<ClassificatorValuesMapper>();

        services.AddScoped<IBasicSettingsService, BasicSettingsService>();
        // The interface is named IBaseSettingsCommandService while its implementation and the
        // neighbouring interfaces use "Basic". Consumers must request it by this exact interface
        // name.
        services.AddScoped<IBaseSettingsCommandService, BasicSettingsCommandService>();
        services.AddScoped<IBasicSettingsQueryService, BasicSettingsQueryService>();

        services.AddScoped<IApiSettingsCommandService, ApiSettingsCommandService>();
        services.AddScoped<IApiSettingsQueryService, ApiSettingsQueryService>();

        services.AddScoped<ICustomizationSettingsCommandService, CustomizationSettingsCommandService>();
        services.AddScoped<ICustomizationSettingsQueryService, CustomizationSettingsQueryService>();

        services.AddScoped<ILicenseCommandsService, LicenseSettingsCommandService>();
        services.AddScoped<ILicenseSettingsService, LicenseSettingsService>();
        services.AddScoped<IProfilingAccessibilityService, ProfilingAccessibilityService>();

        // Registered by concrete type only, so consumers must inject ConfigurationService itself.
        // The alias above makes this the ChangesHistory type, not a type from the Configuration
        // namespaces.
        services.AddScoped<ConfigurationService>();
        services.AddScoped<IAiService, AiService>();
        services.AddScoped<IAiInputModelsService, AiInputModelsService>();
        services.AddScoped<IWebAiDescriptionsSenderService, WebAiDescriptionsSenderService>();
        // A singleton lives for the whole application and is shared across all requests. It must
        // not hold scoped services such as the AI services above, or it would keep one request's
        // instances alive for every later request.
        services.AddSingleton<AiDescriptionsHubConnectionSessions>();


        // The same interface is registered eight times. Resolving IEnumerable of it yields all
        // eight, in this order. Resolving a single instance yields only the last one,
        // GoogleConfigurationCreationHandler. Reordering these lines changes that single-instance
        // result.
        services.AddScoped<IAuthorizationConfigurationCreationHandler, ADConfigurationCreationHandler>();
        services.AddScoped<IAuthorizationConfigurationCreationHandler, CodeConfigurationCreationHandler>();
        services.AddScoped<IAuthorizationConfigurationCreationHandler, RedirectSSOConfigurationCreationHandler>();
        services.AddScoped<IAuthorizationConfigurationCreationHandler, SQLConfigurationCreationHandler>();
        services.AddScoped<IAuthorizationConfigurationCreationHandler, SSOConfigurationCreationHandler>();
        services.AddScoped<IAuthorizationConfigurationCreationHandler, WindowsConfigurationCreationHandler>();
        services.AddScoped<IAuthorizationConfigurationCreationHandler, AzureADConfigurationCreationHandler>();
        services.AddScoped<IAuthorizationConfigurationCreationHandler, GoogleConfigurationCreationHandler>();

        services.AddScoped<IGoogleSettingsQueryService, GoogleSettingsQueryService>();
        services.AddScoped<IAzureADSettingsQueryService, AzureADSettingsQueryService>();


        services.AddScoped<ILicensesRepository, LicensesRepository>();
        // The key is the concrete type HistoryChangesService, and the value is
        // PortalHistoryChangesService. Anything that injects HistoryChangesService gets the portal
        // subclass.
        services.AddScoped<HistoryChangesService, PortalHistoryChangesService>();
    }

    /// <summary>
    /// The sections bound with nameof use the class name as the section key, so renaming one of
    /// those classes silently changes which section it reads. If a section is missing, GetSection
    /// returns an empty section and the options keep their default values, with no error.
    /// </summary>
    public static void ConfigureAppSettings(
        this IServiceCollection services,
        IConfiguration configuration)
    {
        services.Configure<ClientSettings>(
            configuration.GetSection(nameof(ClientSettings)));
        services.Configure<DefaultConnection>(
            configuration.GetSection(nameof(DefaultConnection)));
        // The section key "KeywordExplorer" differs from the class name, so appsettings must use
        // this shorter key.
        services.Configure<KeywordExplorerConfiguration>(
            configuration.GetSection("KeywordExplorer"));
        services.Configure<HostEnvironment>(configuration.GetSection(nameof(HostEnvironment)));
        // Fully qualified because SieveOptions comes from the Sieve library. The library reads its
        // paging defaults from these options.
        services.Configure<Sieve.Models.SieveOptions>(configuration.GetSection("Sieve"));
        services.Configure<SMTPConfiguration>(configuration.GetSection("SMTP"));
        // Partially qualified name, resolved by searching the enclosing namespaces of this file.
        services.Configure<Repository.Settings.MigrationConfiguration>(configuration.GetSection("Migration"));
        services.Configure<DataWarehouseConfiguration>(configuration.GetSection("DataWarehouse"));
        services.Configure<LoginConfiguration>(configuration.GetSection("Login"));
        services.Configure<OAuth2Settings>(configuration.GetSection("OAuth2"));
        services.Configure<CustomFieldsConfiguration>(configuration.GetSection("CustomFields"));
    }
}
