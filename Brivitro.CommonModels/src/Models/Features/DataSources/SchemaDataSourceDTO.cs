namespace Brivitro.CommonModels.Models.Features.DataSources;

/// <summary>
/// What decides how a data source's objects are named: whether the schema is shown, and its class.
/// </summary>
public class SchemaDataSourceDTO
{
    public int Id { get; set; }
    public string Class { get; set; }
    public bool? ShowSchema { get; set; }
    public bool? ShowSchemaOverride { get; set; }
}
