namespace Brivitro.Application.Common.Grid.Texts.DataSourcesGrid;

/// <summary>
/// The Databases members that the data sources grid's columns are read from.
/// </summary>
public static class DatabaseGridQueryMappingConstants
{
    public const string DatabaseId = "DatabaseId";
}
