/*
 * Maps one column's lineage entry in an OpenLineage event: how it was transformed and which input
 * fields it came from.
 */
using System.Text.Json.Serialization;

namespace Brivitro.Public.Models.Public.v1.Features.OpenLineage;

public class ColumnField
{
    [JsonPropertyName("transformationDescription")]
    public string TransformationDescription { get; set; }

    [JsonPropertyName("transformationType")]
    public string TransformationType { get; set; }

    /// <summary>
    /// InputFields starts as an empty list, so JSON that omits inputFields yields an empty list
    /// rather than null.
    /// </summary>
    [JsonPropertyName("inputFields")]
    public List<InputField> InputFields { get; set; } = [];
}
