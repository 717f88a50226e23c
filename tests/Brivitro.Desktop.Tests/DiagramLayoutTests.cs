/*
 * Tests the diagram layout pieces: layered crossing reduction on a small directed graph, graph
 * queries, grid and constant-grid placement, and the canvas list that keeps drawing order and
 * passes on changes. Graph builds a Digraph from "from>to" strings. Crossings counts edge
 * crossings between two ordered layers, so the layered test can compare an unordered layer pair
 * with the reduction's result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Diagram.Algorithms;
using Diagram.Layout;
using ValbeRio.Tools.ERD.Canvas;
using ValbeRio.Tools.ERD.Diagram;
using ValbeRio.Tools.ERD.Diagram.Layout.Structures;
using ValbeRio.Tools.ERD.Diagram.Layout.Tools.Exceptions;
using ValbeRio.Tools.ERD.Diagram.Layout.Tools.Tasks.CrossReducing;
using Xunit;
using DiagramModel = ValbeRio.Tools.ERD.Diagram.Diagram;

namespace Brivitro.Desktop.Tests
{
    public class DiagramLayoutTests
    {
        private static Digraph Graph(params string[] edges)
        {
            // Duplicate edges collapse in the sets. Vertices come only from edge ends, so a graph
            // built here never has an isolated vertex.
            var e = new HashSet<Edge>(edges.Select(x => new Edge(x.Split('>')[0], x.Split('>')[1])));
            var v = new HashSet<string>(e.SelectMany(x => new[] { x.From, x.To }).OrderBy(x => x));
            return new Digraph(v, e);
        }

        private static int Crossings(Digraph graph, List<string> upper, List<string> lower)
        {
            var pairs = graph.Edges.Where(x => upper.Contains(x.From) && lower.Contains(x.To))
                .Select(x => (Up: upper.IndexOf(x.From), Down: lower.IndexOf(x.To))).ToList();
            // Every ordered pair of edges is tried, and a pair counts when its upper ends and
            // lower ends are in opposite order. Requiring p.Up < q.Up counts each crossing once
            // and skips edges that share an upper vertex. For upper a, b and lower x, y, a>y is
            // (0, 1) and b>x is (1, 0), giving 1.
            return pairs.SelectMany(p => pairs, (p, q) => p.Up < q.Up && p.Down > q.Down ? 1 : 0).Sum();
        }

        [Fact]
        public void LayeredLayout_PlacesSmallGraphInLayersAndRemovesTheCrossing()
        {
            // a->y and b->x cross when the lower layer is ordered x, y.
            var graph = Graph("a>y", "b>x", "x>z", "y>z");
            var reduction = new AdjacentExchangeCrossReduction();

            // Longest-path layering puts a and b on top, x and y in the middle and z at the
            // bottom; the reduction then orders each layer.
            reduction.Run(graph, new LongestPathLayerAssigment());

            Assert.Equal(3, reduction.ReducedLayers.Count);
            Assert.Equal(new[] { "a", "b" }, reduction.ReducedLayers[0].OrderBy(x => x));
            Assert.Equal(new[] { "x", "y" }, reduction.ReducedLayers[1].OrderBy(x => x));
            Assert.Equal(new[] { "z" }, reduction.ReducedLayers[2]);
            Assert.Equal(1, Crossings(graph, new List<string> { "a", "b" }, new List<string> { "x", "y" }));
            Assert.Equal(0, Crossings(graph, reduction.ReducedLayers[0], reduction.ReducedLayers[1]));
        }

        [Fact]
        public void Digraph_FindsSourcesSinksAndCycles()
        {
            var chain = Graph("a>b", "b>c");
            Assert.Equal(new[] { "a" }, chain.Sources);
            Assert.Equal(new[] { "c" }, chain.Sinks);
            Assert.Equal(new[] { "a", "b", "c" }, chain.GetTopologicalSort());

            var cycle = Graph("a>b", "b>c", "c>b");
            Assert.False(cycle.IsAcyclic());
            Assert.Null(cycle.GetTopologicalSort());
            // The reduction refuses the b-c cycle with GraphCycleException instead of layering it.
            Assert.Throws<GraphCycleException>(() => new AdjacentExchangeCrossReduction().Run(cycle, new LongestPathLayerAssigment()));
        }

        [Fact]
        public void GridLayout_ArrangesNodesInRowsAroundTheirCentre()
        {
            var diagram = new DiagramModel();
            var keys = new List<string>();
            for (int i = 0; i < 7; i++)
            {
                keys.Add("n" + i);
                // The nodes start on a diagonal from (0, 0) to (60, 60), each 100 by 40, so
                // ordering them by Y then X gives n0 to n6.
                diagram.Layers["Nodes"].AddFront("n" + i, new Node(new Point(i * 10, i * 10), new Size(100, 40)));
            }

            // Going by the assertions below, 20 and 10 are the horizontal and vertical gaps and 3
            // is the column count.
            new GridLayout(diagram, 20, 10, 3).Calculate(keys);

            var positions = keys.Select(k => ((Node)diagram.Layers["Nodes"][k]).Position).ToList();
            // 7 nodes in 3 columns: rows of 3, 3 and 1, ordered by their previous Y then X.
            Assert.Equal(new[] { 3, 3, 1 }, positions.GroupBy(p => p.Y).OrderBy(g => g.Key).Select(g => g.Count()));
            // Columns step 100 + 20 = 120 and rows step 40 + 10 = 50. The grid is 3 x 100 + 2 x 20
            // = 340 wide and 3 x 40 + 2 x 10 = 140 high, so its top-left corner is (-140, -40).
            // The first Position lies half a node inside that corner, at (-90, -20).
            Assert.Equal(120, positions[1].X - positions[0].X);
            Assert.Equal(50, positions[3].Y - positions[0].Y);
            // The grid (340 x 140) is centred on the middle of the old positions (30, 30).
            Assert.Equal(new Point(30 - 170 + 50, 30 - 70 + 20), positions[0]);
        }

        [Fact]
        public void ConstGridLayout_GivesEachVertexItsOwnCellAndGuardsItsSizes()
        {
            var layout = new ConstGridLayout { GridCols = 3 };
            var vertices = new List<string> { "a", "b", "c", "d" };

            // The edges form the chain a-b-c-d.
            layout.Calculate(vertices, new List<Edge> { new Edge("a", "b"), new Edge("b", "c"), new Edge("c", "d") });

            Assert.Equal(3, layout.GridRows);
            // Four distinct (Row, Col) pairs mean no two vertices share a cell, and the loop then
            // checks that Grid maps each cell back to its vertex.
            Assert.Equal(4, vertices.Select(v => (layout.VertexCell[v].Row, layout.VertexCell[v].Col)).Distinct().Count());
            foreach (var v in vertices)
                Assert.Equal(v, layout.Grid[layout.VertexCell[v].Row, layout.VertexCell[v].Col]);
            // Assert.Throws matches the exact type, so both setters must throw a plain Exception.
            // A gutter narrower than VertexWidth and a column count of 0 are both refused.
            Assert.Throws<Exception>(() => layout.HorizontalGutter = layout.VertexWidth - 1);
            Assert.Throws<Exception>(() => layout.GridCols = 0);
        }

        [Fact]
        public void CanvasList_KeepsDrawingOrderAndPassesOnChanges()
        {
            var list = new CanvasList<string, IChangeable>();
            var a = new Node(Point.Empty, Size.Empty);
            list.AddFront("a", a);
            list.AddFront("b", new Node(Point.Empty, Size.Empty));
            list.AddFront("c", new Node(Point.Empty, Size.Empty));
            // Adding a key that is already present again is refused with false.
            Assert.False(list.AddFront("a", a));

            list.BringToFront("a");
            list.SendBackward("b");
            var order = new List<string>();
            list.FrontToBackForEach((k, v, it) => order.Add(k));
            // After the three adds, a is brought to the front and b is sent one step back; a, c, b
            // is the resulting front-to-back order.
            Assert.Equal(new[] { "a", "c", "b" }, order);

            int changes = 0;
            list.Changed += (s, e) => changes++;
            a.Position = new Point(5, 5);
            // Moving a node held in the list raises the list's Changed event once.
            Assert.Equal(1, changes);
            list.Remove("a");
            a.Position = new Point(6, 6);
            // Between them, Remove and the later move of the detached node add exactly one change,
            // and Size drops to 2.
            Assert.Equal(2, changes);
            Assert.Equal(2, list.Size);
        }
    }
}
