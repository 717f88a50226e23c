/*
 * Numeric profiling value holding the minimum, maximum, average, median, standard deviation,
 * variance and unique-values count, all nullable. Span is derived from Min and Max.
 */
using Brivitro.Repository.Services.Features.Profiling.Interfaces;

namespace Brivitro.Repository.Services.Features.Profiling.DTO;

public class NumericValueDTO : IValueDTO
{
    public double? Min { get; set; }
    public double? Max { get; set; }
    /// <summary>
    /// Null when either end is missing. For example, Min 2.5 and Max 10 give 7.5.
    /// </summary>
    public double? Span => Max - Min;
    public double? Average { get; set; }
    public double? Median { get; set; }
    public double? StandardDeviation { get; set; }
    public double? Variance { get; set; }
    public long? UniqueValues { get; set; }

    public NumericValueDTO(double? min, double? max, double? average, double? median, double? standardDeviation, double? variance, long? uniqueValues)
    {
        Min = min;
        Max = max;
        Average = average;
        Median = median;
        StandardDeviation = standardDeviation;
        Variance = variance;
        UniqueValues = uniqueValues;
    }
}
