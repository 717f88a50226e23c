/*
 * Turns a value-list mode code and counts into display labels: a short label, a header with counts
 * and a label for the bottom or remaining part. Modes T and R share one branch and S has another;
 * any other mode, null included, yields an empty string.
 */
using System;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Tools;

public static class ColumnValuesLabelProvider
{
    public static string GetLabel(string mode, int sectionCount, long? totalCount)
    {
        switch (mode)
        {
            case "T":
            case "R":
            {
                // A null totalCount counts as 0; a section of 10 against a total of 10 reads "All
                // values", and against 250 reads "Top values".
                if (sectionCount == totalCount.GetValueOrDefault())
                {
                    return "All values";
                }
                else
                {
                    return "Top values";
                }
            }
            case "S":
                return "Random values";
            default:
                return String.Empty;
        }
    }

    public static string GetHeaderLabel(string mode, int sectionCount, long totalCount)
    {
        switch (mode)
        {
            case "T":
            case "R":
            {
                if (sectionCount != totalCount)
                {
                    // For example, 10 of 250 gives "Top 10 values (of 250)", while 250 of 250
                    // gives "All 250 values".
                    return $"Top {sectionCount} values (of {totalCount})";
                }
                else
                {
                    return $"All {sectionCount} values";
                }
            }
            case "S":
                return $"{sectionCount} random values";
            default:
                return String.Empty;
        }
    }

    public static string GetBottomLabel(string mode, long count)
    {
        switch (mode)
        {
            case "T":
            case "R":
                return $"Bottom {count} values";
            case "S":
                return $"Remaining {count} values";
            default:
                return String.Empty;
        }
    }
}
