/*
 * Holds one lineage event's run, type, time, job namespace and name, and its raw event data as a
 * string.
 */
namespace Brivitro.Persistence.Features.OpenLineage.Models;

public class OpenLineageEvent
{
    public string? RunId { get; set; }

    public string? EventType { get; set; }

    public DateTime EventTime { get; set; }
    
    public string? JobNamespace { get; set; }

    public string? JobName { get; set; }

    public string? EventData { get; set; }
}
