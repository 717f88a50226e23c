/*
 * Caches one boolean under a fixed key for one hour, using the basic cache base with storage,
 * version and semaphore managers and no cancellation-token manager.
 */
using System;
using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Persistence.Features.Workflows.Cache.Interfaces;

namespace Brivitro.Persistence.Features.Workflows.Cache
{
    public class WorkflowInstalledMemoryCache : MemoryCache.Base.BasicCache<bool>, IWorkflowInstalledMemoryCache
    {
        public WorkflowInstalledMemoryCache(ICacheStorage cacheStorage, ICacheVersionManager cacheVersionManager, ICacheSemaphoreManager cacheSemaphoreManager)
        : base(cacheStorage, cacheVersionManager, cacheSemaphoreManager)
        { }

        /// <summary>
        /// Fixed key, so one value is shared by every caller of this cache.
        /// </summary>
        protected override string CacheKey { get => "WORKFLOW_SET"; }
        protected override TimeSpan Expiration { get => TimeSpan.FromHours(1); }
    }
}
