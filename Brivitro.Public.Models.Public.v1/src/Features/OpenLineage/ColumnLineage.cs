/*
 * Column lineage facet whose Fields map is keyed by column name; the underscore-prefixed JSON keys
 * carry the facet producer and schema URL.
 */
using System.Text.Json.Serialization;

namespace Brivitro.Public.Models.Public.v1.Features.OpenLineage;

public class ColumnLineage
{
    [JsonPropertyName("_producer")]
    public string Producer { get; set; }

    [JsonPropertyName("_schemaURL")]
    public string SchemaURL { get; set; }

    /// <summary>
    /// Fields has no initializer, so it is null when the JSON omits it.
    /// </summary>
    [JsonPropertyName("fields")]
    public Dictionary<string, ColumnField> Fields { get; set; }
}
