/*
 * Adds a visualization's title, type, configuration, dataset id, publish flag, license and linked
 * dataset to the partial class.
 */
namespace Brivitro.Persistence.Features.Widgets.Models;

public partial class VisualizationEntity
{
    public string Title { get; init; }
    public string Type { get; init; }
    public string Configuration { get; init; }
    public string WidgetDataSetId { get; init; } // widget dataset id
    public bool Published { get; init; }
    public int? LicenseId { get; init; }
    public DashboardDataSetEntity DataSet { get; init; }
}
