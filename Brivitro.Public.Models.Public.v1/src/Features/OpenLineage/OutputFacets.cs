/*
 * Facets read for an output dataset: column-level lineage under columnLineage and the dataset
 * schema under schema.
 */
using System.Text.Json.Serialization;

namespace Brivitro.Public.Models.Public.v1.Features.OpenLineage;

public class OutputFacets
{
    [JsonPropertyName("columnLineage")]
    public ColumnLineage ColumnLineage { get; set; }

    [JsonPropertyName("schema")]
    public Schema Schema { get; set; }
}
