/*
 * Converts lineage query rows into links between a context object and each neighbouring asset,
 * with the direction deciding which end the context object takes. Rows are grouped by asset id and
 * type. Each group becomes one link built through DataLineageLinkBuilder, carrying the group's
 * process ids and a manual flag derived from the row sources plus the sources of matching
 * element-level flows. Duplicate links are then dropped with Distinct.
 */
using Brivitro.Application.Features.DataLineage.Builders;
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.DataLineage.Mappers;

public static class LinkMapper
{
	public static IEnumerable<DataLineageLink> Map(IEnumerable<DataLineageNodeQueryModel> flowData, ILink contextObject, FlowDirectionEnum.Direction direction, IList<DataColumnsFlows> elementFlows)
	{
		// A direction other than IN or OUT yields null rather than an empty sequence, so callers
		// must check for null.
		return direction switch
		{
			FlowDirectionEnum.Direction.IN => MapContextInflow(flowData, contextObject, elementFlows),
			FlowDirectionEnum.Direction.OUT => MapContextOutflow(flowData, contextObject, elementFlows),
			_ => null
		};
	}

	private static IEnumerable<DataLineageLink> MapContextInflow(IEnumerable<DataLineageNodeQueryModel> flowData, ILink contextObject, IList<DataColumnsFlows> elementFlows)
	{
		// Collects the sources of element flows whose inflow side is the given asset; flows
		// missing either side are ignored.
		IEnumerable<string> elementFlowSourcesFn(ILink asset)
			=> elementFlows.Where(ef => ef.Inflow != null && ef.Outflow != null && ef.Inflow.ObjectId == asset.ObjectId && ef.Inflow.ObjectType == asset.ObjectType).Select(ef => ef.Source);

		// For example, two rows for asset 7 of type Table give one link from 7 to the context
		// object holding both process ids.
		return flowData
			.GroupBy(flowDataRow => new ObjectIdWithType(flowDataRow.Asset.ObjectId, flowDataRow.Asset.ObjectType))
			.Select(flowDataGroup => new DataLineageLinkBuilder()
					.SetNodeIdFrom(flowDataGroup.Key.ObjectType, flowDataGroup.Key.ObjectId)
					.SetNodeIdTo(contextObject.ObjectType, contextObject.ObjectId)
					.SetProcessIds(flowDataGroup.Select(gr => gr.ProcessId))
					.SetIsManual(flowDataGroup.Select(gr => gr.Source).Concat(elementFlowSourcesFn(flowDataGroup.Key)))
					.Build())
			.Distinct();
	}

	private static IEnumerable<DataLineageLink> MapContextOutflow(IEnumerable<DataLineageNodeQueryModel> flowData, ILink contextObject, IList<DataColumnsFlows> elementFlows)
	{
		// Same as the inflow case, but it matches on the outflow side, because here the grouped
		// asset is the target.
		IEnumerable<string> elementFlowSourcesFn(ILink asset)
			=> elementFlows.Where(ef => ef.Inflow != null && ef.Outflow != null && ef.Outflow.ObjectId == asset.ObjectId && ef.Outflow.ObjectType == asset.ObjectType).Select(ef => ef.Source);

		return flowData
			.GroupBy(flowDataRow => new ObjectIdWithType(flowDataRow.Asset.ObjectId, flowDataRow.Asset.ObjectType))
			.Select(flowDataGroup => new DataLineageLinkBuilder()
					.SetNodeIdFrom(contextObject.ObjectType, contextObject.ObjectId)
					.SetNodeIdTo(flowDataGroup.Key.ObjectType, flowDataGroup.Key.ObjectId)
					.SetProcessIds(flowDataGroup.Select(gr => gr.ProcessId))
					.SetIsManual(flowDataGroup.Select(gr => gr.Source).Concat(elementFlowSourcesFn(flowDataGroup.Key)))
					.Build())
			.Distinct();
	}
}
