/*
 * One row of per-table storage statistics: name, group, row count, total space in megabytes and a
 * percentage.
 */
namespace Brivitro.Repository.Services.Features.Keyword.DTOS.Statistics;

public class KeywordStatisticsDTO
{
    public string TableName { get; init; }
    public string TableGroup { get; init; }
    public long Rows { get; init; }
    public decimal TotalSpaceMb { get; init; }
    public decimal Percentage { get; init; }
}
