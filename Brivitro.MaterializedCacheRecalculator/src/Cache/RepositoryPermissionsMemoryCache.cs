using Brivitro.MemoryCache.Base;
using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;

namespace Brivitro.MaterializedCacheRecalculator.Cache;

/// <summary>
/// Caches the repository-wide permissions per user id; cleared whenever the permission cache tables are
/// recalculated, so a change of permissions is seen at once.
/// </summary>
public class RepositoryPermissionsMemoryCache : ParameterizedCache<IPermissionsFull>, IRepositoryPermissionsMemoryCache
{
    public RepositoryPermissionsMemoryCache(
        ICacheStorage cacheStorage,
        ICacheVersionManager cacheVersionManager,
        ICacheSemaphoreManager cacheSemaphoreManager,
        ICacheCancellationTokenManager cacheCancellationTokenManager)
        : base(cacheStorage, cacheVersionManager, cacheSemaphoreManager, cacheCancellationTokenManager)
    {
    }

    protected override string CacheKey => "UserId_{0}_RepositoryPermissions";
    protected override TimeSpan Expiration => TimeSpan.FromHours(1);
}
