/*
 * Schema facet value for an output, with producer and schema URL typed as Uri rather than string.
 */
using System.Text.Json.Serialization;

namespace Brivitro.Public.Models.Public.v1.Features.OpenLineage;

public class OutputFacetValue
{
    [JsonPropertyName("_producer")]
    public Uri Producer { get; set; }

    [JsonPropertyName("_schemaURL")]
    public Uri SchemaUrl { get; set; }

    [JsonPropertyName("schema")]
    public Schema Schema { get; set; }
}
