/*
 * Flattens cached lineage rows into plain source-to-target edges so the other lineage tools can
 * walk them the same way. Normalize maps each CacheDataFlows row to zero, one or two
 * DataLineageContextDataFlow edges through three private builders, and then joins the edges from
 * all rows into one list. A processor row is split around its processor, while any other row is
 * copied as a single edge.
 */
using Brivitro.Application.Features.DataLineage.Models.DataSourceLineage;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Application.Features.DataLineage.Tools {
    public static class DataLineageCacheFlowNormalizer {
        /// <summary>
        /// CacheDataFlows treats processors as apart object but to properly perform recursive calls
        /// that processor objects need to be merged separately to inflow and outflows of processor.
        /// So CacheDataFlows always has 2 connections inflow==>processor and processor==>outflow that needs normalization.
        /// After the Normalization it does not affect other methods of iterating flows.
        /// </summary>
        public static IList<DataLineageContextDataFlow> Normalize(this IEnumerable<CacheDataFlows> flows) {
            // SelectMany flattens the per-row lists, so a row that yields an empty list drops out
            // of the result and leaves no gap.
            return flows.SelectMany(flow => {
                var mapped = new List<DataLineageContextDataFlow>();
                // A processor row P with inflow A and outflow B becomes two edges: P==>B from the
                // first branch and A==>P from the second. With only one side set it yields just
                // that side's edge, and with neither side set it yields none.
                if (flow.IsProcessorFlow) {
                    if (flow.OutflowObjectId != null && flow.OutflowObjectDatabaseId != null) {
                        mapped.Add(NormalizeProcessorAsInflow(flow));
                    }
                    if (flow.InflowObjectId != null && flow.InflowObjectDatabaseId != null) {
                        mapped.Add(NormalizeProcessorAsOutflow(flow));
                    }
                } else {
                    // A plain row is kept only when all four ids are present, because
                    // NormalizeObject reads each of them through .Value, which throws when the id
                    // has no value.
                    if (flow.InflowObjectId != null && flow.InflowObjectDatabaseId != null
                     && flow.OutflowObjectId != null && flow.OutflowObjectDatabaseId != null) {
                        mapped.Add(NormalizeObject(flow));
                    }
                }
                return mapped;
            })
            .ToList();
        }

        /// <summary>
        /// Builds the processor==&gt;outflow edge. The processor takes the inflow slot, so an edge
        /// that ends at the processor links to this one.
        /// </summary>
        private static DataLineageContextDataFlow NormalizeProcessorAsInflow(CacheDataFlows flow) {
            return new DataLineageContextDataFlow() {
                InflowObjectDatabaseId = flow.ProcessorDatabaseId,
                InflowObjectId = flow.ProcessorId,
                InflowObjectType = flow.ProcessorType,
                OutflowObjectDatabaseId = flow.OutflowObjectDatabaseId!.Value,
                OutflowObjectId = flow.OutflowObjectId!.Value,
                OutflowObjectType = flow.OutflowObjectType
            };
        }

        /// <summary>
        /// Builds the inflow==&gt;processor edge, the mirror of NormalizeProcessorAsInflow, with
        /// the processor in the outflow slot.
        /// </summary>
        private static DataLineageContextDataFlow NormalizeProcessorAsOutflow(CacheDataFlows flow) {
            return new DataLineageContextDataFlow() {
                InflowObjectDatabaseId = flow.InflowObjectDatabaseId!.Value,
                InflowObjectId = flow.InflowObjectId!.Value,
                InflowObjectType = flow.InflowObjectType,
                OutflowObjectDatabaseId = flow.ProcessorDatabaseId,
                OutflowObjectId = flow.ProcessorId,
                OutflowObjectType = flow.ProcessorType
            };
        }

        private static DataLineageContextDataFlow NormalizeObject(CacheDataFlows flow) {
            return new DataLineageContextDataFlow() {
                InflowObjectDatabaseId = flow.InflowObjectDatabaseId!.Value,
                InflowObjectId = flow.InflowObjectId!.Value,
                InflowObjectType = flow.InflowObjectType,
                OutflowObjectDatabaseId = flow.OutflowObjectDatabaseId!.Value,
                OutflowObjectId = flow.OutflowObjectId!.Value,
                OutflowObjectType = flow.OutflowObjectType
            };
        }
    }
}
