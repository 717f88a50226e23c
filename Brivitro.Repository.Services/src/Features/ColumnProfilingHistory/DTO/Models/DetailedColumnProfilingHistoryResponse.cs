/*
 * Extends the simple profiling history entry with the row count, average, standard deviation,
 * variance, distribution and boundary values.
 */
using Brivitro.Repository.Services.Features.Profiling.DTO;

namespace Brivitro.Repository.Services.Features.ColumnProfilingHistory.DTO.Models;

public sealed class DetailedColumnProfilingHistoryResponse : SimpleColumnProfilingHistoryResponse
{
    public long? RowCount { get; init; }
    public double? Average { get; init; }
    public double? StandardDeviation { get; init; }
    public double? Variance { get; init; }
    public DistributionDTO Distribution { get; init; }
    public BoundaryValuesDTO BoundaryValues { get; init; }
}
