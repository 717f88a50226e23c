/*
 * Holds the raw boundary values read for one profiled column, in separate string, date and numeric
 * slots; BoundaryValuesBuilder picks the slots that match ProfilingDataType and formats them.
 */
using System;
using Brivitro.Repository.Services.Features.Profiling.Enums;

namespace Brivitro.Repository.Services.Features.Profiling.Services;

public sealed class BoundaryValues
{
  public string ProfilingDataType { get; init; }
  public string ShortestString { get; init; }
  public string LongestString { get; init; }
  public DateTime? OldestDate { get; init; }
  public DateTime? NewestDate { get; init; }
  public double? NumericMin { get; init; }
  public double? NumericMax { get; init; }
}
