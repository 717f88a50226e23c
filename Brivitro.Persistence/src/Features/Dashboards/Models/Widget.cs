/*
 * Places a visualization on a dashboard tab, recording the visualization's type, its order on the
 * tab and its size in columns and rows.
 */
namespace Brivitro.Persistence.Features.Dashboards.Models;

public class Widget
{
    public int WidgetId { get; init; }
    public int DashboardTabId { get; init; }
    public int VisualizationId { get; init; }
    public string VisualizationType { get; init; }
    public int OrdinalPosition { get; init; }
    public int ColumnCount { get; init; }
    public int RowCount { get; init; }
}
