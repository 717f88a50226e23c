/*
 * Wraps a MemoryCache of its own. Entries expire a fixed time after they are set, or when an
 * attached change token fires. Reads are typed, so a stored value of another type reads as a miss.
 */
using Brivitro.MemoryCache.Base.Interfaces;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Primitives;

namespace Brivitro.MemoryCache.Base;

public sealed class CacheStorage : ICacheStorage, IDisposable
{
    private readonly Microsoft.Extensions.Caching.Memory.MemoryCache memoryCache = new(new MemoryCacheOptions());

    public bool TryGetValue<T>(string key, out T value)
    {
        // A stored null is a value too (for a reference or nullable T).
        if (memoryCache.TryGetValue(key, out var stored) && (stored is T || stored == null && default(T) == null))
        {
            value = (T)stored;
            return true;
        }
        value = default;
        return false;
    }

    public void Set<T>(string key, T value, TimeSpan expiration, IChangeToken expirationToken = null)
    {
        // Expiration counts from this Set, so rewriting a key restarts its time.
        var options = new MemoryCacheEntryOptions { AbsoluteExpirationRelativeToNow = expiration };
        if (expirationToken != null)
            options.ExpirationTokens.Add(expirationToken);
        memoryCache.Set(key, value, options);
    }

    public void Remove(string key) => memoryCache.Remove(key);

    public void ClearAll() => memoryCache.Clear();

    public void Dispose() => memoryCache.Dispose();
}
