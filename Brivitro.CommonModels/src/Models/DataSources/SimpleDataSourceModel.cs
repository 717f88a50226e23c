namespace Brivitro.CommonModels.Models.DataSources;

/// <summary>
/// A data source row projected from the repository, the source of SimpleDataSourceDTO.
/// </summary>
public class SimpleDataSourceModel
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Title { get; set; }
    public string Class { get; set; }
    public string Host { get; set; }
    public string Type { get; set; }
    public string DisplayName { get; set; }
    public bool? ShowSchema { get; set; }
    public bool? ShowSchemaOverride { get; set; }
}
