/*
 * Turns raw BoundaryValues into a BoundaryValuesDTO of text fields. It chooses which raw slots to
 * read from the profiling type code and tags the result with the matching enum value.
 */
using Brivitro.Repository.Services.Features.Profiling.DTO;
using Brivitro.Repository.Services.Features.Profiling.Enums;
using Brivitro.Repository.Services.Features.Profiling.Tools;

namespace Brivitro.Repository.Services.Features.Profiling.Services;

public sealed class BoundaryValuesBuilder
{
  public BoundaryValuesDTO Build(BoundaryValues boundaryValues)
  {
    var result = new BoundaryValuesDTO();
    // With no type code, every field stays null and ProfilingDataType keeps the enum default,
    // Numeric.
    if (string.IsNullOrEmpty(boundaryValues.ProfilingDataType))
    {
      return result;
    }
    switch (boundaryValues.ProfilingDataType)
    {
      case "STRING_C":
      case "STRING":
        result.Max = boundaryValues.LongestString;
        result.Min = boundaryValues.ShortestString;
        break;
      case "INT":
      case "FLOAT":
      case "REAL":
        // Numeric bounds are rounded to two decimals before formatting; a null bound stays null
        // through the null-conditional ToString.
        result.Max = Round.RoundDouble(boundaryValues.NumericMax, 2)?.ToString();
        result.Min = Round.RoundDouble(boundaryValues.NumericMin, 2)?.ToString();
        if (!string.IsNullOrEmpty(result.Max) &&
            !string.IsNullOrEmpty(result.Min))
        {
          // Span is computed from the unrounded values, not from the rounded Max and Min strings.
          result.Span = (boundaryValues.NumericMax - boundaryValues.NumericMin).ToString();
        }
        break;
      case "DATETIME":
      case "DATE":
        result.Max = boundaryValues.NewestDate?.ToString();
        result.Min = boundaryValues.OldestDate?.ToString();
        // Span is the tick count of the date difference; it is null when either date is null,
        // because the lifted subtraction yields null.
        result.Span = (boundaryValues.NewestDate - boundaryValues.OldestDate)?.Ticks.ToString();
        break;
      case "TIME":
        // TIME bounds come from the numeric slots without rounding. If either bound is null, Span
        // becomes an empty string, because ToString on an empty nullable returns one.
        result.Max = boundaryValues.NumericMax?.ToString();
        result.Min = boundaryValues.NumericMin?.ToString();
        result.Span = (boundaryValues.NumericMax - boundaryValues.NumericMin).ToString();
        break;
    }
    // Unrecognised codes reach this point with Max, Min and Span still null and are tagged
    // Unknown.
    result.ProfilingDataType = ProfilingDataType.StringToType(boundaryValues.ProfilingDataType);
    return result;
  }
}
