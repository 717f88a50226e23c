/*
 * Plain parameter description holding a display name, a name and a type string.
 */
namespace Brivitro.Application.Features.Dashboards.Queries.GetDashboards;

public class DashboardParameter
{
    public string DisplayName { get; set; }
    public string Name { get; set; }
    public string Type { get; set; }
}
