/*
 * Carries the descriptive attributes of a data set (source, status, definition, location,
 * language, external and linked-source ids) plus row-count statistics.
 */
namespace Brivitro.Public.Models.Public.v1.Features.DataSets.Responses;

public class DataSetProperties
{
    public string Source { get; init; }

    public string Status { get; init; }

    public string Definition { get; init; }

    public string Location { get; init; }

    public string Language { get; init; }

    public string ExternalId { get; init; }

    public int? LinkedSourceId { get; init; }

    /// <summary>
    /// All statistics members are nullable, so each can be absent independently; both row counts
    /// are long, so they hold values past Int32.MaxValue.
    /// </summary>
    public string StatsWhereFilter { get; init; }

    public string StatsSource { get; init; }

    public long? StatsRowCount { get; init; }

    public long? StatsRowCountFiltered { get; init; }

    public DateTime? StatsDatetime { get; init; }
}
