using System.Collections.Generic;
using System.Linq;
using ValbeRio.Tools.ERD.Diagram.Layout.Structures;
using ValbeRio.Tools.ERD.Diagram.Layout.Tools.Exceptions;

namespace Diagram.Algorithms
{
    /// <summary>
    /// Longest-path layering: sources go to layer 0, every other vertex one layer below its
    /// lowest predecessor, so each edge points downwards. Within a layer the vertices keep the
    /// order of the graph's vertex set.
    /// </summary>
    public class LongestPathLayerAssigment : LayerAssigmentTask
    {
        public Digraph Graph { get; private set; }
        public IList<IList<string>> Layers { get; private set; }
        public IDictionary<string, int> VertexLayer { get; private set; }

        public void Run(Digraph graph)
        {
            IList<string> order = graph.GetTopologicalSort();
            if (order == null)
                throw new GraphCycleException("The graph has a cycle and cannot be layered.");

            Graph = graph;
            VertexLayer = new Dictionary<string, int>();
            foreach (var v in order)
                VertexLayer[v] = graph.VertexInEdges[v].Count == 0 ? 0 : graph.VertexInEdges[v].Max(p => VertexLayer[p]) + 1;

            int count = VertexLayer.Count == 0 ? 0 : VertexLayer.Values.Max() + 1;
            Layers = new List<IList<string>>();
            for (int i = 0; i < count; i++)
                Layers.Add(graph.Vertices.Where(v => VertexLayer[v] == i).ToList());
        }
    }
}
