namespace Brivitro.MemoryCache.Base.Interfaces;

/// <summary>
/// A cache holding one value per parameter (e.g. per id), under the key its format gives.
/// </summary>
public interface IParameterizedCache<T>
{
    Task<T> GetOrCreateAsync(object parameter, Func<Task<T>> factory, CancellationToken cancellationToken = default);

    T GetOrCreate(object parameter, Func<T> factory);

    void Remove(object parameter);

    /// <summary>
    /// Removes the values of every parameter.
    /// </summary>
    void Clear();
}
