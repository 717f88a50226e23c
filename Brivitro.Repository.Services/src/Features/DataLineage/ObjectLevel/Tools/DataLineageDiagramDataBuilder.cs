/*
 * Turns a list of lineage result rows into a diagram DTO of nodes and links. BuildDiagramData
 * first prunes the caller's list in place and then builds nodes and links from what remains, so
 * pruned rows reach neither. Links pair each DATA_FLOW row with the PROCESSOR row that shares its
 * ProcessId.
 */
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.DTO;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Tools
{
    public class DataLineageDiagramDataBuilder
    {
        public DataLineageDiagramDTO BuildDiagramData(List<DataLineageDiagramDataResult> results, IEnumerable<DataLineageDistinctModel> currentNodes)
        {
            // Must run before the nodes and links are built, and it changes the passed list, so
            // the caller also sees the pruned rows afterwards.
            FilterNodesThatHasNotFlow(results);

            return new DataLineageDiagramDTO
            {
                Nodes = GetDiagramNodes(results, currentNodes),
                Links = GetDiagramLinks(results)
            };
        }

        private List<DataLineageLinkDTO> GetDiagramLinks(List<DataLineageDiagramDataResult> results)
        {
            List<DataLineageLinkDTO> links = new();
            var linksInQuery = results
                .Where(x => x.Type.Equals("DATA_FLOW") && x.Direction.Equals("IN"));
            var linksOutQuery = results
                .Where(x => x.Type.Equals("DATA_FLOW") && x.Direction.Equals("OUT"));

            links.AddRange(DataLineageLinksBuilder.GetLinksIn(results, linksInQuery));
            links.AddRange(DataLineageLinksBuilder.GetLinksOut(results, linksOutQuery));

            // Sorting by From and then To gives the links a fixed order whatever the order of the
            // input rows.
            return links
                .OrderBy(x => x.From).ThenBy(x => x.To)
                .ToList();
        }

        private List<NodeDTO> GetDiagramNodes(List<DataLineageDiagramDataResult> results, IEnumerable<DataLineageDistinctModel> currentNodes)
        {
            List<NodeDTO> nodes = new();
            var standardNodes = DataLineageNodesBuilder.GetNodes(results, currentNodes);
            var groupNodes = DataLineageNodesBuilder.GetGroupNodes(results);
            nodes.AddRange(standardNodes);
            // A group node is kept only when at least one standard node names its Key as Group, so
            // groups left empty by pruning are dropped.
            nodes.AddRange(groupNodes.Where(x => standardNodes.Any(y => y.Group.Equals(x.Key))));
            return nodes;
        }

        private void FilterNodesThatHasNotFlow(List<DataLineageDiagramDataResult> results)
        {
            var processors = results.Where(res => res.Type == "PROCESSOR");
            var dataFlows = results.Where(res => res.Type == "DATA_FLOW");
            // All is true on an empty sequence, so a processor with no data flows counts as
            // without flow, as does one whose flows all target its own object.
            var processorsWithoutFlow = processors.Where(
                proc => dataFlows.Where(df => df.ProcessId == proc.ProcessId)
                .All(df => df.ObjectId == proc.ObjectId && df.ObjectType == proc.ObjectType));

            results.RemoveAll(res => processorsWithoutFlow.Contains(res));

            // The queries are deferred, so processors is read again after the first removal, and
            // flows of a removed processor go too: processor P on object 5, whose only flow
            // targets object 5, is removed above, and then that flow is removed here.
            var dataFlowsToRemove = dataFlows
                .Where(df => !processors.Any(proc => proc.ProcessId == df.ProcessId));            

            results.RemoveAll(res => dataFlowsToRemove.Contains(res));
        }
    }
}
