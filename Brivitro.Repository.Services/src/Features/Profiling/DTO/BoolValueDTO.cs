/*
 * Profiling value holder for boolean columns with an optional unique-value count.
 */
using Brivitro.Repository.Services.Features.Profiling.Interfaces;

namespace Brivitro.Repository.Services.Features.Profiling.DTO
{
    public class BoolValueDTO : IValueDTO
    {
        public long? UniqueValues { get; set; }
    }
}
