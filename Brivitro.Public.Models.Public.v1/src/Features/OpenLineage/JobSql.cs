/*
 * SQL facet of a job: the query text, plus producer and schema URL read as Uri values.
 */
using System.Text.Json.Serialization;

namespace Brivitro.Public.Models.Public.v1.Features.OpenLineage;

public class JobSql
{
    [JsonPropertyName("_producer")]
    public Uri Producer { get; set; }

    [JsonPropertyName("_schemaURL")]
    public Uri SchemaUrl { get; set; }

    [JsonPropertyName("query")]
    public string Query { get; set; }
}
