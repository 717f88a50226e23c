/*
 * Describes one parameter of a dashboard. Its name, label, type, values and default are all kept
 * as strings, along with its mappings to dataset parameters and the visualizations those mappings
 * feed.
 */
namespace Brivitro.Persistence.Features.Dashboards.Models;

public class DashboardParameter
{
    public int DashboardParameterId { get; init; }
    public Guid Guid { get; init; }
    public int DashboardId { get; init; }
    public string Name { get; init; }
    public string Label { get; init; }
    public string Type { get; init; }
    public string Values { get; init; }
    public string DefaultValue { get; init; }
    public IList<DashboardParameterMappings> ParameterMappings { get; init; }
}
