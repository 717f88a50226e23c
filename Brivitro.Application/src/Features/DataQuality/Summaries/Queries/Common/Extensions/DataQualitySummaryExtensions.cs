/*
 * Turns per-rule raw run results into two percentages: the ratio, the share of rules with no
 * failed rows, and the score, the mean of each rule's own passed-row percentage. AggregateSummary
 * gives one value of each for the whole list. AggregateSummaryHistory gives running values in list
 * order, each dated from its entry. Every figure is rounded to two decimals and capped at 99.99
 * unless exactly 100.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Features.DataQuality.Summaries.Queries.Common.Models;
using Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.Common.Models;
using Brivitro.Helpers.Extensions;
using Brivitro.Persistence.Features.DataQuality.Summaries.Models;

namespace Brivitro.Application.Features.DataQuality.Summaries.Queries.Common.Extensions;

public static class DataQualitySummaryExtensions
{
    /// <summary>
    /// Returns null for a null or empty list; otherwise either value can still be null, for example
    /// when every rule has zero tested rows.
    /// </summary>
    public static DataQualitySummary AggregateSummary(this List<DataQualitySummaryRaw> rawData)
    {
        if (rawData.IsListNullOrEmpty())
        {
            return null;
        }

        double? validityScore = rawData.CalculateSummaryScoreValidity();
        double? validityRatio = rawData.CalculateSummaryRatioValidity();

        DataQualitySummary summary = new()
        {
            ValidityScore = validityScore,
            ValidityRatio = validityRatio
        };
        
        return summary;
    }

    /// <summary>
    /// Returns null for a null or empty list; a series comes back empty rather than null when
    /// nothing qualifies, and the score series skips entries without tested rows.
    /// </summary>
    public static DataQualitySummaryHistory AggregateSummaryHistory(this List<DataQualitySummaryRaw> rawData)
    {
        if (rawData.IsListNullOrEmpty())
        {
            return null;
        }

        IEnumerable<DataQualitySummaryHistoryValidity> validityRatio = rawData.CalculateSummaryHistoryRatioValidity();
        IEnumerable<DataQualitySummaryHistoryValidity> validityScore = rawData.CalculateSummaryHistoryScoreValidity();

        DataQualitySummaryHistory summaryHistory = new()
        {
            ValidityScore = validityScore,
            ValidityRatio = validityRatio
        };
        
        return summaryHistory;
    }
    
    private static double? CalculateSummaryRatioValidity(this List<DataQualitySummaryRaw> rawData)
    {
        int rulesTotal = rawData.Count();
        // FailedRows is nullable, so an entry with no recorded failed count also counts as failed
        // here.
        int rulesFailed = rawData.Count(r => r.FailedRows != 0);
        // Only a recorded zero counts as not run; a null TestedRows does not.
        int rulesNoRun = rawData.Count(r => r.TestedRows == 0);

        // Null when no rule ran, so a list with no runs shows no figure rather than 0.
        if (rulesTotal == 0 || rulesNoRun == rulesTotal)
        {
            return null;
        }
        if (rulesFailed == 0)
        {
            return 100;
        }

        // Example: 4 rules with 1 failed give 3 / 4 * 100 = 75.
        double result = (double)(rulesTotal - rulesFailed) / rulesTotal * 100;

        // The cap keeps 100 for the no-failure branch alone: 1 failure among 30000 rules gives
        // 99.9967, which rounds to 100 and is capped to 99.99.
        return Math.Min(Math.Round(result,2), 99.99);
    }
    
    private static double? CalculateSummaryScoreValidity(this List<DataQualitySummaryRaw> rawData)
    {
        // Missing counts become 0, so those rules get a null validity; Average over nullable
        // doubles skips nulls and returns null only when all are null. Example: 100, 50 and null
        // average to 75.
        double? averageValidity = rawData
            .Select(r => CalculateValidity(r.TestedRows ?? 0, r.FailedRows ?? 0))
            .Average();

        if (averageValidity == null)
        {
            return null;
        }

        // Each validity is 100 only with zero failed rows and at most 99.99 otherwise, so an exact
        // 100 here means no counted rule failed.
        if (averageValidity == 100)
        {
            return 100;
        }

        return Math.Min(Math.Round(averageValidity.Value,2), 99.99);
    }
    
    private static IEnumerable<DataQualitySummaryHistoryValidity> CalculateSummaryHistoryRatioValidity(this List<DataQualitySummaryRaw> rawData)
    {
        int rulesTotal = rawData.Count();
        int rulesFailed = rawData.Count(r => r.FailedRows != 0);
        int rulesNoRun = rawData.Count(r => r.TestedRows == 0);

        // Same no-run rule as the single ratio, but it yields an empty series instead of null.
        if (rulesTotal == 0 || rulesNoRun == rulesTotal)
        {
            return Array.Empty<DataQualitySummaryHistoryValidity>();
        }

        if (rulesFailed == 0)
        {
            return CalculateFullSuccessSummaryHistoryRatioValidity(rawData);
        }

        return CalculateAccumulativeSummaryHistoryRatioValidity(rawData);
    }
    
    private static IEnumerable<DataQualitySummaryHistoryValidity> CalculateSummaryHistoryScoreValidity(this List<DataQualitySummaryRaw> rawData)
    {
        // With both counts present and tested rows nonzero, CalculateValidity never returns null
        // below, so filteredRawData and validities line up by index, which the accumulation needs
        // for its dates.
        List<DataQualitySummaryRaw> filteredRawData = rawData.Where(raw => raw.TestedRows.HasValue && raw.FailedRows.HasValue && raw.TestedRows.Value != 0).ToList();

        List<double> validities = filteredRawData
            .Select(raw => CalculateValidity(raw.TestedRows!.Value, raw.FailedRows!.Value))
            .Where(value => value.HasValue)
            .Cast<double>()
            .ToList();

        if (validities.Count == 0)
        {
            return Array.Empty<DataQualitySummaryHistoryValidity>();
        }

        return CalculateAccumulativeSummaryHistoryScoreValidity(filteredRawData, validities);
    }
    
    /// <summary>
    /// Percentage of tested rows that passed, null when nothing was tested. Example: 200 tested and
    /// 3 failed give 197 / 200 * 100 = 98.5.
    /// </summary>
    private static double? CalculateValidity(long testedRows, long failedRows)
    {
        if (testedRows == 0)
        {
            return null;
        }

        if (failedRows == 0)
        {
            return 100;
        }

        double result = (double)(testedRows - failedRows) / testedRows * 100;
        return Math.Min(Math.Round(result,2), 99.99);
    }
    
    private static IEnumerable<DataQualitySummaryHistoryValidity> CalculateFullSuccessSummaryHistoryRatioValidity(List<DataQualitySummaryRaw> rawData)
    {
        int rulesTotal = rawData.Count();
        
        List<DataQualitySummaryHistoryValidity> result = new();
        
        for (int i = 0; i < rulesTotal; i++)
        {
            result.Add(new DataQualitySummaryHistoryValidity()
            {
                CreationDate = rawData[i].CreationDate,
                Validity = 100
            });
        }
        
        return result;
    }
    
    /// <summary>
    /// Point i covers the first i + 1 entries, so the last point equals the whole-list ratio.
    /// Example: failed counts 0, 5, 0 give 100, 50 and 66.67.
    /// </summary>
    private static IEnumerable<DataQualitySummaryHistoryValidity> CalculateAccumulativeSummaryHistoryRatioValidity(List<DataQualitySummaryRaw> rawData)
    {
        int rulesTotal = rawData.Count();
        
        List<DataQualitySummaryHistoryValidity> result = new();
        
        int rulesTested = 0;
        int rulesFailed = 0;
        
        for (int i = 0; i < rulesTotal; i++)
        {
            if (rawData[i].FailedRows != 0)
            {
                rulesFailed++;
            }
            rulesTested++;
            
            result.Add(new DataQualitySummaryHistoryValidity()
            {
                CreationDate = rawData[i].CreationDate,
                Validity = rulesFailed == 0
                    ? 100
                    : Math.Min(Math.Round((double)(rulesTested - rulesFailed) / rulesTested * 100,2), 99.99)
            });
        }
        return result;
    }

    /// <summary>
    /// Point i averages the first i + 1 validities and takes its date from rawData[i]. Example:
    /// 100, 50, 90 give 100, 75, 80.
    /// </summary>
    private static IEnumerable<DataQualitySummaryHistoryValidity> CalculateAccumulativeSummaryHistoryScoreValidity(List<DataQualitySummaryRaw> rawData, IEnumerable<double> validity)
    {
        List<DataQualitySummaryHistoryValidity> result = new();
        
        double accumulatedValidity = 0;
    
        for (int i = 0; i < validity.ToList().Count; i++)
        {
            double currentValidity = validity.ToList()[i];
            
            accumulatedValidity += currentValidity;
            int count = i + 1;
            double cumulativeAverage = accumulatedValidity / count;
            
            result.Add(new DataQualitySummaryHistoryValidity()
            {
                CreationDate = rawData[i].CreationDate,
                Validity = cumulativeAverage == 100
                    ? 100
                    : Math.Min(Math.Round(cumulativeAverage,2), 99.99)
            });
        }
    
        return result;
    }
}
