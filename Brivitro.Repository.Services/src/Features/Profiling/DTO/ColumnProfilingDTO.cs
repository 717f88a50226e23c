/*
 * Groups a column's profiling results: distribution, top values, boundary values, table statistics
 * and a unique-values count. It also holds the disabled classificator lists, which the constructor
 * starts empty so a caller can enumerate them without first setting them.
 */
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO;

namespace Brivitro.Repository.Services.Features.Profiling.DTO;

public class ColumnProfilingDTO
{
    public ColumnProfilingDTO()
    {
        DisabledDistributionClassificators = Enumerable.Empty<string>();
        DisabledValuesClassificators = Enumerable.Empty<string>();
    }

    public IEnumerable<string> DisabledDistributionClassificators { get; set; }

    public long? UniqueValuesCount { get; set; }

    public DistributionDTO Distribution { get; set; }
    public IEnumerable<string> DisabledValuesClassificators { get; set; }
    public IEnumerable<TopValueListItemDTO> TopValues { get; set; }
    public BoundaryValuesDTO BoundaryValues { get; set; }
    public TableStatsContainerDTO TableStatsContainer { get; set; }
}
