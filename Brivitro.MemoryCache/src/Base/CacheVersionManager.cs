/*
 * Remembers the version each key's value was computed from. A key with no stored version is never
 * current, and versions compare with object.Equals, so boxed values that are equal match.
 */
using System.Collections.Concurrent;
using Brivitro.MemoryCache.Base.Interfaces;

namespace Brivitro.MemoryCache.Base;

public sealed class CacheVersionManager : ICacheVersionManager
{
    private readonly ConcurrentDictionary<string, object> versions = new();

    public bool IsCurrent(string key, object version)
        => versions.TryGetValue(key, out var stored) && Equals(stored, version);

    public void SetVersion(string key, object version) => versions[key] = version;

    public void RemoveVersion(string key) => versions.TryRemove(key, out _);
}
