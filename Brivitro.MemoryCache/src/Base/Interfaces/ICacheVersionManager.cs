namespace Brivitro.MemoryCache.Base.Interfaces;

/// <summary>
/// Remembers the data version (e.g. the newest modification date) each cached value was computed from.
/// </summary>
public interface ICacheVersionManager
{
    /// <summary>
    /// True when the value stored under the key was computed from this version.
    /// </summary>
    bool IsCurrent(string key, object version);

    void SetVersion(string key, object version);

    void RemoveVersion(string key);
}
