namespace Brivitro.MemoryCache.Base.Interfaces;

/// <summary>
/// One semaphore per cache key, so a value is computed by one caller at a time.
/// </summary>
public interface ICacheSemaphoreManager
{
    SemaphoreSlim GetSemaphore(string key);
}
