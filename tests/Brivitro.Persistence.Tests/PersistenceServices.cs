using Brivitro.MemoryCache;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Similars;
using Brivitro.Settings.Cryptography;
using Brivitro.UserContext.Features.ChangesHistory.Services;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Sieve.Models;
using Sieve.Services;

namespace Brivitro.Persistence.Tests;

/// <summary>
/// The persistence layer registered as the API registers it (AddPersistence plus the repository context,
/// the current user and the Sieve processor of the API's base registrations), on a test database.
/// </summary>
internal static class PersistenceServices
{
    public static ServiceCollection For(RepositoryDatabaseFixture database, int userId = 1)
    {
        var services = new ServiceCollection();
        services.AddLogging();
        services.AddCacheStorage();
        services.AddPersistence();

        // The stored connection string is encrypted, as in appsettings.json.
        services.Configure<DefaultConnection>(c => c.ConnectionString = SimpleAES.GetEncrypted(database.ConnectionString));
        services.AddSingleton<IBaseCurrentUserService>(new BaseCurrentUserService("tester", userId));
        services.AddScoped<HistoryChangesService, PortalHistoryChangesService>();
        services.AddScoped<IChangesHistoryServiceFactory, ChangesHistoryServiceFactory>();
        services.AddScoped<ConfigurationService>();
        services.AddScoped<CustomRepositoryContext>();
        services.AddScoped<RepositoryDbContext, CustomRepositoryContext>();

        services.Configure<SieveOptions>(o => o.ThrowExceptions = true);
        services.AddScoped<ISieveProcessor, KeywordsSieveProcessor>();
        return services;
    }

    /// <summary>The API's Sieve mapping for keyword lists (filter on "keyword").</summary>
    private sealed class KeywordsSieveProcessor(IOptions<SieveOptions> options) : SieveProcessor(options)
    {
        protected override SievePropertyMapper MapProperties(SievePropertyMapper mapper)
        {
            mapper.Property<KeywordSimple>(keyword => keyword.Keyword).CanFilter().HasName("keyword");
            return mapper;
        }
    }
}
