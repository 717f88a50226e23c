/*
 * Holds one column profiling result: a date marked with DateTimeUtc and nullable counts of
 * distinct, non-distinct, empty and null rows.
 */
using Brivitro.CommonModels.Attributes;

namespace Brivitro.Persistence.Features.Profiling.ColumnProfilingHistory;

public class SimpleColumnProfilingHistoryResponse
{
    [DateTimeUtc]
    public DateTime ProfilingDate { get; init; }
    public long? DistinctRowCount { get; init; }
    public long? NonDistinctRowCount { get; init; }
    public long? EmptyRowCount { get; init; }
    public long? NullRowCount { get; init; }
}
