using Brivitro.MemoryCache.Base;
using Brivitro.MemoryCache.Base.Interfaces;
using System;

namespace Brivitro.Persistence.Features._Global.Cache;

public class DatabaseUtcDateMemoryCache : BasicCache<TimeSpan>, IDatabaseUtcDateMemoryCache
{
    public DatabaseUtcDateMemoryCache(ICacheStorage cacheStorage, ICacheVersionManager cacheVersionManager,
        ICacheSemaphoreManager cacheSemaphoreManager) : base(cacheStorage, cacheVersionManager, cacheSemaphoreManager)
    {
    }

    /// <summary>
    /// A single fixed key holds one offset for the whole cache storage.
    /// </summary>
    protected override string CacheKey => "DatabaseDateTimeOffSet";
    /// <summary>
    /// A short-lived entry means the cached offset is re-read soon after a seasonal clock change.
    /// </summary>
    protected override TimeSpan Expiration => TimeSpan.FromHours(1);
}
