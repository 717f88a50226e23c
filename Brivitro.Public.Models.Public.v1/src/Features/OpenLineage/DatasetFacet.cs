/*
 * Wraps the schema facet attached to an input dataset in a lineage event.
 */
using System.Text.Json.Serialization;

namespace Brivitro.Public.Models.Public.v1.Features.OpenLineage;

public class DatasetFacet
{
    [JsonPropertyName("schema")]
    public Schema Schema { get; set; }
}
