namespace Brivitro.DataQuality.Models.JsonParsers;

/// <summary>
/// The order of the saved failed rows: columns with their direction.
/// </summary>
public class FailedRowSortFields
{
    public IReadOnlyList<FailedRowSortField> Columns { get; init; } = Array.Empty<FailedRowSortField>();
}

public class FailedRowSortField
{
    public int ColumnId { get; init; }
    public bool Descending { get; init; }
}
