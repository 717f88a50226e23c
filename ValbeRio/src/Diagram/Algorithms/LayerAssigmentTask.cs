/*
 * Contract with a Run(Digraph) method and getters for a graph, lists of string layers and a
 * string-to-int map.
 */
using System.Collections.Generic;
using ValbeRio.Tools.ERD.Diagram.Layout.Structures;

namespace Diagram.Algorithms
{
    public interface LayerAssigmentTask
    {
        Digraph Graph { get; }
        IList<IList<string>> Layers { get; }
        IDictionary<string, int> VertexLayer { get; }
        void Run(Digraph graph);
    }
}
