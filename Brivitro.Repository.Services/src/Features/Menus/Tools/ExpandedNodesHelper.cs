/*
 * Decides which tree node ids count as expanded. With expand-all off, the caller's ids are copied.
 * With it on, the forced ids are used, plus root ids in the tree-parameter overload.
 * AppendNodeToExpandedResults adds nodes that have subnodes.
 */
using System.Collections.Generic;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Enums;

namespace Brivitro.Repository.Services.Features.Menus.Tools
{
    public static class ExpandedNodesHelper
    {
        public static void AppendNodeToExpandedResults(bool expandAllNodes
            , MenuNodeDTO node
            , IList<string> expandedNodesId)
        {
            // All three conditions must hold; the Contains check keeps an id from being listed
            // twice.
            if (node.HasSubnodes && expandAllNodes && !expandedNodesId.Contains(node.Id))
                expandedNodesId.Add(node.Id);
        }
        public static List<string> GetExpandedNodesIDs(TreeParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> treeParameters,
            IEnumerable<string> expandedRootIDs, IEnumerable<string> forcedExpandedNodesIDs)
        {
            var results = new List<string>();

            if (!treeParameters.ExpandAllNodes
                && treeParameters.ExpandedNodesIds != null)
            {
                results.AddRange(treeParameters.ExpandedNodesIds);
                return results;
            }

            if (expandedRootIDs != null && treeParameters.ExpandAllNodes)
            {
                results.AddRange(expandedRootIDs);
                // forcedExpandedNodesIDs must be non-null here, since List.AddRange throws on
                // null.
                results.AddRange(forcedExpandedNodesIDs);
                return results;
            }

            // Returns null, not an empty list, when expand-all is off with no ids given, or on
            // with no root ids.
            return null;
        }

        public static List<string> GetExpandedNodesIDs(bool expandAllNodes, IEnumerable<string> expandedNodeIDs, IEnumerable<string> forcedExpandedNodesIDs)
        {
            var results = new List<string>();

            if (!expandAllNodes
                && expandedNodeIDs != null)
            {
                results.AddRange(expandedNodeIDs);
                return results;
            }

            if (expandAllNodes)
            {
                results.AddRange(forcedExpandedNodesIDs);
                return results;
            }

            return null;
        }
    }
}
