/*
 * Turns lineage query rows into diagram nodes. GetNodes keeps one node per name and object id key
 * and marks the nodes that match the current context. Each node's schema visibility comes from its
 * own settings plus a context flag, which GetContextShowShema derives from the context rows.
 * GetNodeGroup puts a row in the PROCESSOR, IN or OUT group. GetGroupNodes builds database-level
 * group nodes with one node per key.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.DataLineage.Creators;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Builders;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.DTO;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Tools;

public static class DataLineageNodesBuilder
{
    /// <summary>
    /// These values are matched against row Type and Direction with string Equals, which is
    /// case-sensitive.
    /// </summary>
    public const string PROCESSOR = "PROCESSOR";
    public const string DATA_FLOW_IN = "IN";
    public const string DATA_FLOW_OUT = "OUT";

    public static IEnumerable<NodeDTO> GetNodes(List<DataLineageDiagramDataResult> results, IEnumerable<DataLineageDistinctModel> currentNodes)
    {
        NodeDTOBuilder builder = new NodeDTOBuilder();
        var nodesList = new List<NodeDTO>();

        bool contextShowSchema = GetContextShowShema(results, currentNodes);
        foreach (var node in results)
        {
            string group = GetNodeGroup(results, node);

            var key = DataLineageKeyCreator.GetKey(node.Name, node.ObjectId);

            // The first row with a given key wins, and later rows with the same key are skipped.
            // The check is a linear scan over the nodes added so far.
            var existingNode = nodesList.Any(x => x.Key.Equals(key));
            if (!existingNode)
            {

                bool showSchema = ShowSchemaService.GetContextShowSchema(node.ShowSchema,
                    node.ShowSchemaOverride, contextShowSchema);

                // A null currentNodes means no node is a context element. A match needs both the
                // id and the class to agree.
                bool isContextElement = currentNodes != null && currentNodes.Any(y => y.Id == node.ObjectId && y.Class.Equals(node.ObjectClass));
                NodeDTO nodeDTO = builder.Build(node, showSchema, isContextElement);
                nodeDTO.HasInflow = node.HasInfowProcess;
                nodeDTO.HasOutflow = node.HasOutflowProcess;

                nodesList.Add(nodeDTO);
            }

        }

        // Nodes are sorted by group first and then by key.
        return nodesList.OrderBy(x => x.Group).ThenBy(x => x.Key);
    }

    public static string GetNodeGroup(List<DataLineageDiagramDataResult> results, DataLineageDiagramDataResult node)
    {
        // A non-processor row still falls into PROCESSOR when any row with the same object id is a
        // processor.
        if (!node.Type.Equals(PROCESSOR) && !results.Any(x => x.ObjectId == node.ObjectId && x.Type.Equals(PROCESSOR)))
        {
            // OUT is chosen only when the object has both IN and OUT rows with the same id and
            // class. For example, object 7 with rows IN and OUT gets OUT. With only an IN row it
            // keeps its own Direction, which may be null.
            if (!results.Any(x => x.ObjectId == node.ObjectId && x.ObjectClass.Equals(node.ObjectClass) && x.Direction?.Equals(DATA_FLOW_IN) == true)
                || !results.Any(x => x.ObjectId == node.ObjectId && x.ObjectClass.Equals(node.ObjectClass) && x.Direction?.Equals(DATA_FLOW_OUT) == true))
            {
                return node.Direction;
            }
            return DATA_FLOW_OUT;
        }
        return PROCESSOR;
    }

    public static IEnumerable<NodeDTO> GetGroupNodes(List<DataLineageDiagramDataResult> results)
    {
        var builder = new NodeDTOBuilder();
        var nodesList = new List<NodeDTO>();

        // Distinct compares every property of the anonymous type, including Key and ProcessId. One
        // database can therefore yield several nodes here before the grouping below.
        foreach (var node in results
            .Select(x => new
            {
                DisplayName = x.DatabaseTitle,
                Type = x.DatabaseType,
                x.DatabaseId,
                ObjectClass = x.DatabaseClass,
                Key = x.Direction ?? PROCESSOR,
                ProcessId = x.ProcessId
            }).Distinct())
        {
            nodesList.Add(builder.BuildGroupNode(node.DisplayName, node.DatabaseId, 
                ClassService.GetClass(node.ObjectClass), DbmsService.GetDbms(node.Type)));
        };

        // Only one group node per key (database title and id) is kept, the first in row order.
        return nodesList
            .GroupBy(x => x.Key)
            .Select(x => x.FirstOrDefault())
            .OrderBy(x => x.Key);
    }

    private static bool GetContextShowShema(List<DataLineageDiagramDataResult> results, 
        IEnumerable<DataLineageDistinctModel> currentNodes)
    {
        // Returns true if any row for a context element has schema shown. It returns false when
        // currentNodes is null or matches nothing.
        return results.Where(res => currentNodes != null && currentNodes.Any(cn => cn.Id == res.ObjectId && cn.Class.Equals(res.ObjectClass)))
            .Any(obj => ShowSchemaService.GetShowSchema(obj.ShowSchema, obj.ShowSchemaOverride));
    }
}
