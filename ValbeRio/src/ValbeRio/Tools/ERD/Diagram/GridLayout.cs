/*
 * Snaps diagram nodes onto a regular grid while keeping their rough arrangement. Calculate derives
 * the grid size, then a cell rectangle centred on the nodes' current positions, then assigns each
 * node a cell. Keys are sorted by Y, cut into rows, and each row is sorted by X. Positions are
 * read and written through the diagram's "Nodes" layer and are treated as node centres.
 */
using ValbeRio.Tools.ERD.Canvas;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ValbeRio.Tools.ERD.Diagram
{
    public class GridLayout
    {
        Diagram Graph;
        int HorizontalGap;
        int VerticalGap;
        /// <summary>
        /// Null or non-positive means choose automatically. Once CalcGridSize picks a value it is
        /// stored here, so later Calculate calls reuse that column count.
        /// </summary>
        int? Columns;
        int Rows;
        List<string> NodesKeys;

        Rectangle Rect;

        public GridLayout(Diagram diagram, int horizontalGap, int verticalGap, int? columns = null)
        {
            Graph = diagram;
            HorizontalGap = horizontalGap;
            VerticalGap = verticalGap;
            Columns = columns;
        }

        /// <summary>
        /// An empty key list leaves every node untouched. The three steps must run in this order:
        /// CalcRect needs Rows and Columns, and ArrangeNodes needs Rect.
        /// </summary>
        public void Calculate(List<string> nodesKeys)
        {
            if (nodesKeys.Count <= 0)
                return;
            NodesKeys = nodesKeys;
            CalcGridSize();
            CalcRect();
            ArrangeNodes();
        }

        void ArrangeNodes()
        {
            List<string> nodesKeys = new List<string>(NodesKeys);
            nodesKeys.Sort(delegate (string a, string b) {
                Node aNode = Graph.Layers["Nodes"][a] as Node;
                Node bNode = Graph.Layers["Nodes"][b] as Node;
                return aNode.Position.Y - bNode.Position.Y;
            });
            string[,] grid = new string[Rows, Columns.Value];
            for (int i = 0; i < Rows; i++)
            {
                // The last row may be short; cols limits the copy so the remaining grid cells stay
                // null and UpdatePosition skips them.
                int cols = Math.Min(Columns.Value, nodesKeys.Count);
                List<string> rowKeys = nodesKeys.Take(Columns.Value).ToList();
                nodesKeys.RemoveRange(0, cols);
                rowKeys.Sort(delegate (string a, string b) {
                    Node aNode = Graph.Layers["Nodes"][a] as Node;
                    Node bNode = Graph.Layers["Nodes"][b] as Node;
                    return aNode.Position.X - bNode.Position.X;
                });
                for (int j = 0; j < cols; j++)
                    grid[i, j] = rowKeys[j];
            }
            UpdatePosition(grid);
        }

        void UpdatePosition(string[,] grid)
        {
            for (int i = 0; i < Rows; i++)
                for (int j = 0; j < Columns.Value; j++)
                {
                    var key = grid[i, j];
                    if (key == null)
                        continue;
                    var node = Graph.Layers["Nodes"][key] as Node;
                    node.Position = CellToPosition(i, j);
                }
        }

        /// <summary>
        /// Returns the centre of a cell: with Rect.X = 0, width 100 and gap 20, column 2 maps to 0
        /// + 50 + 200 + 40 = 290.
        /// </summary>
        Point CellToPosition(int row, int col)
        {
            return new Point(Rect.X + Rect.Width / 2 + Rect.Width * col + HorizontalGap * col,
                Rect.Y + Rect.Height / 2 + Rect.Height * row + VerticalGap * row);
        }

        /// <summary>
        /// Cell size is the largest node width and height. Rect's location is the top-left corner
        /// of the whole grid block, placed so the block is centred on the midpoint of the nodes'
        /// current position range; its size is one cell.
        /// </summary>
        void CalcRect()
        {
            int aWidth = 0, aHeight = 0;
            Point min = new Point(int.MaxValue, int.MaxValue), max = new Point(int.MinValue, int.MinValue);
            foreach (var key in NodesKeys)
            {
                if (key == null)
                    continue;
                var node = Graph.Layers["Nodes"][key] as Node;
                aWidth = Math.Max(aWidth, node.Size.Width);
                aHeight = Math.Max(aHeight, node.Size.Height);
                min.X = Math.Min(min.X, node.Position.X);
                min.Y = Math.Min(min.Y, node.Position.Y);
                max.X = Math.Max(max.X, node.Position.X);
                max.Y = Math.Max(max.Y, node.Position.Y);
            }
            int totalWidth = aWidth * Columns.Value + HorizontalGap * (Columns.Value - 1);
            int totalHeight = aHeight * Rows + VerticalGap * (Rows - 1);
            int centerX = (min.X + max.X) / 2;
            int centerY = (min.Y + max.Y) / 2;
            Rect = new Rectangle(centerX - totalWidth / 2, centerY - totalHeight / 2, aWidth, aHeight);
        }

        /// <summary>
        /// Defaults to a near-square grid: 10 nodes give ceil(sqrt 10) = 4 columns and ceil(10/4) =
        /// 3 rows.
        /// </summary>
        void CalcGridSize()
        {
            if (Columns == null || Columns.Value <= 0)
                Columns = (int)Math.Ceiling(Math.Sqrt(NodesKeys.Count));
            Rows = (int)Math.Ceiling((float)NodesKeys.Count / Columns.Value);
        }
    }
}
