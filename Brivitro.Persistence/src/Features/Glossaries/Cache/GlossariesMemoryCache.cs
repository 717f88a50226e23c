/*
 * Caches a list of database entities under the fixed key GLOSSARIES for one hour, passing its
 * storage, version and semaphore services to BasicCache.
 */
using Brivitro.MemoryCache.Base;
using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Glossaries.Cache;

internal class GlossariesMemoryCache : BasicCache<IEnumerable<Databases>>, IGlossariesMemoryCache
{
    public GlossariesMemoryCache(
        ICacheStorage cacheStorage,
        ICacheVersionManager cacheVersionManager,
        ICacheSemaphoreManager cacheSemaphoreManager) : base(cacheStorage, cacheVersionManager, cacheSemaphoreManager)
    {
    }

    protected override string CacheKey => "GLOSSARIES";

    protected override TimeSpan Expiration => TimeSpan.FromHours(1);
}
