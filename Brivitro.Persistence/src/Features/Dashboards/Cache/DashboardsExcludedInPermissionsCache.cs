/*
 * Caches a single boolean under the key HOME_PAGE, with entries expiring after one day. The
 * injected storage, version and semaphore managers are handed on to BasicCache.
 */
using Brivitro.MemoryCache.Base;
using Brivitro.MemoryCache.Base.Interfaces;

namespace Brivitro.Persistence.Features.Dashboards.Cache;

public class DashboardsExcludedInPermissionsCache : BasicCache<bool>, IDashboardsExcludedInPermissionsCache
{
    public DashboardsExcludedInPermissionsCache(ICacheStorage cacheStorage, ICacheVersionManager cacheVersionManager, ICacheSemaphoreManager cacheSemaphoreManager) 
        : base(cacheStorage, cacheVersionManager, cacheSemaphoreManager) { }
    
    protected override string CacheKey => "HOME_PAGE";
    
    protected override TimeSpan Expiration => TimeSpan.FromDays(1);
}
