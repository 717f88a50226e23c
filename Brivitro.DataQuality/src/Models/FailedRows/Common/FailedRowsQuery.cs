namespace Brivitro.DataQuality.Models.FailedRows.Common;

/// <summary>
/// The query selecting the saved columns of the rows that fail a rule instance (empty when none are saved).
/// </summary>
public class FailedRowsQuery
{
    public string Query { get; init; }
}
