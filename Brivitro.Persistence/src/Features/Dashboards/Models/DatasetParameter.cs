/*
 * Describes one parameter of a dataset. It has the same string fields as DashboardParameter, plus
 * links to the dashboard parameters mapped onto it.
 */
namespace Brivitro.Persistence.Features.Dashboards.Models;

public class DatasetParameter
{
    public int DatasetParameterId { get; init; }
    public Guid Guid { get; init; }
    public int DatasetId { get; init; }
    public string Name { get; init; }
    public string Label { get; init; }
    public string Type { get; init; }
    public string Values { get; init; }
    public string DefaultValue { get; init; }
    public IList<DashboardDatasetParameter> ParameterMappings { get; init; }
}
