/*
 * Holds two time series for a summary history, ratio and score. Each is a nullable sequence of
 * creation-date and validity points.
 */
namespace Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.Common.Models;

public sealed class DataQualitySummaryHistory
{
    public IEnumerable<DataQualitySummaryHistoryValidity>? ValidityRatio { get; init; }
    public IEnumerable<DataQualitySummaryHistoryValidity>? ValidityScore { get; init; }
}

public sealed class DataQualitySummaryHistoryValidity
{
    public DateTime? CreationDate { get; init; }
    public double? Validity { get; init; }
}
