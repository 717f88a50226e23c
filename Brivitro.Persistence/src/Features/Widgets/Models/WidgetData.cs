/*
 * Carries a widget id together with the display, publishing, license and dataset fields a
 * visualization holds, all set only at initialization.
 */
namespace Brivitro.Persistence.Features.Widgets.Models;

public class WidgetData
{
    public int WidgetId { get; init; }
    public string Title { get; init; }
    public string Type { get; init; }
    public string Configuration { get; init; }
    public string WidgetDataSetId { get; init; } // widget dataset id
    public bool Published { get; init; }
    public int? LicenseId { get; init; }
    public DashboardDataSetEntity DataSet { get; init; }
}
