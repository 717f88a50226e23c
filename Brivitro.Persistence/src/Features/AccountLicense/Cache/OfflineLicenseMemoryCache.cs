/*
 * Caches a single string under a fixed key for one day. Storage, versioning and locking are left
 * to BasicCache.
 */
using System;
using Brivitro.MemoryCache.Base;
using Brivitro.MemoryCache.Base.Interfaces;

namespace Brivitro.Persistence.Features.AccountLicense.Cache
{
    public interface IOfflineLicenseMemoryCache : IBasicCache<string>
    {
    }

    class OfflineLicenseMemoryCache : BasicCache<string>, IOfflineLicenseMemoryCache
    {
        public OfflineLicenseMemoryCache(
            ICacheStorage cacheStorage,
            ICacheVersionManager cacheVersionManager,
            ICacheSemaphoreManager cacheSemaphoreManager) : base(cacheStorage, cacheVersionManager, cacheSemaphoreManager)
        {
        }

        /// <summary>
        /// LicensesRepository stores the value read from the OFFLINE_LICENSE row under this key.
        /// </summary>
        protected override string CacheKey => "OFFLINE_LICENSE_NAME";
        protected override TimeSpan Expiration => TimeSpan.FromDays(1);
    }
}
