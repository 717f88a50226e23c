/*
 * Declares a step that runs on a Digraph with a layer-assignment task, then exposes layers as
 * nested string lists.
 */
using System.Collections.Generic;
using Diagram.Algorithms;
using ValbeRio.Tools.ERD.Diagram.Layout.Structures;

namespace Diagram.Layout.Tools
{
    public interface CrossingReductionTask
    {
        List<List<string>> ReducedLayers {get;}
        LayerAssigmentTask LayerAssigmentTask { get; }
        void Run(Digraph graph, LayerAssigmentTask layeringMetod);
    }
}
