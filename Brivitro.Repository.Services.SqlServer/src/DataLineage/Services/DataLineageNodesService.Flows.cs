using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Models;
using Brivitro.Repository.Services.SqlServer.Features.DataLineage.Models;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.DataLineage.Services
{
    public partial class DataLineageNodesService
    {
        // Flows of the context object in the opposite direction: they name the processes it takes part in.
        private IQueryable<DataFlows> GetContextFlowsQuery(GetObjectDataLineageBaseQuery query, string oppositeDirection)
            => GetBaseDataFlowsQuery(oppositeDirection)
                .Where(df => df.ObjectId == query.ObjectId && df.ObjectType == query.ObjectTypeAsString);

        // Objects that share a process with the context object, on the requested side. With
        // SkipObjectFlows the flow object (the way back) is left out; with DirectColumnsIds a flow
        // must have no active column mapping or map one of those context columns.
        private IQueryable<QueryModel> GetDirectObjectFlowQuery(GetObjectDataLineageBaseQuery query, string direction, string oppositeDirection)
        {
            var contextFlows = GetContextFlowsQuery(query, oppositeDirection);
            var columnIds = query.DirectColumnsIds;

            var flows = GetBaseDataFlowsQuery(direction)
                .Where(df => contextFlows.Any(cf => cf.ProcessId == df.ProcessId))
                .Where(df => columnIds == null || (direction == inflowDirection
                    ? !df.DataColumnsFlowsInflow.Any(dcf => dcf.Status == activeStatus) || df.DataColumnsFlowsInflow.Any(dcf => dcf.Status == activeStatus && dcf.OutflowColumnId != null && columnIds.Contains((int)dcf.OutflowColumnId))
                    : !df.DataColumnsFlowsOutflow.Any(dcf => dcf.Status == activeStatus) || df.DataColumnsFlowsOutflow.Any(dcf => dcf.Status == activeStatus && dcf.InflowColumnId != null && columnIds.Contains((int)dcf.InflowColumnId))));
            return SelectFlowObjects(flows, query);
        }

        // Objects reached through a processor: the processor of a process of the context object
        // runs other processes, whose flows on the requested side give these objects.
        private IQueryable<QueryModel> GetThrouProcessorQuery(GetObjectDataLineageBaseQuery query, string direction, string oppositeDirection)
        {
            var contextProcesses = GetContextFlowsQuery(query, oppositeDirection).Select(df => df.Process);

            var flows = GetBaseDataFlowsQuery(direction)
                .Where(df => contextProcesses.Any(p => p.ProcessorId == df.Process.ProcessorId && p.ProcessorType == df.Process.ProcessorType
                    && p.ProcessId != df.ProcessId));
            return SelectFlowObjects(flows, query);
        }

        // The objects of the flows as rows; with SkipObjectFlows the flow object (the way back) is left out.
        private static IQueryable<QueryModel> SelectFlowObjects(IQueryable<DataFlows> flows, GetObjectDataLineageBaseQuery query)
            => flows
                .Where(df => !query.SkipObjectFlows || !(df.ObjectId == query.FlowObjectId && df.ObjectType == query.FlowObjectType))
                .Select(df => new QueryModel
                {
                    ObjectType = df.ObjectType,
                    ObjectId = df.ObjectId,
                    FlowId = df.FlowId,
                    ProcessId = df.ProcessId,
                    Source = df.Process.Source
                });
    }
}
