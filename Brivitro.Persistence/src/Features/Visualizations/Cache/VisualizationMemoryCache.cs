/*
 * Caches VisualizationEntity objects through the ParameterizedCache base, which gets its storage,
 * versioning, locking and cancellation services from the constructor. CacheKey supplies a format
 * with a single {0} slot, and entries expire after one day.
 */
using System;
using Brivitro.MemoryCache.Base;
using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Persistence.Features.Widgets.Models;

namespace Brivitro.Persistence.Features.Visualizations.Cache;

public class VisualizationMemoryCache : ParameterizedCache<VisualizationEntity>, IVisualizationMemoryCache
{
    public VisualizationMemoryCache(ICacheStorage cacheStorage, ICacheVersionManager cacheVersionManager, ICacheSemaphoreManager cacheSemaphoreManager, ICacheCancellationTokenManager cacheCancellationTokenManager)
        : base(cacheStorage, cacheVersionManager, cacheSemaphoreManager, cacheCancellationTokenManager)
    {
    }

    protected override string CacheKey => "VisualizationId_{0}_Visualization";
    protected override TimeSpan Expiration => TimeSpan.FromDays(1);
}
