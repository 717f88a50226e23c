namespace Brivitro.CommonModels.Models.Features.DataSources;

/// <summary>
/// A data source (database or glossary) as the portal shows it beside an asset.
/// </summary>
public class SimpleDataSourceDTO
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Title { get; set; }
    /// <summary>The stored class, e.g. DATABASE or GLOSSARY.</summary>
    public string Class { get; set; }
    public string Host { get; set; }
    /// <summary>The database type (SQL_SERVER, ORACLE ...).</summary>
    public string Type { get; set; }
    public string TypeDisplayName { get; set; }
    public string DisplayName { get; set; }
}
