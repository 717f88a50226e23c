/*
 * The job behind a lineage event, identified by namespace and name, with optional job-type and SQL
 * facets.
 */
using System.Text.Json.Serialization;

namespace Brivitro.Public.Models.Public.v1.Features.OpenLineage;

public class Job
{
    [JsonPropertyName("namespace")]
    public string Namespace { get; set; }

    [JsonPropertyName("name")]
    public string Name { get; set; }

    [JsonPropertyName("facets")]
    public JobFacets Facets { get; set; }
}
