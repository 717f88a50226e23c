/*
 * Job type facet: integration, job type and processing type, with producer and schema URL read as
 * Uri values.
 */
using System.Text.Json.Serialization;

namespace Brivitro.Public.Models.Public.v1.Features.OpenLineage;

public class JobType
{
    [JsonPropertyName("_producer")]
    public Uri Producer { get; set; }

    [JsonPropertyName("_schemaURL")]
    public Uri SchemaUrl { get; set; }

    [JsonPropertyName("integration")]
    public string Integration { get; set; }

    /// <summary>
    /// The C# property is named Type, but it binds to the JSON key jobType.
    /// </summary>
    [JsonPropertyName("jobType")]
    public string Type { get; set; }

    [JsonPropertyName("processingType")]
    public string ProcessingType { get; set; }
}
