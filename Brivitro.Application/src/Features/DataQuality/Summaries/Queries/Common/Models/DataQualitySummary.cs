/*
 * Holds the whole-list validity score and ratio, each null when no rule yields a figure.
 */
namespace Brivitro.Application.Features.DataQuality.Summaries.Queries.Common.Models
{
    public sealed class DataQualitySummary
    {
        public double? ValidityScore { get; init; }
        public double? ValidityRatio { get; init; }
    }
}
