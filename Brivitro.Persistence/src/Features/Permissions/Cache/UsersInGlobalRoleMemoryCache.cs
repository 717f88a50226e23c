/*
 * Declares a one-day parameterized cache of integer lists whose key names a role id, passing its
 * four cache managers straight to the base class.
 */
using Brivitro.MemoryCache.Base;
using Brivitro.MemoryCache.Base.Interfaces;
using TimeSpan = System.TimeSpan;

namespace Brivitro.Persistence.Features.Permissions.Cache;

internal class UsersInGlobalRoleMemoryCache
    : ParameterizedCache<IList<int>>, IUsersInGlobalRoleMemoryCache
{
    public UsersInGlobalRoleMemoryCache(
        ICacheStorage cacheStorage,
        ICacheVersionManager cacheVersionManager,
        ICacheSemaphoreManager cacheSemaphoreManager,
        ICacheCancellationTokenManager cacheCancellationTokenManager)
        : base(
            cacheStorage,
            cacheVersionManager,
            cacheSemaphoreManager,
            cacheCancellationTokenManager)
    {
    }

    /// <summary>
    /// Doubled braces escape the interpolation, so the key keeps a literal {0} placeholder:
    /// RoleId_{0}_UsersInGlobalRole.
    /// </summary>
    protected override string CacheKey => $"RoleId_{{0}}_UsersInGlobalRole";
    protected override TimeSpan Expiration => TimeSpan.FromDays(1);
}
