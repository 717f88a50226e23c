/*
 * Reads column-level flow rows for one object from the repository database, in up to three rounds.
 * GetElementFlows first runs GetQuery to fetch the active rows whose inflow or outflow end is the
 * object, or, when processors are included, whose end belongs to a process the object runs. It
 * then uses the column ids on those rows to find rows whose two ends sit on the same object.
 * Finally it uses those self-referenced rows to fetch the rows that continue from them. Each round
 * is awaited before the next, because it takes the previous round's rows as input.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DataLineage.Interfaces.Queries;
using Brivitro.Repository.Services.Features.DataLineage.Models.Queries;
using Brivitro.Repository.Services.SqlServer.Features.DataLineage.Utils;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using static Brivitro.Shared.Enums.FlowDirectionEnum;
using static Brivitro.Shared.Enums.ObjectStatusEnum;

namespace Brivitro.Repository.Services.SqlServer.Features.DataLineage.Services.Queries
{
    public class DataColumnsFlowsQueryService : IDataColumnsFlowsQueryService
    {
        private readonly RepositoryDbContext repositoryContext;

        /// <summary>
        /// Computed once per instance from ObjectStatus.Actual. Every query compares it with the
        /// Status of the column flow and, where checked, of its ends and processes, so rows with
        /// any other status are dropped.
        /// </summary>
        private readonly string activeStatus = StatusToShortString(ObjectStatus.Actual);

        public DataColumnsFlowsQueryService(RepositoryDbContext repositoryContext)
        {
            this.repositoryContext = repositoryContext;
        }

        /// <summary>
        /// If the first round finds nothing, returns an empty list without running the other two
        /// queries. Otherwise the three lists are concatenated in the order main, self-referenced,
        /// continued, and a row found by more than one round appears once per round.
        /// </summary>
        public async Task<List<DataColumnsFlows>> GetElementFlows(GetElementFlowsQuery query, CancellationToken ct)
        {
            List<DataColumnsFlows> elementFlows = await GetQuery(query).AsNoTracking().ToListAsync(ct);
            if (!elementFlows.Any())
            {
                return [];
            }

            // Must run before the continued lookup, which takes both the first-round rows and
            // these rows as input.
            List<DataColumnsFlows> selfReferencedFlows = await GetSelfReferencedFlows(query, elementFlows, ct);
            List<DataColumnsFlows> continuedFlows = await GetSelfReferencedContinuedFlows(query, elementFlows, selfReferencedFlows, ct);

            return [.. elementFlows, .. selfReferencedFlows, .. continuedFlows];
        }

        private async Task<List<DataColumnsFlows>> GetSelfReferencedContinuedFlows(GetElementFlowsQuery query, IEnumerable<DataColumnsFlows> contextElementFlows, IEnumerable<DataColumnsFlows> selfReferencedFlows, CancellationToken ct)
        {
            // SelfReferencedElementCollector decides which first-round rows qualify. Their column
            // ids seed the next lookup together with the rows that GetSelfReferencedFlows
            // returned.
            IEnumerable<DataColumnsFlows> selfReferencedElements = contextElementFlows.Where(ef => SelfReferencedElementCollector.GetIsSelfReferenced(ef));

            if (!selfReferencedFlows.Any() && !selfReferencedElements.Any())
            {
                return [];
            }

            // For example, a self-referenced row from column 20 to column 30 adds 30 to
            // inflowColumnIds and 20 to outflowColumnIds. A qualifying first-round row contributes
            // its inflow column here and its outflow column below.
            IEnumerable<int> inflowColumnIds = selfReferencedElements.Select(ef => ef.InflowColumnId!.Value).Concat(selfReferencedFlows.Select(ef => ef.OutflowColumnId!.Value)).Distinct();
            IEnumerable<int> outflowColumnIds = selfReferencedElements.Select(ef => ef.OutflowColumnId!.Value).Concat(selfReferencedFlows.Select(ef => ef.InflowColumnId!.Value)).Distinct();

            // With both flags set, this returns early only if both id lists are empty. With one
            // flag set, it returns early only if that direction's list is empty. With neither flag
            // set, nothing matches here, and the two branches below are skipped.
            if ((query.GetOutflow && query.GetInflow && !outflowColumnIds.Any() && !inflowColumnIds.Any())
                || (query.GetOutflow && !query.GetInflow && !outflowColumnIds.Any())
                || (!query.GetOutflow && query.GetInflow && !inflowColumnIds.Any()))
            {
                return [];
            }

            List<DataColumnsFlows> continuedFlows = [];

            if (query.GetInflow)
            {
                // Built from the caller's query and the inflow ids, then passed through
                // AppendDirection with Direction.IN. GetQuery filters with whatever flags this
                // derived query holds.
                var inflowQuery = new GetElementFlowsQuery(query, inflowColumnIds)
                    .AppendDirection(FlowDirectionEnum.Direction.IN);

                continuedFlows.AddRange(await GetQuery(inflowQuery).ToListAsync(ct));
            }

            if (query.GetOutflow)
            {
                // Same as the inflow branch, using the outflow ids and Direction.OUT. Its rows are
                // appended after any inflow rows.
                var outflowQuery = new GetElementFlowsQuery(query, outflowColumnIds)
                    .AppendDirection(FlowDirectionEnum.Direction.OUT);

                continuedFlows.AddRange(await GetQuery(outflowQuery).ToListAsync(ct));
            }

            return continuedFlows;
        }

        /// <summary>
        /// Not async: it returns either a completed empty list or the database task unchanged. For
        /// example, with no column filter, a context row from column 10 to column 20 puts 10 into
        /// outflowColumnIds and 20 into inflowColumnIds.
        /// </summary>
        private Task<List<DataColumnsFlows>> GetSelfReferencedFlows(GetElementFlowsQuery query, IEnumerable<DataColumnsFlows> contextElementFlows, CancellationToken ct)
        {
            // A row is used here only when its outflow column passes FilterContextObjectColumnIds.
            // A null filter lets every row through.
            List<int> outflowColumnIds = contextElementFlows
                                            .Where(ef => query.FilterContextObjectColumnIds == null || query.FilterContextObjectColumnIds.Contains(ef.OutflowColumnId!.Value))
                                            .Select(ef => ef.InflowColumnId!.Value)
                                            .Distinct()
                                            .ToList();

            List<int> inflowColumnIds = contextElementFlows
                                            .Where(ef => query.FilterContextObjectColumnIds == null || query.FilterContextObjectColumnIds.Contains(ef.InflowColumnId!.Value))
                                            .Select(ef => ef.OutflowColumnId!.Value)
                                            .Distinct()
                                            .ToList();

            if ((query.GetOutflow && query.GetInflow && !inflowColumnIds.Any() && !outflowColumnIds.Any())
                || (query.GetOutflow && !query.GetInflow && !inflowColumnIds.Any()) // We are only looking for outflow elements meaning we need to find self referencing ones based solely on inflow ones
                || (!query.GetOutflow && query.GetInflow && !outflowColumnIds.Any())) // We are only looking for inflow elements meaning we need to find self referencing ones based solely on outflow ones
            {
                return Task.FromResult(new List<DataColumnsFlows>());
            }

            // Arguments bind by position, so outflowColumnIds arrives as the callee's
            // inflowColumnIds and inflowColumnIds as its outflowColumnIds. In the example, under
            // GetOutflow this matches self-referenced rows whose InflowColumnId is 20.
            return GetSelfeReferencedFlowsQuery(query, outflowColumnIds, inflowColumnIds).ToListAsync(ct);
        }

        /// <summary>
        /// Matches active rows whose inflow and outflow ends have the same object id and type.
        /// Under GetOutflow a row is kept when its inflow column is in the second list; under
        /// GetInflow, when its outflow column is in the first list.
        /// </summary>
        private IQueryable<DataColumnsFlows> GetSelfeReferencedFlowsQuery(GetElementFlowsQuery query, IEnumerable<int> inflowColumnIds, IEnumerable<int> outflowColumnIds)
        {
            // Status is checked only on the column flow itself, not on its two ends or their
            // processes.
            return repositoryContext.DataColumnsFlows
                    .Where(dcf => dcf.Status == activeStatus
                        && dcf.Inflow != null
                        && dcf.Outflow != null
                        && dcf.InflowColumnId != null
                        && dcf.OutflowColumnId != null
                        && dcf.Inflow.ObjectId == dcf.Outflow.ObjectId
                        && dcf.Inflow.ObjectType == dcf.Outflow.ObjectType
                        && ((query.GetOutflow && outflowColumnIds.Contains(dcf.InflowColumnId.Value))
                            || (query.GetInflow && inflowColumnIds.Contains(dcf.OutflowColumnId.Value))))
                    .Select(GetDataElementFlowsQueryProjection);
        }

        /// <summary>
        /// Returns active rows with both ends and both column ids present, matched in four ways.
        /// Under GetOutflow, the query object is the inflow end, or it is the processor of the
        /// inflow end's process. Under GetInflow, the same two cases apply to the outflow end. The
        /// column filters apply separately to direct matches and to processor matches.
        /// </summary>
        private IQueryable<DataColumnsFlows> GetQuery(GetElementFlowsQuery query)
        {
            return repositoryContext.DataColumnsFlows
                .Where(dcf => dcf.Status == activeStatus
                    && dcf.Inflow != null
                    && dcf.Outflow != null
                    && dcf.InflowColumnId != null
                    && dcf.OutflowColumnId != null
                    && ((query.GetOutflow
                        // Context element is an inflow
                        && (((query.FilterContextObjectColumnIds == null || query.FilterContextObjectColumnIds.Contains(dcf.InflowColumnId.Value))
                            && dcf.Inflow.ObjectId == query.ObjectId && dcf.Inflow.ObjectType == query.ObjectType && dcf.Inflow.Status == activeStatus)
                        // Context element is an inflow processor
                        || (query.IncludeProcessors
                            && (query.FilterProcessorContextObjectColumnIds == null || query.FilterProcessorContextObjectColumnIds.Contains(dcf.InflowColumnId.Value))
                            && dcf.Inflow.Process.ProcessorId == query.ObjectId && dcf.Inflow.Process.ProcessorType == query.ObjectType
                            && dcf.Inflow.Process.Status == activeStatus
                            && !(dcf.Outflow.ObjectId == query.ObjectId && dcf.Outflow.ObjectType == query.ObjectType))
                        )
                    ) || (query.GetInflow
                    // Context element is an outflow
                    && (((query.FilterContextObjectColumnIds == null || query.FilterContextObjectColumnIds.Contains(dcf.OutflowColumnId.Value))
                            && dcf.Outflow.ObjectId == query.ObjectId && dcf.Outflow.ObjectType == query.ObjectType && dcf.Outflow.Status == activeStatus)
                        // Context element is an outflow processor
                        || (query.IncludeProcessors && (query.FilterProcessorContextObjectColumnIds == null || query.FilterProcessorContextObjectColumnIds.Contains(dcf.OutflowColumnId.Value))
                          && dcf.Outflow.Process.ProcessorId == query.ObjectId && dcf.Outflow.Process.ProcessorType == query.ObjectType
                          && dcf.Outflow.Process.Status == activeStatus
                          && !(dcf.Inflow.ObjectId == query.ObjectId && dcf.Inflow.ObjectType == query.ObjectType)))
                        ))
                )
                .Where(dcf => !query.DisableSelfReferenced || !(dcf.Inflow.ObjectId == query.ObjectId && dcf.Inflow.ObjectType == query.ObjectType && dcf.Outflow.ObjectId == query.ObjectId && dcf.Outflow.ObjectType == query.ObjectType))
                .Select(GetDataElementFlowsQueryProjection);
        }

        /// <summary>
        /// Builds new DataColumnsFlows objects with only the listed members. No Status is set on
        /// the flow, its ends or their processes, so callers cannot read status from the result. An
        /// end is projected only when present, but its Process is always constructed from the end's
        /// process columns.
        /// </summary>
        private static Expression<Func<DataColumnsFlows, DataColumnsFlows>> GetDataElementFlowsQueryProjection => dcf => new DataColumnsFlows
        {
            DataColumnsFlowId = dcf.DataColumnsFlowId,

            Inflow = dcf.Inflow != null ? new DataFlows
            {
                FlowId = dcf.Inflow.FlowId,
                ObjectId = dcf.Inflow.ObjectId,
                ObjectType = dcf.Inflow.ObjectType,
                Process = new DataProcesses
                {
                    ProcessId = dcf.Inflow.Process.ProcessId,
                    ProcessorId = dcf.Inflow.Process.ProcessorId,
                    ProcessorType = dcf.Inflow.Process.ProcessorType
                }
            } : null,
            InflowColumnId = dcf.InflowColumnId,
            InflowColumnType = dcf.InflowColumnType,

            Outflow = dcf.Outflow != null ? new DataFlows
            {
                FlowId = dcf.Outflow.FlowId,
                ObjectId = dcf.Outflow.ObjectId,
                ObjectType = dcf.Outflow.ObjectType,
                Process = new DataProcesses
                {
                    ProcessId = dcf.Outflow.Process.ProcessId,
                    ProcessorId = dcf.Outflow.Process.ProcessorId,
                    ProcessorType = dcf.Outflow.Process.ProcessorType
                }
            } : null,
            OutflowColumnId = dcf.OutflowColumnId,
            OutflowColumnType = dcf.OutflowColumnType,

            Transformation = dcf.Transformation,
            Description = dcf.Description,
            Source = dcf.Source
        };
    }
}
