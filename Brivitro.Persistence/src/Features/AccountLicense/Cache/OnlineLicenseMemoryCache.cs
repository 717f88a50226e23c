/*
 * Caches a single string under a fixed key for thirty minutes. Storage, versioning and locking are
 * left to BasicCache.
 */
using System;
using Brivitro.MemoryCache.Base;
using Brivitro.MemoryCache.Base.Interfaces;

namespace Brivitro.Persistence.Features.AccountLicense.Cache
{
    public interface IOnlineLicenseMemoryCache : IBasicCache<string>
    {
    }

    class OnlineLicenseMemoryCache : BasicCache<string>, IOnlineLicenseMemoryCache
    {
        public OnlineLicenseMemoryCache(
            ICacheStorage cacheStorage,
            ICacheVersionManager cacheVersionManager,
            ICacheSemaphoreManager cacheSemaphoreManager) : base(cacheStorage, cacheVersionManager, cacheSemaphoreManager)
        {
        }

        /// <summary>
        /// The shortest lifetime of the three license caches shown.
        /// </summary>
        protected override string CacheKey => "ONLINE_LICENSE";
        protected override TimeSpan Expiration => TimeSpan.FromMinutes(30);
    }
}
