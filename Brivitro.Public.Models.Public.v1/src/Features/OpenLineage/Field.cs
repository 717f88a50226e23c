/*
 * One schema field with a name and type; NestedFields, read from the JSON key fields, lets fields
 * nest recursively and starts as an empty list.
 */
using System.Text.Json.Serialization;

namespace Brivitro.Public.Models.Public.v1.Features.OpenLineage;

public class Field
{
    [JsonPropertyName("name")]
    public string Name { get; set; }

    [JsonPropertyName("type")]
    public string Type { get; set; }

    [JsonPropertyName("fields")]
    public List<Field> NestedFields { get; set; } = new();
}
