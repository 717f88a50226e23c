using System.Globalization;
using Brivitro.MemoryCache.Base.Interfaces;
using Microsoft.Extensions.Primitives;

namespace Brivitro.MemoryCache.Base;

/// <summary>
/// One value per parameter: CacheKey is a format ("GroupId_{0}_UsersInGroup") that the parameter fills in.
/// Clear removes the values of all parameters at once through the cache's change token.
/// </summary>
public abstract class ParameterizedCache<T> : CacheBase<T>, IParameterizedCache<T>
{
    private readonly ICacheCancellationTokenManager cacheCancellationTokenManager;

    protected ParameterizedCache(ICacheStorage cacheStorage, ICacheVersionManager cacheVersionManager,
        ICacheSemaphoreManager cacheSemaphoreManager, ICacheCancellationTokenManager cacheCancellationTokenManager)
        : base(cacheStorage, cacheVersionManager, cacheSemaphoreManager)
    {
        this.cacheCancellationTokenManager = cacheCancellationTokenManager;
    }

    protected string GetKey(object parameter) => string.Format(CultureInfo.InvariantCulture, CacheKey, parameter);

    protected override IChangeToken GetExpirationToken() => cacheCancellationTokenManager.GetToken(CacheKey);

    public Task<T> GetOrCreateAsync(object parameter, Func<Task<T>> factory, CancellationToken cancellationToken = default)
        => GetOrCreateByKeyAsync(GetKey(parameter), factory, cancellationToken);

    public T GetOrCreate(object parameter, Func<T> factory) => GetOrCreateByKey(GetKey(parameter), factory);

    public void Remove(object parameter) => RemoveByKey(GetKey(parameter));

    public void Clear() => cacheCancellationTokenManager.Cancel(CacheKey);
}
