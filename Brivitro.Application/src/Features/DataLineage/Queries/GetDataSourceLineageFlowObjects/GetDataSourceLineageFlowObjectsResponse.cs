/*
 * One lineage flow, made of its inflow asset, its processor and its outflow asset, each as a
 * simple asset summary.
 */
using Brivitro.Application.Common.Models;

namespace Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageFlowObjects;

public class GetDataSourceLineageFlowObjectsResponse
{
    public SimpleAssetResponse Inflow { get; set; }
    public SimpleAssetResponse Processor { get; set; }
    public SimpleAssetResponse Outflow { get; set; }
}
