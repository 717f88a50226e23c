namespace Brivitro.CommonModels.Models.Features.Tables;

/// <summary>
/// Row count (with its place on a logarithmic 0-100 scale) and usage statistics of a table.
/// </summary>
public class TableStatsDTO
{
    public double? Percentage { get; set; }
    public long? RowCount { get; set; }
    public DateTime? LastUserQuery { get; set; }
    public long? NumberOfQueries { get; set; }
    public DateTime? LastUserUpdate { get; set; }
    public long? NumberOfUpdates { get; set; }
    public DateTime? LastLoadTime { get; set; }
    public DateTime? StatisticsDateTime { get; set; }
}
