/*
 * String-length statistics: whole-number min and max plus fractional average, standard deviation
 * and variance. ProfilingDTOBuilder passes the last three already rounded to two decimals.
 */
namespace Brivitro.Repository.Services.Features.Profiling.DTO;

public class StringLengthDTO
{
    public long? Min { get; set; }
    public long? Max { get; set; }
    public double? Average { get; set; }
    public double? StandardDeviation { get; set; }
    public double? Variance { get; set; }

    public StringLengthDTO(long? min, long? max, double? average, double? standardDeviation, double? variance)
    {
        Min = min;
        Max = max;
        Average = average;
        StandardDeviation = standardDeviation;
        Variance = variance;
    }
}
