/*
 * Date profiling value with a nullable minimum, maximum and unique-values count.
 */
using Brivitro.Repository.Services.Features.Profiling.Interfaces;

namespace Brivitro.Repository.Services.Features.Profiling.DTO;

public class DateTimeValueDTO : IValueDTO
{
    public DateTime? Min { get; set; }
    public DateTime? Max { get; set; }
    /// <summary>
    /// The tick difference Max − Min, or null when either end is missing. For example, one day
    /// apart gives 864,000,000,000 ticks.
    /// </summary>
    public long? Span => (Max-Min)?.Ticks;
    public long? UniqueValues { get; set; }

    public DateTimeValueDTO(DateTime? min, DateTime? max, long? uniqueValues)
    {
        Min = min;
        Max = max;
        UniqueValues = uniqueValues;
    }
}
