/*
 * Holds a creation date and tested and failed row counts, each of which may be null.
 */
namespace Brivitro.Persistence.Features.DataQuality.Summaries.Models;

public class DataQualitySummaryRaw
{
    public DateTime? CreationDate { get; init; }
    public long? TestedRows { get; init; }
    public long? FailedRows { get; init; }
}
