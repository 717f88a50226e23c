using Brivitro.MaterializedCacheRecalculator;
using Brivitro.MemoryCache;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Repository;

/// <summary>
/// The repository-wide services under the API's features: the shared in-memory cache storage (singletons that the
/// scoped caches of each request use) and the recalculation of the repository's materialized caches (permission
/// cache, data-flow cache).
/// </summary>
public static class RepositoryServiceCollectionExtensions
{
    public static IServiceCollection AddBrivitroRepository(this IServiceCollection services)
    {
        services.AddCacheStorage();
        services.AddMaterializedCacheRecalculator();
        return services;
    }
}
