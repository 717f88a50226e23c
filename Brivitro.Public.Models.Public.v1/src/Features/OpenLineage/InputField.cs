/*
 * Points to one source column of a lineage mapping by dataset namespace, dataset name and field
 * name.
 */
using System.Text.Json.Serialization;

namespace Brivitro.Public.Models.Public.v1.Features.OpenLineage;

public class InputField
{
    [JsonPropertyName("field")]
    public string Field { get; set; }

    [JsonPropertyName("name")]
    public string Name { get; set; }

    [JsonPropertyName("namespace")]
    public string Namespace { get; set; }
}
