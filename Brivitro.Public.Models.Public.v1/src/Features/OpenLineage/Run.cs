/*
 * Identifies the run of a lineage event by its runId, kept as an unparsed string.
 */
using System.Text.Json.Serialization;

namespace Brivitro.Public.Models.Public.v1.Features.OpenLineage;

public class Run
{
    [JsonPropertyName("runId")]
    public string RunId { get; set; }
}
