using Brivitro.MemoryCache.Base.Interfaces;
using Microsoft.Extensions.Primitives;

namespace Brivitro.MemoryCache.Base;

/// <summary>
/// Reading, computing and storing under a key, shared by BasicCache and ParameterizedCache. A derived cache may
/// give the current data version (GetCurrentVersionAsync); a value computed from another version is computed anew.
/// </summary>
public abstract class CacheBase<T>
{
    private readonly ICacheStorage cacheStorage;
    private readonly ICacheVersionManager cacheVersionManager;
    private readonly ICacheSemaphoreManager cacheSemaphoreManager;

    protected CacheBase(ICacheStorage cacheStorage, ICacheVersionManager cacheVersionManager,
        ICacheSemaphoreManager cacheSemaphoreManager)
    {
        this.cacheStorage = cacheStorage;
        this.cacheVersionManager = cacheVersionManager;
        this.cacheSemaphoreManager = cacheSemaphoreManager;
    }

    protected abstract string CacheKey { get; }

    protected abstract TimeSpan Expiration { get; }

    /// <summary>
    /// The version of the data behind the cache; null (the default) means the value holds until it expires or is removed.
    /// </summary>
    protected virtual Task<object> GetCurrentVersionAsync() => Task.FromResult<object>(null);

    protected virtual IChangeToken GetExpirationToken() => null;

    protected async Task<T> GetOrCreateByKeyAsync(string key, Func<Task<T>> factory, CancellationToken cancellationToken)
    {
        var version = await GetCurrentVersionAsync();
        if (TryGetCurrent(key, version, out var value))
            return value;

        var semaphore = cacheSemaphoreManager.GetSemaphore(key);
        await semaphore.WaitAsync(cancellationToken);
        try
        {
            // Another caller may have stored it while this one waited.
            if (TryGetCurrent(key, version, out value))
                return value;
            value = await factory();
            Store(key, value, version);
            return value;
        }
        finally
        {
            semaphore.Release();
        }
    }

    protected T GetOrCreateByKey(string key, Func<T> factory)
    {
        var version = GetCurrentVersionAsync().GetAwaiter().GetResult();
        if (TryGetCurrent(key, version, out var value))
            return value;

        var semaphore = cacheSemaphoreManager.GetSemaphore(key);
        semaphore.Wait();
        try
        {
            if (TryGetCurrent(key, version, out value))
                return value;
            value = factory();
            Store(key, value, version);
            return value;
        }
        finally
        {
            semaphore.Release();
        }
    }

    protected bool TryGetByKey(string key, out T value) => cacheStorage.TryGetValue(key, out value);

    protected void SetByKey(string key, T value) => Store(key, value, null);

    protected void RemoveByKey(string key)
    {
        cacheStorage.Remove(key);
        cacheVersionManager.RemoveVersion(key);
    }

    private bool TryGetCurrent(string key, object version, out T value)
    {
        if (cacheStorage.TryGetValue(key, out value) && (version == null || cacheVersionManager.IsCurrent(key, version)))
            return true;
        value = default;
        return false;
    }

    private void Store(string key, T value, object version)
    {
        cacheStorage.Set(key, value, Expiration, GetExpirationToken());
        if (version == null)
            cacheVersionManager.RemoveVersion(key);
        else
            cacheVersionManager.SetVersion(key, version);
    }
}
