/*
 * One profiling run of a column, with its date and row counts by kind.
 */
using System;

namespace Brivitro.Repository.Services.Features.ColumnProfilingHistory.DTO.Models;

public class SimpleColumnProfilingHistoryResponse
{
    public int Id { get; init; }
    public DateTime ProfilingDate { get; init; }
    /// <summary>
    /// Only this property stays settable after construction; the others are init-only.
    /// </summary>
    public long? UniqueValues { get; set; }
    public long? DistinctRowCount { get; init; }
    public long? NonDistinctRowCount { get; init; }
    public long? EmptyRowCount { get; init; }
    public long? NullRowCount { get; init; }
}
