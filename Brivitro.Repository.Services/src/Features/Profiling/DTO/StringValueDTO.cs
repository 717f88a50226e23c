/*
 * String profiling value holding the smallest and largest values as given, plus the unique-values
 * count read through IValueDTO.
 */
using Brivitro.Repository.Services.Features.Profiling.Interfaces;

namespace Brivitro.Repository.Services.Features.Profiling.DTO;

public class StringValueDTO : IValueDTO
{
    public string Min { get; set; }
    public string Max { get; set; }
    public long? UniqueValues { get; set; }

    public StringValueDTO(string min, string max, long? uniqueValues)
    {
        Min = min;
        Max = max;
        UniqueValues = uniqueValues;
    }
}
