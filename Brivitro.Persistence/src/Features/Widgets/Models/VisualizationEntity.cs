namespace Brivitro.Persistence.Features.Widgets.Models;

/// <summary>
/// Mapped from DashboardsDatasetsVisualizations by WidgetVisualizationsProfile, with its type and data set.
/// </summary>
public partial class VisualizationEntity
{
    public int VisualizationId { get; init; }
    public string? Name { get; init; }
    public string? Source { get; set; }
    public int VisualizationTypeId { get; init; }
    public int DataSetId { get; init; }
}
