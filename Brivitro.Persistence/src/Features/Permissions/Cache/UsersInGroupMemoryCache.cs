/*
 * Declares a five-minute parameterized cache of integer lists whose key names a group id, passing
 * its four cache managers straight to the base class.
 */
using Brivitro.MemoryCache.Base;
using Brivitro.MemoryCache.Base.Interfaces;
using TimeSpan = System.TimeSpan;

namespace Brivitro.Persistence.Features.Permissions.Cache;

internal class UsersInGroupMemoryCache
    : ParameterizedCache<IList<int>>, IUsersInGroupMemoryCache
{
    public UsersInGroupMemoryCache(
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
    /// GroupId_{0}_UsersInGroup.
    /// </summary>
    protected override string CacheKey => $"GroupId_{{0}}_UsersInGroup";
    protected override TimeSpan Expiration => TimeSpan.FromMinutes(5);
}
