/*
 * Four optional schema flags for a data source; ShowSchema and ShowSchemaOverride have public
 * setters, the other two are init-only.
 */
namespace Brivitro.Public.Models.Public.v1.Features.DataSources.Responses;

public class SchemaSettingsResponse
{
    public bool? ShowSchema { get; set; }

    public bool? ShowSchemaOverride { get; set; }

    public bool? DifferentSchema { get; init; }

    public bool? MultipleSchemas { get; init; }
}
