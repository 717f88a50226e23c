/*
 * Caches a refreshable collection of assets-in-status count responses per parameter for one hour.
 * Storage, versioning, locking and cancellation are supplied by the injected managers and handled
 * by the parameterized base class.
 */
using System;
using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Workflows.Cache.Interfaces;
using Brivitro.Persistence.Features.Workflows.Models;

namespace Brivitro.Persistence.Features.Workflows.Cache
{
    public class WorkflowAssetsInStatusCountCache : MemoryCache.Base.ParameterizedCache<RefreshableCollectionResponse<GetAssetsInStatusCountResponse>>, IWorkflowAssetsInStatusCountCache
    {
        public WorkflowAssetsInStatusCountCache(ICacheStorage cacheStorage, ICacheVersionManager cacheVersionManager, ICacheSemaphoreManager cacheSemaphoreManager, ICacheCancellationTokenManager cacheCancellationTokenManager)
        : base( cacheStorage, cacheVersionManager, cacheSemaphoreManager, cacheCancellationTokenManager)
        {}

        /// <summary>
        /// The key template holds one {0} slot; filling it is left to the base class.
        /// </summary>
        protected override string CacheKey { get => "StewardHubRootNodes-UserId_{0}_AssetsInStatusCount"; }
        protected override TimeSpan Expiration { get => TimeSpan.FromHours(1); }

        /// <summary>
        /// Joins the two inputs with a hyphen, e.g. root nodes "4,9" and user 12 give "4,9-12".
        /// </summary>
        public string GetCacheParameter(string stewardHubRootNodes, int userId)
        {
            return $"{stewardHubRootNodes}-{userId}";
        }
    }
}
