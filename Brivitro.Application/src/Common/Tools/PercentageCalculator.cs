/*
 * Scales counts for display, either as a percentage of a total or as a log-based score.
 */
namespace Brivitro.Application.Common.Tools;

public static class PercentageCalculator
{
    public static decimal? Count(long? count, long? total)
    {
        if (total is null or 0)
            return 0;

        // The ratio is rounded before it is multiplied, so 1 of 3 gives 0.3333 × 100 = 33.33.
        return count == null ? decimal.Zero : Math.Round((decimal) count.Value /  (decimal) total.Value, 4) * 100;
    }

    public static double LogarithmicScale(long? data)
    {
        if (data is null or 0)
            return 0;

        // This equals 10·log10(data), so 1000 gives 30. A result below 1, such as 0 for data 1, is
        // raised to 1.
        var result = Math.Round(100 * Math.Log10(data.Value) / 10, 2);

        return result > 1 ? result : 1;
    }
}
