namespace Brivitro.DataQuality.Models.FailedRows.Providers;

/// <summary>
/// What a failed-rows query needs of a column: its name, path and data type.
/// </summary>
public class ColumnQueryData
{
    public int ColumnId { get; init; }
    public string Name { get; init; }
    public string Path { get; init; }
    public string ColumnDatatype { get; init; }
}
