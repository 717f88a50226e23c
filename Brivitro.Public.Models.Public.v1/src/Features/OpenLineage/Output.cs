/*
 * An output dataset of a lineage event by namespace and name; its facets can carry column lineage
 * and a schema.
 */
using System.Text.Json.Serialization;

namespace Brivitro.Public.Models.Public.v1.Features.OpenLineage;

public class Output
{
    [JsonPropertyName("facets")]
    public OutputFacets Facets { get; set; }

    [JsonPropertyName("name")]
    public string Name { get; set; }

    [JsonPropertyName("namespace")]
    public string Namespace { get; set; }
}
