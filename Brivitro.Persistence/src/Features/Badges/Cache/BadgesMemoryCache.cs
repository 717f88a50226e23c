/*
 * Caches the list of badge definitions for one day under a fixed key. It passes the storage,
 * version and semaphore managers to BasicCache.
 */
using Brivitro.MemoryCache.Base;
using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System;
using System.Collections.Generic;

namespace Brivitro.Persistence.Features.Badges.Cache
{
    using Badges = Brivitro.Repository.EntityFrameworkModel.Models.Badges;
    public class BadgesMemoryCache : BasicCache<IList<Badges>>, IBadgesMemoryCache
    {
        public BadgesMemoryCache(ICacheStorage cacheStorage,
            ICacheVersionManager cacheVersionManager,
            ICacheSemaphoreManager cacheSemaphoreManager)
            : base(cacheStorage, cacheVersionManager, cacheSemaphoreManager)
        {
        }

        /// <summary>
        /// A fixed key gives one shared entry for the whole badge list.
        /// </summary>
        protected override string CacheKey => "BadgesDefinitions";
        protected override TimeSpan Expiration => TimeSpan.FromDays(1);
    }
}
