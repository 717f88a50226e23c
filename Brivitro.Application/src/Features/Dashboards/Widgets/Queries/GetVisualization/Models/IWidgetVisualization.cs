namespace Brivitro.Application.Features.Dashboards.Widgets.Queries.GetVisualization.Models;

/// <summary>
/// The visualization settings of one widget type (chart, table, counter, progress), as read from
/// its stored configuration.
/// </summary>
public interface IWidgetVisualization
{
    string Type { get; }
}
