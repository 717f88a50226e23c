/*
 * Display-ready boundary values of a profiled column: minimum, maximum and span as text, plus the
 * column's profiling type.
 */
using Brivitro.Repository.Services.Features.Profiling.Enums;

namespace Brivitro.Repository.Services.Features.Profiling.DTO;

public class BoundaryValuesDTO
{
  public string Min { get; set; }
  public string Max { get; set; }
  public string Span { get; set; }
  public ProfilingDataType.ProfilingDataTypeEnum ProfilingDataType { get; set; }
}
