/*
 * Extends a link between a dashboard parameter and a dataset parameter with the ids of the
 * visualizations it applies to.
 */
namespace Brivitro.Persistence.Features.Dashboards.Models;

public class DashboardParameterMappings : DashboardDatasetParameter
{
    public IList<int> VisualizationIds { get; init; }
}
