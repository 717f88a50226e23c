/*
 * Builds a service provider that wires the repository services to a given SQL Server test
 * database. The configuration is an in-memory collection holding the connection string encrypted
 * with SimpleAES; it is passed to the health checks and bound to DefaultConnection. A single
 * TestUser instance serves both current-user interfaces. The provider comes back already built,
 * and the caller owns it and disposes it, as the tests do with await using.
 */
using Brivitro.HealthChecks;
using Brivitro.MaterializedCacheRecalculator;
using Brivitro.MemoryCache;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Features.Lookups;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Lookups.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.Lookups.Services;
using Brivitro.Repository.Services.SqlServer.Features.Lookups.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Services.WriteServices;
using Brivitro.Repository.Services.Features.Dependencies.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.Dependencies.Services;
using Brivitro.Repository.Services.SqlServer.Features.DataLineage.ObjectLevel.Services;
using Brivitro.Repository.Services.Features.Permissions.Groups.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Groups.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.UserGroups.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.UserGroups.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Validation;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Groups.Services;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Groups.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.UserGroups.Services;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.UserGroups.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Services.Validation;
using Brivitro.Settings.Cryptography;
using Brivitro.UserContext.Features.ChangesHistory.Services;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Sieve.Models;
using Sieve.Services;

namespace Brivitro.Repository.Services.SqlServer.Tests;

/// <summary>
/// The services under test registered as the API registers them (AddBase, AddObject, AddDataLineage, AddUsersManagement, the settings' DefaultConnection,
/// AddPersistence, AddBrivitroHealthChecks), with an in-memory configuration whose stored connection string is encrypted
/// as in appsettings.json.
/// </summary>
internal static class RepositoryServices
{
    /// <summary>
    /// userId defaults to 1, and the login is derived from it: userId 5 gives the login "tester5".
    /// </summary>
    public static ServiceProvider For(string connectionString, int userId = 1)
    {
        // The colon in the key places ConnectionString under a section named DefaultConnection,
        // which is the section bound further down.
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
        {
            ["DefaultConnection:ConnectionString"] = SimpleAES.GetEncrypted(connectionString),
        }).Build();

        var services = new ServiceCollection();
        services.AddLogging();
        services.AddHttpContextAccessor();
        services.AddCacheStorage();
        services.AddMaterializedCacheRecalculator();
        services.AddPersistence();
        // The health checks receive the same in-memory configuration, so they see the same
        // encrypted connection string.
        services.AddBrivitroHealthChecks(configuration);
        services.Configure<DefaultConnection>(configuration.GetSection(nameof(DefaultConnection)));

        // One instance is registered under both interfaces, so IBaseCurrentUserService and
        // ICurrentUserService resolve to the same login and id.
        var user = new TestUser("tester" + userId, userId);
        services.AddSingleton<IBaseCurrentUserService>(user);
        services.AddSingleton<ICurrentUserService>(user);
        services.AddScoped<HistoryChangesService, PortalHistoryChangesService>();
        services.AddScoped<IChangesHistoryServiceFactory, ChangesHistoryServiceFactory>();
        services.AddScoped<ConfigurationService>();
        // CustomRepositoryContext is registered both as itself and as RepositoryDbContext. Each
        // registration builds its own instance, so within one scope, resolving the two types gives
        // two separate contexts.
        services.AddScoped<CustomRepositoryContext>();
        services.AddScoped<RepositoryDbContext, CustomRepositoryContext>();
        // The plain processor keeps the default Sieve options and adds no property mappings.
        services.AddScoped<ISieveProcessor, PlainSieveProcessor>();

        // The services under test, each scoped, so each scope gets its own instances on top of the
        // contexts above.
        services.AddScoped<IDescriptionWriteService, DescriptionWriteService>();
        services.AddScoped<ILookupValueService, LookupValueService>();
        services.AddScoped<ILookupQueryService, LookupQueryService>();
        services.AddScoped<IDependenciesService, DependenciesService>();
        services.AddScoped<DataLineageLazyDataService>();
        services.AddScoped<IAdminUsersQueryService, AdminUsersQueryService>();
        services.AddScoped<IGroupsQueryService, GroupsQueryService>();
        services.AddScoped<IGroupsValidationService, GroupValidationService>();
        services.AddScoped<IUserGroupsQueryService, UserGroupsQueryService>();
        services.AddScoped<IUserGroupWriteValidationService, UserGroupWriteValidationService>();
        services.AddScoped<IUserValidationService, UserValidationService>();
        services.AddScoped<IUsersGroupWriteService, UserGroupWriteService>();
        return services.BuildServiceProvider();
    }

    /// <summary>The signed-in portal user (the API's CurrentUserService, which is no API client).</summary>
    private sealed class TestUser(string login, int id) : BaseCurrentUserService(login, id), ICurrentUserService
    {
        /// <summary>
        /// The test user is never an API client: it has no API client role, and its role list is
        /// empty.
        /// </summary>
        public bool IsApiClientInRole(RoleActionType.RoleAction role) => false;
        public IEnumerable<RoleActionType.RoleAction> GetApiClientRoles() => [];
    }

    /// <summary>
    /// Sieve's base behaviour with no MapProperties override.
    /// </summary>
    private sealed class PlainSieveProcessor(IOptions<SieveOptions> options) : SieveProcessor(options);
}
