/*
 * Builds one lineage node per distinct asset. Rows are grouped by object id and type, a
 * representative row is chosen for each group, and that row is wrapped with the ports and marked
 * as an inflow or outflow node.
 */
using Brivitro.Application.Features.DataLineage.Builders;
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.DataLineage.Mappers;

public static class NodeMapper
{
	public static IEnumerable<DataLineageNode> Map(List<DataLineageNodeQueryModel> flowData, PortDictionaries<DataLineagePort> ports, FlowDirectionEnum.Direction direction)
	{
		return flowData
			.GroupBy(flowDataRow => (flowDataRow.Asset.ObjectId, flowDataRow.Asset.ObjectType))
			.Select(flowDataRowGroup => Map(CalculateNodeSource(flowDataRowGroup.ToList()), ports, direction))
			.ToList();
	}

	/// <summary>
	/// Prefers the first processor row whose ProcessId matches no non-processor row in the group.
	/// For example, processor rows with ids 3 and 5 plus an object row with id 3 give the row with
	/// id 5. If no such row exists, the first row is used, and a GroupBy group is never empty, so
	/// First cannot throw here.
	/// </summary>
	private static DataLineageNodeQueryModel CalculateNodeSource(List<DataLineageNodeQueryModel> flowDataRowGroup)
	{
		var processFlows = flowDataRowGroup.Where(flowDataRow => flowDataRow.IsProcessor);
		var objectFlows = flowDataRowGroup.Except(processFlows);

		return processFlows
			.Where(pf => !objectFlows.Any(of => of.ProcessId == pf.ProcessId))
			.FirstOrDefault() ?? flowDataRowGroup.First();
	}

	private static DataLineageNode Map(DataLineageNodeQueryModel source, PortDictionaries<DataLineagePort> ports, FlowDirectionEnum.Direction direction)
	{
		var dataLineageNode = new DataLineageNode(source, ports);
		// A direction other than IN or OUT leaves the node unmarked.
		if (direction == FlowDirectionEnum.Direction.IN)
		{
			dataLineageNode.SetAsInflowNode();
		}
		else if (direction == FlowDirectionEnum.Direction.OUT)
		{
			dataLineageNode.SetAsOutflowNode();
		}
		return dataLineageNode;
	}
}
