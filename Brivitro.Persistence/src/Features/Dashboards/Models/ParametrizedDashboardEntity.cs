/*
 * Holds a dashboard's id and title together with a parameter Guid and a tab id.
 */
namespace Brivitro.Persistence.Features.Dashboards.Models;

public class ParametrizedDashboardEntity
{
    public int DashboardId { get; init; }
    public string Title { get; init; }
    public Guid ParameterGuid { get; init; }
    public int TabId { get; init; }
}
