/*
 * Walks the lineage graph from one edge, forward or backward, to the ends of every path it can
 * reach. Each public method only picks how an edge links to its neighbour and then hands off to
 * one shared depth-first recursion. That recursion returns the edges that have no further
 * neighbour. A single visited set is created per call and shared by every branch of that walk.
 */
using Brivitro.Application.Features.DataLineage.Models.DataSourceLineage;
using Brivitro.Helpers.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Application.Features.DataLineage.Tools {
    public static class DataLineageFlowIterator {
        public static IList<DataLineageContextDataFlow> IterateLeftToRightFlowsAndFindLastFlows(this IList<DataLineageContextDataFlow> allFlows,
            DataLineageContextDataFlow flowToCheck) {
            if (allFlows.IsNullOrEmpty()) {
                return new List<DataLineageContextDataFlow>();
            }
            // Forward link: a candidate continues flowToCheck when it starts at the object where
            // flowToCheck ends. Objects are compared by id and type only, not by database id.
            Func<DataLineageContextDataFlow, DataLineageContextDataFlow, bool> flowFinderExpression
                = (currFlow, c) => currFlow.InflowObjectId == c.OutflowObjectId && currFlow.InflowObjectType == c.OutflowObjectType;

            // Example: with edges A==>B, B==>C and B==>D, starting at A==>B returns B==>C and
            // B==>D. ToList makes the lazily built recursion run at once.
            return IterateFlowsRecursive(allFlows, flowToCheck, flowFinderExpression, new HashSet<DataLineageContextDataFlow>()).ToList();
        }

        public static IList<DataLineageContextDataFlow> IterateRightToLeftFlowsAndFindFirstFlows(this IList<DataLineageContextDataFlow> allFlows,
            DataLineageContextDataFlow flowToCheck) {
            if (allFlows.IsNullOrEmpty()) {
                return new List<DataLineageContextDataFlow>();
            }
            // Backward link, the mirror of the forward one: a candidate precedes flowToCheck when
            // it ends at the object where flowToCheck starts.
            Func<DataLineageContextDataFlow, DataLineageContextDataFlow, bool> flowFinderExpression
                = (currFlow, c) => currFlow.OutflowObjectId == c.InflowObjectId && currFlow.OutflowObjectType == c.InflowObjectType;

            return IterateFlowsRecursive(allFlows, flowToCheck, flowFinderExpression, new HashSet<DataLineageContextDataFlow>()).ToList();
        }

        private static IEnumerable<DataLineageContextDataFlow> IterateFlowsRecursive(IList<DataLineageContextDataFlow> allFlows,
            DataLineageContextDataFlow flowToCheck,
            Func<DataLineageContextDataFlow, DataLineageContextDataFlow, bool> flowFinderExpression,
            HashSet<DataLineageContextDataFlow> alreadyVisitedFlows) {

            // An edge reached again through another path is returned at most once. An edge whose
            // neighbours have all been visited adds nothing, so for the edges A==>B and B==>A the
            // result is empty.
            if (alreadyVisitedFlows.Contains(flowToCheck)) {
                // Skip Flows that already being processed and visited to avoid endless recursion
                return Array.Empty<DataLineageContextDataFlow>();
            }
            alreadyVisitedFlows.Add(flowToCheck);
            var allFoundFlowIterationCandidates = allFlows.Where(flow => flowFinderExpression.Invoke(flow, flowToCheck)).ToList();

            if (allFoundFlowIterationCandidates.Count == 0) {
                // Only Return the flow that was previously provided because if there is no other flow anyone provided this one has to be first or last
                return new[] { flowToCheck };
            }

            return allFoundFlowIterationCandidates.SelectMany(childFlowToCheck => IterateFlowsRecursive(allFlows,
                    childFlowToCheck,
                    flowFinderExpression,
                    alreadyVisitedFlows));
        }
    }
}
