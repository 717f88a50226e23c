/*
 * Links a dashboard parameter to a dataset parameter by their ids, and carries the link's own id
 * and Guid.
 */
namespace Brivitro.Persistence.Features.Dashboards.Models;

public class DashboardDatasetParameter
{
    public int DashboardDatasetParameterId { get; set; }
    public int DashboardParameterId { get; set; }
    public int DatasetParameterId { get; set; }
    public Guid Guid { get; set; }
}
