/*
 * Caches a single string under a fixed key for 365 days. It passes the storage, version and
 * semaphore managers to BasicCache, which does the work.
 */
using System;
using Brivitro.MemoryCache.Base;
using Brivitro.MemoryCache.Base.Interfaces;

namespace Brivitro.Persistence.Features.AccountLicense.Cache
{
    public interface ILicenseCredentialsMemoryCache : IBasicCache<string>
    {
    }

    class LicenseCredentialsMemoryCache : BasicCache<string>, ILicenseCredentialsMemoryCache
    {
        public LicenseCredentialsMemoryCache(
            ICacheStorage cacheStorage,
            ICacheVersionManager cacheVersionManager,
            ICacheSemaphoreManager cacheSemaphoreManager) : base(cacheStorage, cacheVersionManager, cacheSemaphoreManager)
        {
        }

        /// <summary>
        /// These two overrides are the only differences from the other license caches.
        /// </summary>
        protected override string CacheKey => "LICENSE_CREDENTIALS";
        protected override TimeSpan Expiration => TimeSpan.FromDays(365);
    }
}
