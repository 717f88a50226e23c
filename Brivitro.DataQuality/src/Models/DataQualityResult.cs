namespace Brivitro.DataQuality.Models;

/// <summary>
/// The outcome of a data-quality processing step: the data, or the reason it could not be made.
/// </summary>
public class DataQualityResult<T>
{
    public bool IsSuccess { get; private init; }

    public T Data { get; private init; }

    public string Error { get; private init; }

    public static DataQualityResult<T> Success(T data) => new() { IsSuccess = true, Data = data };

    public static DataQualityResult<T> Failure(string error) => new() { IsSuccess = false, Error = error };
}
