/*
 * An input dataset of a lineage event, identified by namespace and name, with an optional schema
 * facet.
 */
using System.Text.Json.Serialization;

namespace Brivitro.Public.Models.Public.v1.Features.OpenLineage;

public class Input
{
    [JsonPropertyName("facets")]
    public DatasetFacet Facets { get; set; }

    [JsonPropertyName("namespace")]
    public string Namespace { get; set; }

    [JsonPropertyName("name")]
    public string Name { get; set; }
}
