/*
 * Orders the vertices inside each layer to reduce edge crossings between neighbouring layers. Run
 * lets the given layering task assign layers. Sort then records each vertex's position in its
 * layer and sweeps down and up, swapping pairs whenever that lowers crossings against the adjacent
 * fixed layer. Positions live only in VertexIndex, and the layer lists themselves are never
 * reordered. ReducedLayers is built at the end by sorting each layer by those positions.
 */
using System.Collections.Generic;
using System.Linq;
using ValbeRio.Tools.ERD.Diagram.Layout.Structures;
using Diagram.Algorithms;
using Diagram.Layout.Tools;

namespace ValbeRio.Tools.ERD.Diagram.Layout.Tools.Tasks.CrossReducing
{
    public class AdjacentExchangeCrossReduction:CrossingReductionTask
    {
        public LayerAssigmentTask LayerAssigmentTask { get; private set; }
        public List<List<string>> ReducedLayers { get; private set; }
        private Digraph Graph;
        private IDictionary<string, int> VertexIndex;
        

        public void Run(Digraph graph, LayerAssigmentTask layeringMetod)
        {
            Graph = graph;
            LayerAssigmentTask = layeringMetod;
            LayerAssigmentTask.Run(graph);
            Sort();
        }

        void Sort()
        {
            VertexIndex = new Dictionary<string, int>();
            foreach (var layer in LayerAssigmentTask.Layers)
            {
                for (int i = 0; i < layer.Count; ++i)
                {
                    // Dictionary.Add throws if one vertex is listed in two layers.
                    VertexIndex.Add(layer[i], i);
                }
            }

            int maxIter = 100;
            bool res = true;
            // Each round sorts every layer against the layer above it, then against the layer
            // below. Rounds stop when a round swaps nothing, or after 100 rounds.
            while (res && maxIter-- > 0)
            {
                res = false;
                for (int i = 1; i < LayerAssigmentTask.Layers.Count; ++i)
                {
                    res |= SortLayer(i, i - 1);
                }

                for (int i = LayerAssigmentTask.Layers.Count-2; i>=0; --i)
                {
                    res |= SortLayer(i, i + 1);
                }
            }

            ReducedLayers = 
                LayerAssigmentTask.Layers.Select(
                    (layers) => new List<string>(layers.OrderBy(layer => VertexIndex[layer]))).ToList();
        }

        /// <summary>
        /// Repeats passes over all vertex pairs of the layer until a pass makes no swap or 100
        /// passes have run. Returns whether any swap happened at all.
        /// </summary>
        bool SortLayer(int layer, int fixedLayer)
        {
            bool res = true;
            bool matchingDone = false;
            var curLayer = LayerAssigmentTask.Layers[layer];
            int maxIter = 100;
            while (res && maxIter-- > 0)
            {
                res = false;
                for (int i = 0; i < curLayer.Count - 1; ++i)
                    for (int j = i + 1; j < curLayer.Count; ++j)
                    {
                        // Only the VertexIndex entries are exchanged; curLayer keeps its order,
                        // and later comparisons read the new positions through VertexIndex.
                        if (Cross(curLayer[i], curLayer[j], fixedLayer, false) > Cross(curLayer[i], curLayer[j], fixedLayer, true))
                        {
                            res = true;
                            matchingDone = true;
                            var tmp = VertexIndex[curLayer[i]];
                            VertexIndex[curLayer[i]] = VertexIndex[curLayer[j]];
                            VertexIndex[curLayer[j]] = tmp;
                        }
                    }
            }
            return matchingDone;
        }

        /// <summary>
        /// Counts crossings between the edges of i and j toward fixedLayer. It uses the
        /// in-neighbours or out-neighbours, depending on which set's first member lies on that
        /// layer. rev counts as if i and j had traded places. For example, i at 0 and j at 1, with
        /// i's neighbour at 2 and j's at 0, give 1 crossing without rev and 0 with it.
        /// </summary>
        int Cross(string i, string j, int fixedLayer, bool rev)
        {
            ISet<string> fixeds = null;
            ISet<string> others = null;
            if (LayerAssigmentTask.Graph.VertexInEdges[i].Count > 0 && LayerAssigmentTask.VertexLayer[LayerAssigmentTask.Graph.VertexInEdges[i].First()] == fixedLayer)
            {
                fixeds = LayerAssigmentTask.Graph.VertexInEdges[i];
                others = LayerAssigmentTask.Graph.VertexInEdges[j];
            }
            if (LayerAssigmentTask.Graph.VertexOutEdges[i].Count > 0 && LayerAssigmentTask.VertexLayer[LayerAssigmentTask.Graph.VertexOutEdges[i].First()] == fixedLayer)
            {
                fixeds = LayerAssigmentTask.Graph.VertexOutEdges[i];
                others = LayerAssigmentTask.Graph.VertexOutEdges[j];
            }

            if ((VertexIndex[i] > VertexIndex[j]) && !rev || VertexIndex[i] <= VertexIndex[j] && rev)
            {
                var tmp = fixeds;
                fixeds = others;
                others = tmp;
            }

            // If neither neighbour set of i lies on fixedLayer, the pair contributes no crossings.
            if (fixeds == null || others == null)
                return 0;

            int result = 0;
            foreach (var fixedV in fixeds)
            {
                foreach (var otherV in others)
                {
                    result += VertexIndex[otherV] < VertexIndex[fixedV]?1:0;
                }
            }
            return result;
        }
    }
}
