/*
 * Gives the per-key operations of CacheBase a single fixed key, so each derived cache holds one
 * value. Every method passes CacheKey through, so get-or-create keeps the same version check and
 * per-key semaphore as CacheBase.
 */
using Brivitro.MemoryCache.Base.Interfaces;

namespace Brivitro.MemoryCache.Base;

/// <summary>
/// One value under the fixed CacheKey, kept for Expiration.
/// </summary>
public abstract class BasicCache<T> : CacheBase<T>, IBasicCache<T>
{
    protected BasicCache(ICacheStorage cacheStorage, ICacheVersionManager cacheVersionManager,
        ICacheSemaphoreManager cacheSemaphoreManager)
        : base(cacheStorage, cacheVersionManager, cacheSemaphoreManager)
    {
    }

    public Task<T> GetOrCreateAsync(Func<Task<T>> factory, CancellationToken cancellationToken = default)
        => GetOrCreateByKeyAsync(CacheKey, factory, cancellationToken);

    public T GetOrCreate(Func<T> factory) => GetOrCreateByKey(CacheKey, factory);

    public bool TryGetValue(out T value) => TryGetByKey(CacheKey, out value);

    public void Set(T value) => SetByKey(CacheKey, value);

    public void Remove() => RemoveByKey(CacheKey);
}
