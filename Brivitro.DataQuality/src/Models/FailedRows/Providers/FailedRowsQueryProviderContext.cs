namespace Brivitro.DataQuality.Models.FailedRows.Providers;

/// <summary>
/// The failed-rows settings of a rule instance, the JSON fields as they are stored on dq_rule_instances.
/// </summary>
public class FailedRowsQueryProviderContext
{
    public bool SaveFailedRows { get; init; }
    public int? FailedRowsLimit { get; init; }
    public string FailedRowsColumnsId { get; init; }
    public string FailedRowsColumnsAdditional { get; init; }
    public string FailedRowsColumnsSorting { get; init; }
}
