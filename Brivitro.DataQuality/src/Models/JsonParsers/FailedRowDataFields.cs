namespace Brivitro.DataQuality.Models.JsonParsers;

/// <summary>
/// The columns whose values are saved with each failed row.
/// </summary>
public class FailedRowDataFields
{
    public IReadOnlyList<int> ColumnFields { get; init; } = Array.Empty<int>();
}
