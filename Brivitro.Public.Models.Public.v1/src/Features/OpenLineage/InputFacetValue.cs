/*
 * Schema facet value for an input, with producer and schema URL typed as Uri rather than the
 * strings used in Schema.
 */
using System.Text.Json.Serialization;

namespace Brivitro.Public.Models.Public.v1.Features.OpenLineage;

public class InputFacetValue
{
    [JsonPropertyName("_producer")]
    public Uri Producer { get; set; }

    [JsonPropertyName("_schemaURL")]
    public Uri SchemaUrl { get; set; }

    [JsonPropertyName("schema")]
    public Schema Schema { get; set; }
}
