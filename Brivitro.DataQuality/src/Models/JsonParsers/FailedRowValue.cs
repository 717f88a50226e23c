namespace Brivitro.DataQuality.Models.JsonParsers;

/// <summary>
/// One saved value of a failed row (an element of dq_failed_rows.values).
/// </summary>
public class FailedRowValue
{
    public int ColumnId { get; init; }
    public string Value { get; init; }
}
