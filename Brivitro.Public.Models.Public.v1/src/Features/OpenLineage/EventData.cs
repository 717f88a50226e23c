/*
 * Root of an OpenLineage run event as read from JSON: the job and run it belongs to, event time
 * and type, producer and schema URL, and the input and output datasets.
 */
using System.Text.Json.Serialization;

namespace Brivitro.Public.Models.Public.v1.Features.OpenLineage;

public class EventData
{
    [JsonPropertyName("job")]
    public Job Job { get; set; }

    [JsonPropertyName("run")]
    public Run Run { get; set; }

    /// <summary>
    /// EventTime is nullable, so a missing or null eventTime gives null instead of a default date.
    /// </summary>
    [JsonPropertyName("eventTime")]
    public DateTime? EventTime { get; set; }

    [JsonPropertyName("eventType")]
    public string EventType { get; set; }

    [JsonPropertyName("producer")]
    public string Producer { get; set; }

    [JsonPropertyName("schemaURL")]
    public string SchemaURL { get; set; }

    /// <summary>
    /// Inputs and Outputs have no initializer and stay null when absent from the JSON.
    /// </summary>
    [JsonPropertyName("inputs")]
    public List<Input> Inputs { get; set; }

    [JsonPropertyName("outputs")]
    public List<Output> Outputs { get; set; }
}
