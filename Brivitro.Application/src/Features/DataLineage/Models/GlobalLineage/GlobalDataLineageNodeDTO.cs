/*
 * Describes one node of the global lineage diagram: its id, inflow and outflow counts, an unknown
 * flag and its data source.
 */
using Brivitro.CommonModels.Models.Features.DataSources;

namespace Brivitro.Application.Features.DataLineage.Models.GlobalLineage;
public class GlobalDataLineageNodeDTO
{
    public string NodeId { get; set; }
    public int OutflowCount { get; set; }
    public int InflowCount { get; set; }
    public bool IsUnknown { get; set; }
    public SimpleDataSourceDTO DataSource { get; set; }
}
