/*
 * Caches DataSetSourceOutput results through the ParameterizedCache base, with a one-day expiry
 * and a key format that holds one {0} slot.
 */
using System;
using Brivitro.MemoryCache.Base;
using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Persistence.Features.Widgets.Models;

namespace Brivitro.Persistence.Features.Visualizations.Cache;

public class WidgetDataSetMemoryCache : ParameterizedCache<DataSetSourceOutput>, IWidgetDataSetMemoryCache
{
    public WidgetDataSetMemoryCache(ICacheStorage cacheStorage, ICacheVersionManager cacheVersionManager,
        ICacheSemaphoreManager cacheSemaphoreManager, ICacheCancellationTokenManager cacheCancellationTokenManager)
        : base(cacheStorage, cacheVersionManager, cacheSemaphoreManager, cacheCancellationTokenManager)
    {
    }

    protected override string CacheKey => "WidgetDataSetId_{0}WidgetDataSet";
    protected override TimeSpan Expiration => TimeSpan.FromDays(1);

    /// <summary>
    /// Joins dataset and user with a dash, for example 12 and 7 give "12-7", so the same dataset
    /// yields a different parameter for each user.
    /// </summary>
    public string GetCacheParameter(int datasetId, int userId)
    {
        return $"{datasetId}-{userId}";
    }
}
