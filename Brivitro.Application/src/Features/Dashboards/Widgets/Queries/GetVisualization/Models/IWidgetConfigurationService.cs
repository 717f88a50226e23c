/*
 * Turns a widget type name and its configuration string into a widget visualization,
 * synchronously.
 */
using Brivitro.Persistence.Features.Widgets;

namespace Brivitro.Application.Features.Dashboards.Widgets.Queries.GetVisualization.Models;
public interface IWidgetConfigurationService
{
    IWidgetVisualization GetConfiguration(string widgetType, string configuration);
}
