using Microsoft.Extensions.Primitives;

namespace Brivitro.MemoryCache.Base.Interfaces;

/// <summary>
/// The one process-wide store behind every cache of the API.
/// </summary>
public interface ICacheStorage
{
    bool TryGetValue<T>(string key, out T value);

    /// <summary>
    /// Stores the value for the given time; the entry also goes when the optional token fires.
    /// </summary>
    void Set<T>(string key, T value, TimeSpan expiration, IChangeToken expirationToken = null);

    void Remove(string key);

    /// <summary>
    /// Empties the whole store.
    /// </summary>
    void ClearAll();
}
