/*
 * Describes one failed row: its id, its stored values, and the first and last times it was seen.
 */
namespace Brivitro.Persistence.Features.DataQuality.Instances.Models;

public sealed class FailedRows
{
    public string RowId { get; init; }
    public string Values { get; init; }
    public DateTime FirstSeen { get; init; }
    public DateTime LastSeen { get; init; }
}
