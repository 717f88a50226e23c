/*
 * A dependency-injection container is built with the application and persistence layers on a given
 * test database, acting as one fixed user. Each call returns a new ServiceProvider that the caller
 * owns and disposes. Scoped services, such as the repository context and the licence services,
 * must be resolved from a scope created on it.
 */
using Brivitro.AccountLicense.Interfaces;
using Brivitro.AccountLicense.Services;
using Brivitro.LicenseFile;
using Brivitro.MaterializedCacheRecalculator;
using Brivitro.MemoryCache;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.AccountLicense;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Settings.Cryptography;
using Brivitro.UserContext.Features.ChangesHistory.Services;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Sieve.Models;
using Sieve.Services;

namespace Brivitro.Application.Tests;

/// <summary>
/// The application layer registered as the API registers it: AddApplication() and AddPersistence(), with the
/// repository context, the current user, AutoMapper's profiles, the Sieve processor and the licence services of
/// the API's base registrations, on a test database.
/// </summary>
internal static class ApplicationServices
{
    /// <summary>
    /// userId serves as both the user's id and the suffix of the name: 7 gives the user "tester7".
    /// </summary>
    public static ServiceProvider For(RepositoryDatabaseFixture database, int userId)
    {
        var services = new ServiceCollection();
        services.AddLogging();
        services.AddHttpContextAccessor();
        services.AddCacheStorage();
        services.AddMaterializedCacheRecalculator();
        services.AddPersistence();
        services.AddApplication();
        // AutoMapper scans two assemblies for profiles: the one holding DependencyInjection and
        // the one holding IUnitOfWork.
        services.AddAutoMapper(_ => { }, typeof(DependencyInjection).Assembly, typeof(IUnitOfWork).Assembly);

        // The stored connection string is encrypted, as in appsettings.json.
        services.Configure<DefaultConnection>(c => c.ConnectionString = SimpleAES.GetEncrypted(database.ConnectionString));
        // As a singleton, the same current user is seen by every scope.
        services.AddSingleton<IBaseCurrentUserService>(new BaseCurrentUserService("tester" + userId, userId));
        services.AddScoped<HistoryChangesService, PortalHistoryChangesService>();
        services.AddScoped<IChangesHistoryServiceFactory, ChangesHistoryServiceFactory>();
        services.AddScoped<ConfigurationService>();
        services.AddScoped<CustomRepositoryContext>();
        // The context is registered under its own type and as RepositoryDbContext, so code asking
        // for either type gets a CustomRepositoryContext.
        services.AddScoped<RepositoryDbContext, CustomRepositoryContext>();
        // The Sieve processor is built only from its options, with no custom filters or sorts.
        services.AddScoped<ISieveProcessor, PlainSieveProcessor>();

        services.AddScoped<ILicensesRepository, LicensesRepository>();
        services.AddScoped<ILicenseFileReader, LicenseFileReader>();
        services.AddScoped<IOfflineLicensesService, OfflineLicensesService>();
        services.AddScoped<IOnlineLicensesService, OnlineLicensesService>();
        services.AddScoped<IAccountLicensesService, AccountLicensesService>();
        services.AddScoped<ILicenseModulesService, LicenseModulesService>();
        services.AddScoped<IWorkflowLicenseSetterService, WorkflowLicenseSetterService>();
        // The semaphore is a singleton so every scope of the provider shares the same one.
        services.AddSingleton<IWorkflowLicenseSetterSemaphore, WorkflowLicenseSetterSemaphore>();
        return services.BuildServiceProvider();
    }

    private sealed class PlainSieveProcessor(IOptions<SieveOptions> options) : SieveProcessor(options);
}
