/*
 * Rounds nullable doubles, passing null through and otherwise using Math.Round's default
 * midpoint-to-even rule.
 */
using System;

namespace Brivitro.Repository.Services.Features.Profiling.Tools;

public static class Round
{
  public static double? RoundDouble(this double? value, int decimals)
  {
    if (!value.HasValue)
    {
      return null;
    }
    return Math.Round(value.Value, decimals);
  }
}
