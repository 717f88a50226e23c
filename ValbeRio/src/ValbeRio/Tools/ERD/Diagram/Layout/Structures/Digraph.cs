/*
 * Holds a directed graph over string vertices. The constructor builds in-neighbour and
 * out-neighbour sets and the source and sink sets once. Topological order and acyclicity queries
 * are answered from those sets. The order is found with Kahn's method on copies of the neighbour
 * sets, so the graph's own sets stay intact, and the result (or null when there is a cycle) is
 * cached after the first call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValbeRio.Tools.ERD.Diagram.Layout.Structures
{
    public class Digraph
    {
        public ISet<string> Vertices { get; private set; }
        public ISet<Edge> Edges { get; private set; }

        /// <summary>
        /// After the first GetTopologicalSort call this flag is set, and later calls return
        /// TopologicalOrder as stored, which may be null.
        /// </summary>
        bool TopologicalSorted = false;
        IList<string> TopologicalOrder = null;

        public Digraph( ISet<string> v, ISet<Edge> e)
        {
            Vertices = v;
            Edges = e;

            InitAdjacentList();
            InitSinksAndSources();
        }

        public IDictionary<string, ISet<string>> VertexInEdges { get; private set; }
        public IDictionary<string, ISet<string>> VertexOutEdges { get; private set; }

        void InitAdjacentList()
        {
            VertexInEdges = new Dictionary<string, ISet<string>>();
            VertexOutEdges = new Dictionary<string, ISet<string>>();
            foreach (var v in Vertices)
            {
                VertexInEdges[v] = new HashSet<string>();
                VertexOutEdges[v] = new HashSet<string>();
            }
            // Every edge endpoint must be a member of Vertices; otherwise the dictionary lookup
            // throws KeyNotFoundException.
            foreach (var edge in Edges)
            {
                VertexInEdges[edge.To].Add(edge.From);
                VertexOutEdges[edge.From].Add(edge.To);
            }
        }

        public ISet<string> Sources { get; private set; }
        public ISet<string> Sinks { get; private set; }
        /// <summary>
        /// A vertex with no edges at all ends up in both Sources and Sinks.
        /// </summary>
        void InitSinksAndSources()
        {
            Sources = new HashSet<string>();
            Sinks = new HashSet<string>();
            foreach (var v in Vertices)
            {
                if (VertexInEdges[v].Count == 0)
                    Sources.Add(v);
                if (VertexOutEdges[v].Count == 0)
                    Sinks.Add(v);
            }
        }

        public IList<string> GetTopologicalSort()
        {
            if (TopologicalSorted)
                return TopologicalOrder;

            IList<string> topologicalOrder = new List<string>();

            // The stack starts with all sources. Popping a vertex deletes its out-edges from the
            // copies and pushes any neighbour that is left with no in-edges.
            var S = new Stack<string>(Sources);
            var VertexInEdgesAux = VertexInEdges.ToDictionary(x => x.Key, x => new HashSet<string>(x.Value));
            var VertexOutEdgesAux = VertexOutEdges.ToDictionary(x => x.Key,x => new HashSet<string>(x.Value));
            while (S.Count > 0)
            {
                var n = S.Pop();
                topologicalOrder.Add(n);
                for (int i = VertexOutEdgesAux[n].Count - 1; i >= 0; --i)
                {
                    var m = VertexOutEdgesAux[n].ElementAt(i);
                    VertexOutEdgesAux[n].Remove(m);
                    VertexInEdgesAux[m].Remove(n);
                    if (VertexInEdgesAux[m].Count == 0)
                        S.Push(m);
                }
            }

            // A leftover out-edge means some vertex never lost all its in-edges, which is a cycle.
            // For example, a→b, b→a plus a lone c gives the order [c] with both edges remaining,
            // so null is stored.
            bool cycle = VertexOutEdgesAux.Where(x => x.Value.Count > 0).Count() > 0;
            
            TopologicalSorted = true;
            TopologicalOrder =  cycle ? null : topologicalOrder;

            return TopologicalOrder;
        }

        public bool IsAcyclic()
        {
            return (GetTopologicalSort() != null);
        }
    }

    public struct Edge
    {
        public string From;
        public string To;

        public Edge(string from, string to)
        {
            From = from;
            To = to;
        }
    }
}
