/*
 * Schema facet listing dataset fields, with producer and schema URL kept as strings; Fields starts
 * as an empty list when the JSON omits it.
 */
using System.Text.Json.Serialization;

namespace Brivitro.Public.Models.Public.v1.Features.OpenLineage;

public class Schema
{
    [JsonPropertyName("_producer")]
    public string Producer { get; set; }

    [JsonPropertyName("_schemaURL")]
    public string SchemaURL { get; set; }

    [JsonPropertyName("fields")]
    public List<Field> Fields { get; set; } = new();
}
