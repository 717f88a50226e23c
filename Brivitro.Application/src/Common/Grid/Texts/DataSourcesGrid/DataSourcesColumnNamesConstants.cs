namespace Brivitro.Application.Common.Grid.Texts.DataSourcesGrid;

/// <summary>
/// The column names of the data sources grid: each is the name of a DatabaseGridQueryDTO property, which the grid
/// requests by name and fills by reflection.
/// </summary>
public static class DataSourcesColumnNamesConstants
{
    public const string Id = "Id";
    public const string DisplayName = "DisplayName";
    public const string Type = "Type";
    public const string LastImported = "LastImported";
    public const string Datasets = "Datasets";
    public const string Programs = "Programs";
    public const string Badges = "Badges";
}
