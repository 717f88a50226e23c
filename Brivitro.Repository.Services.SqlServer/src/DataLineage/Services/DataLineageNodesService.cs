/*
 * Builds data-lineage neighbour lists for an asset from Entity Framework queries over active data
 * flows. GetFlowData joins the assets (tables, procedures and reports) with the flow rows found
 * for the requested direction, then asks the same flow query again from each neighbour to count
 * that neighbour's own distinct next-hop objects. GetDataLineageObjectFlowsQuery is the shared
 * core: it unions direct and through-processor object flows, optionally adds processor nodes,
 * removes duplicates and applies the documentation-view permission filter. GetContextObject
 * resolves the queried asset itself and throws when it is absent.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Persistence.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings;
using Brivitro.Repository.Services.Features.DataLineage.Interfaces;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Models;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Tools;
using Brivitro.Repository.Services.Features.LinkedAssets.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.DataLineage.Models;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.DataLineage.Services
{
    public partial class DataLineageNodesService : IDataLineageNodesService
    {
        private readonly RepositoryDbContext repositoryContext;
        private readonly ICurrentUserService currentUserService;
        /// <summary>
        /// Short status string that every DataFlows and column-flow filter below compares against,
        /// so inactive rows never reach the lineage.
        /// </summary>
        private readonly string activeStatus = ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Actual);
        /// <summary>
        /// Decides which side of a column flow the processor filter checks: the outflow column for
        /// inflow requests and the inflow column otherwise.
        /// </summary>
        private readonly string inflowDirection = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.IN);
        private readonly IBaseAssetQueryService baseAssetQueryService;
        public DataLineageNodesService(RepositoryDbContext repositoryContext,
            ICurrentUserService currentUserService, IBaseAssetQueryService baseAssetQueryService)
        {
            this.repositoryContext = repositoryContext;
            this.currentUserService = currentUserService;
            this.baseAssetQueryService = baseAssetQueryService;
        }

        public async Task<List<DataLineageNodeQueryModel>> GetFlowData(GetObjectDataLineageBaseQuery query,
            FlowDirectionEnum.Direction direction, IList<DataColumnsFlows> elementFlows, CancellationToken ct)
        {
            // The inner await only builds the query, and ToListAsync then runs it; the
            // cancellation token reaches only that execution.
            var nodes = await (await GetDataLineageNodesQuery(query, direction)).ToListAsync(ct);

            // The join yields one row per matching flow, so an asset reached through two flows
            // appears twice; grouping by id and type lets each asset be counted once.
            var nodesGroups = nodes.GroupBy(node => new { node.Asset.ObjectId, node.Asset.ObjectType })
                .ToDictionary(gr => gr.Key,
                    gr => gr.ToList());

            foreach (var nodesGroup in nodesGroups)
            {
                // Runs one count query per distinct asset, sequentially. Taking the group's first
                // node is enough because GetCountQuery reads only node.Asset.
                var count = await GetChildrenFlowCount(query, direction, elementFlows, nodesGroup.Value.First(), ct);

                // All rows for the same asset share the same count; for example, table 5 reached
                // through flows 10 and 11 gets one count copied to both nodes.
                nodesGroup.Value.ForEach((node) => node.Count = count);
            }

            return nodes;
        }

        public async Task<BaseAssetQueryModel> GetContextObject(GetObjectDataLineageBaseQuery query, CancellationToken ct)
        {
            // Searches the combined tables, procedures and reports by both id and type string, so
            // an id match with a different type does not count.
            var contextObject = await (await GetAllBaseObjectQuery(ct)).Where(asset => asset.ObjectId == query.ObjectId && asset.ObjectType == query.ObjectTypeAsString).FirstOrDefaultAsync(ct);

            if (contextObject is null)
            {
                throw new ObjectNotFoundException($"Object type '{query.ObjectTypeAsString}' with id: '{query.ObjectId}' not found.");
            }

            return contextObject;
        }

        private async Task<int> GetChildrenFlowCount(GetObjectDataLineageBaseQuery query,
            FlowDirectionEnum.Direction direction, IList<DataColumnsFlows> elementFlows, DataLineageNodeQueryModel node, CancellationToken ct)
        {
            // Re-roots the query at the neighbour while keeping the original object as the flow
            // object.
            var countQuery = GetCountQuery(query, elementFlows, node, direction);
            var widerQuery = GetDataLineageObjectFlowsQuery(countQuery, direction);

            // Counts distinct (type, id) pairs, so several flows or processes to the same object
            // add only one to the count.
            return await widerQuery
                .Select(x => new { x.ObjectType, x.ObjectId }).Distinct()
                .CountAsync(ct);
        }

        private GetObjectDataLineageBaseQuery GetCountQuery(GetObjectDataLineageBaseQuery query, IList<DataColumnsFlows> elementFlows, DataLineageNodeQueryModel node, FlowDirectionEnum.Direction direction)
        {
            // Both lists are filtered to flows touching this neighbour; a null result stays null
            // through ?.ToArray() in the builder below.
            var directContextElements = ElementFlowIdsExtractor.GetContextElementsByFlowDirection(elementFlows, direction, node.Asset.ObjectId, node.Asset.ObjectType);
            var throuContextElements = ElementFlowIdsExtractor.GetProcessorContextElementsByFlowDirection(elementFlows, direction, node.Asset.ObjectId, node.Asset.ObjectType);

            // Copies only IncludeProcessors from the caller's query. SetSkipObjectFlows marks this
            // as a counting query; its effect lies inside the query object.
            var countQuery = new GetObjectDataLineageBaseQuery(node.Asset.ObjectId, node.Asset.ObjectType)
                .SetIncludeProcessors(query.IncludeProcessors)
                .SetFlowObject(query.ObjectId, query.ObjectTypeAsString)
                .SetContextObjectFlow(directContextElements?.ToArray())
                .SetProcessorContextObjectFlow(throuContextElements?.ToArray())
                .SetSkipObjectFlows();
            return countQuery;
        }

        private async Task<IQueryable<DataLineageNodeQueryModel>> GetDataLineageNodesQuery(GetObjectDataLineageBaseQuery query,
            FlowDirectionEnum.Direction direction, CancellationToken ct = default)
        {
            var allBaseObjectQuery = await GetAllBaseObjectQuery(ct);
            var flowsQuery = GetDataLineageObjectFlowsQuery(query, direction);

            // An inner join, so flow rows whose object is not among the assets are dropped. Each
            // result keeps the flow's process, flow id and processor flag next to the asset.
            return allBaseObjectQuery
                .Join(flowsQuery, asset => new { asset.ObjectId, asset.ObjectType }, n => new { n.ObjectId, n.ObjectType },
                (asset, dp) => new DataLineageNodeQueryModel
                {
                    Asset = asset,
                    IsProcessor = dp.IsProcessor,
                    ProcessId = dp.ProcessId,
                    FlowId = dp.FlowId,
                    Source = dp.Source
                });
        }

        private IQueryable<QueryModel> GetDataLineageObjectFlowsQuery(GetObjectDataLineageBaseQuery query,
            FlowDirectionEnum.Direction direction)
        {
            var nodeDirection = FlowDirectionEnum.TypeToString(direction);
            // The opposite direction is needed because the queried object's own flow rows run
            // against the direction of the neighbours being looked for.
            var oppositeDirection = FlowDirectionEnum.TypeToString(FlowDirectionEnum.GetOppositeDirection(direction));

            var objectFlowQuery = GetObjectFlowQuery(query, nodeDirection, oppositeDirection);

            // Processor nodes are added only on request; without them only non-processor objects
            // are returned.
            if (query.IncludeProcessors)
            {
                var processorFlowQuery = GetProcessorFlowQuery(query, nodeDirection, oppositeDirection);

                objectFlowQuery = objectFlowQuery.ConcatQuery(processorFlowQuery);
            }

            // Distinct runs before the permission filter, which therefore sees each (object, flow,
            // process) row once.
            return DataLineagePermissionsService.FilterByDocumentationView(objectFlowQuery.Distinct(),
                repositoryContext, currentUserService);
        }
        private IQueryable<DataFlows> GetBaseDataFlowsQuery(string direction)
        {
            var baseFlowsQuery = repositoryContext.DataFlows.Where(df => df.Status == activeStatus);

            // A null direction leaves the query unfiltered by direction, returning active flows of
            // both directions.
            if (direction is not null)
            {
                baseFlowsQuery = baseFlowsQuery.Where(df => df.Direction == direction);
            }

            return baseFlowsQuery;
        }

        private async Task<IQueryable<BaseAssetQueryModel>> GetAllBaseObjectQuery(CancellationToken ct = default)
        {
            var tablesQuery = await baseAssetQueryService.GetTables(null, ct);
            var viewsQuery = await baseAssetQueryService.GetReports(null, ct);
            // Concat keeps duplicates; the order is tables, procedures, then reports. The null
            // argument is passed to each getter unchanged.
            return tablesQuery.Concat(baseAssetQueryService.GetProcedures(null)).Concat(viewsQuery);
        }
        private IQueryable<QueryModel> GetObjectFlowQuery(GetObjectDataLineageBaseQuery query, string direction, string oppositeDirection)
        {
            var directFlowQuery = GetDirectObjectFlowQuery(query, direction, oppositeDirection);
            var throuFlowQuery = GetThrouProcessorQuery(query, direction, oppositeDirection);

            // Drops rows for the queried object itself so it never lists itself as its own
            // neighbour, for example through a process that both reads and writes it.
            var flowQuery = directFlowQuery.Concat(throuFlowQuery)
                .Where(df => !(df.ObjectId == query.ObjectId && df.ObjectType == query.ObjectTypeAsString));

            // Every row from this path is marked as a non-processor node.
            return flowQuery.Select(df => new QueryModel
            {
                ObjectType = df.ObjectType,
                ObjectId = df.ObjectId,
                FlowId = df.FlowId,
                ProcessId = df.ProcessId,
                IsProcessor = false,
                Source = df.Source
            });
        }

        private IQueryable<QueryModel> GetProcessorFlowQuery(GetObjectDataLineageBaseQuery query, string direction, string oppositeDirection)
        {
            // Starts from the queried object's active flows in the opposite direction and moves to
            // the processes that own them.
            var processorsFlowQuery = GetBaseDataFlowsQuery(oppositeDirection)
                .Where(df => df.ObjectId == query.ObjectId && df.ObjectType == query.ObjectTypeAsString)
                .Select(df => df.Process)
                .Where(dp => !dp.DataFlows.Any(df => df.ObjectId == dp.ProcessorId && df.ObjectType == dp.ProcessorType))
                .Where(dp => query.FlowColumnsIds == null || (direction == inflowDirection
                        ? dp.DataFlows.Where(df => df.Direction == oppositeDirection).Any(df => !df.DataColumnsFlowsOutflow.Any(dcf => dcf.Status == activeStatus) || df.DataColumnsFlowsOutflow.Any(dcf => dcf.Status == activeStatus && dcf.Inflow != null && dcf.Outflow != null && dcf.InflowColumnId != null && dcf.OutflowColumnId != null && query.FlowColumnsIds.Any() && query.FlowColumnsIds.Contains((int)dcf.OutflowColumnId)))
                        : dp.DataFlows.Where(df => df.Direction == oppositeDirection).Any(df => !df.DataColumnsFlowsInflow.Any(dcf => dcf.Status == activeStatus) || df.DataColumnsFlowsInflow.Any(dcf => dcf.Status == activeStatus && dcf.Inflow != null && dcf.Outflow != null && dcf.InflowColumnId != null && dcf.OutflowColumnId != null && query.FlowColumnsIds.Any() && query.FlowColumnsIds.Contains((int)dcf.InflowColumnId)))));

            // The processor becomes the node itself. It has no flow id of its own, so FlowId is
            // null and only the process id links it back.
            return processorsFlowQuery.Select(dp => new QueryModel
            {
                ObjectType = dp.ProcessorType,
                ObjectId = dp.ProcessorId,
                FlowId = null,
                ProcessId = dp.ProcessId,
                IsProcessor = true,
                Source = dp.Source
            });
        }
    }
}
