/*
 * Extension methods over flow records that find self-referenced flows, meaning both ends lie on
 * the same object with equal ObjectId and ObjectType. They also follow chains of such flows inside
 * one object. The inflow and outflow queries first narrow the flows to one object's
 * self-referenced flows and materialise that list. They then pick the flows that touch the
 * requested column IDs and walk upstream or downstream through CollectLinkedFlows. The result is a
 * list of distinct column IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Repository.Services.SqlServer.Features.DataLineage.Utils
{
    public static class SelfReferencedElementCollector
    {
        /// <summary>
        /// The same ID with a different type does not count as self-referenced.
        /// </summary>
        public static bool GetIsSelfReferenced(this DataColumnsFlows dcf)
        {
            return dcf.Inflow.ObjectId == dcf.Outflow.ObjectId && dcf.Inflow.ObjectType == dcf.Outflow.ObjectType;
        }

        /// <summary>
        /// Also requires that the inflow's process names that same object as its processor.
        /// </summary>
        public static bool GetIsSelfReferencedAndContextIsProcessor(this DataColumnsFlows dcf)
        {
            return dcf.Inflow.ObjectId == dcf.Outflow.ObjectId && dcf.Inflow.ObjectType == dcf.Outflow.ObjectType && 
                   dcf.Inflow.Process.ProcessorId == dcf.Inflow.ObjectId && dcf.Inflow.Process.ProcessorType == dcf.Inflow.ObjectType;
        }

        public static IEnumerable<DataColumnsFlows> GetSelfReferenced(this IEnumerable<DataColumnsFlows> elementFlows)
        {
            return elementFlows.Where(dcf => GetIsSelfReferenced(dcf));
        }

        /// <summary>
        /// Each flow contributes its inflow ID and then its outflow ID, so a shared ID can appear
        /// more than once. Both IDs must be set, or .Value throws.
        /// </summary>
        public static IEnumerable<int> GetSelfReferencedElementIds(this IEnumerable<DataColumnsFlows> elementFlows)
        {
            return GetSelfReferenced(elementFlows)
                .SelectMany(dcf => new List<int>
                        {
                            dcf.InflowColumnId.Value,
                            dcf.OutflowColumnId.Value
                        })
                .ToList();
        }

        /// <summary>
        /// Gets the upstream columns feeding the given columns. Example: with flows A (1→2) and B
        /// (2→3) and columnIds [3], the source is B, the walk finds A, and the result is [1, 2].
        /// </summary>
        public static IList<int> GetSelfReferencedInflowElementIds(
                this IEnumerable<DataColumnsFlows> elementFlows,
                int objectId,
                string objectType,
                IEnumerable<int> columnIds)
        {
            // A null or empty input on either side returns a new empty list.
            if (elementFlows.IsNullOrEmpty()
                || columnIds.IsNullOrEmpty())
            {
                return new List<int>();
            }

            // Materialised once, so the recursive scans do not re-filter the original sequence.
            var selfReferencedFlows = GetSelfReferenced(elementFlows, objectId, objectType)
                .ToList();

            var sourceDcfs = selfReferencedFlows
                .Where(dcf => dcf.OutflowColumnId.HasValue && columnIds.Contains(dcf.OutflowColumnId.Value));

            return sourceDcfs
                .SelectMany(dcf => GetNextElementFlows(dcf, selfReferencedFlows))
                .Select(dcf => dcf.InflowColumnId.Value)
                .Concat(sourceDcfs.Select(dcf => dcf.InflowColumnId.Value))
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// The downstream mirror of the inflow query. Example: with flows A (1→2) and B (2→3) and
        /// columnIds [1], the target is A, the walk finds B, and the result is [3, 2].
        /// </summary>
        public static IEnumerable<int> GetSelfReferencedOutflowElementIds(
                 this IEnumerable<DataColumnsFlows> elementFlows,
                 int objectId,
                 string objectType,
                 IEnumerable<int> columnIds)
        {
            if (elementFlows.IsNullOrEmpty()
                || columnIds.IsNullOrEmpty())
            {
                return Array.Empty<int>();
            }

            var selfReferencedFlows = GetSelfReferenced(elementFlows, objectId, objectType)
                .ToList();

            var targetDcfs = selfReferencedFlows
                .Where(dcf => dcf.InflowColumnId.HasValue && columnIds.Contains(dcf.InflowColumnId.Value));

            // Each target flow gets its own visited set, so a flow reachable from two targets is
            // collected twice. Distinct then removes the repeated IDs.
            return targetDcfs
                .SelectMany(dcf => CollectLinkedFlows(dcf, selfReferencedFlows, true, new HashSet<DataColumnsFlows>()))
                .Select(dcf => dcf.OutflowColumnId.Value)
                .Concat(targetDcfs.Select(dcf => dcf.OutflowColumnId.Value))
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// Recursively gathers flows whose outflow feeds this flow's inflow, deepest first; each flow
        /// is visited once, so cycles end.
        /// </summary>
        private static IEnumerable<DataColumnsFlows> GetNextElementFlows(DataColumnsFlows elementFlow, IList<DataColumnsFlows> allElementFlow)
        {
            if (allElementFlow == null)
            {
                return Array.Empty<DataColumnsFlows>();
            }

            return CollectLinkedFlows(elementFlow, allElementFlow, false, new HashSet<DataColumnsFlows>());
        }

        /// <summary>
        /// With downstream true, a match is a flow whose inflow column equals this flow's outflow
        /// column; with false, the reverse. Calling visited.Add inside Where both tests and marks
        /// each flow. Because ToList runs before the recursion, all direct neighbours are marked
        /// before deeper flows, and the shared set keeps a flow from being returned through a
        /// second path.
        /// </summary>
        private static IEnumerable<DataColumnsFlows> CollectLinkedFlows(DataColumnsFlows elementFlow, IList<DataColumnsFlows> allElementFlow, bool downstream, HashSet<DataColumnsFlows> visited)
        {
            var nextElementFlows = allElementFlow
                .Where(dcf => (downstream
                        ? dcf.InflowColumnId == elementFlow.OutflowColumnId
                        : dcf.OutflowColumnId == elementFlow.InflowColumnId)
                    && visited.Add(dcf))
                .ToList();

            // ToList forces the recursion at this point, so the shared visited set is updated in a
            // fixed order.
            return nextElementFlows
                .SelectMany(dcf => CollectLinkedFlows(dcf, allElementFlow, downstream, visited))
                .Concat(nextElementFlows)
                .ToList();
        }

        /// <summary>
        /// Only the inflow side is checked against the object, because self-referenced flows have
        /// both ends equal.
        /// </summary>
        private static IEnumerable<DataColumnsFlows> GetSelfReferenced(
                IEnumerable<DataColumnsFlows> elementFlows,
                int objectId,
                string objectType)
        {
            return elementFlows.Where(dcf => GetIsSelfReferenced(dcf) && dcf.Inflow.ObjectId == objectId && dcf.Inflow.ObjectType == objectType);
        }
    }
}
