namespace Brivitro.MemoryCache.Base.Interfaces;

/// <summary>
/// A cache holding one value under a fixed key.
/// </summary>
public interface IBasicCache<T>
{
    Task<T> GetOrCreateAsync(Func<Task<T>> factory, CancellationToken cancellationToken = default);

    T GetOrCreate(Func<T> factory);

    bool TryGetValue(out T value);

    void Set(T value);

    void Remove();
}
