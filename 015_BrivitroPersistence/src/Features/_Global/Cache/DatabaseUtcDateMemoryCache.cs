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
    /// A year-long entry means the cached offset is rarely re-read.
    /// </summary>
    protected override TimeSpan Expiration => TimeSpan.FromDays(365);
}
