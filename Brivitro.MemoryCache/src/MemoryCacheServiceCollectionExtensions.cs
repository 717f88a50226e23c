using Brivitro.MemoryCache.Base;
using Brivitro.MemoryCache.Base.Interfaces;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.MemoryCache;

public static class MemoryCacheServiceCollectionExtensions
{
    /// <summary>
    /// The storage and its managers are singletons: the scoped caches of each request share them.
    /// </summary>
    public static IServiceCollection AddCacheStorage(this IServiceCollection services)
    {
        services.AddSingleton<ICacheStorage, CacheStorage>();
        services.AddSingleton<ICacheVersionManager, CacheVersionManager>();
        services.AddSingleton<ICacheSemaphoreManager, CacheSemaphoreManager>();
        services.AddSingleton<ICacheCancellationTokenManager, CacheCancellationTokenManager>();
        return services;
    }
}
