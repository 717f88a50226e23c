/*
 * Time profiling value whose bounds are stored as whole numbers. Span uses the same unit.
 */
using Brivitro.Repository.Services.Features.Profiling.Interfaces;

namespace Brivitro.Repository.Services.Features.Profiling.DTO;

public class TimeValueDTO : IValueDTO
{
    public int? Min { get; init; }
    public int? Max { get; init; }
    public int? Span => Max - Min;
    public long? UniqueValues { get; set; }

    public TimeValueDTO(double? min, double? max, long? uniqueValues)
    {
        // The casts drop the fraction toward zero, so 12.9 becomes 12. A null input stays null.
        Min = (int?)min;
        Max = (int?)max;
        UniqueValues = uniqueValues;
    }
}
