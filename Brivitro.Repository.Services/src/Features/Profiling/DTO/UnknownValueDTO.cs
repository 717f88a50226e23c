/*
 * Profiling value for an unrecognised type, carrying only the unique-values count.
 */
using Brivitro.Repository.Services.Features.Profiling.Interfaces;

namespace Brivitro.Repository.Services.Features.Profiling.DTO;

public class UnknownValueDTO : IValueDTO
{
    public long? UniqueValues { get; set; }

    public UnknownValueDTO(long? uniqueValues)
    {
        UniqueValues = uniqueValues;
    }
}
