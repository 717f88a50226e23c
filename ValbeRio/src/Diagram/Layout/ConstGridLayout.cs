/*
 * Places string vertices on a fixed-size grid so that connected vertices end up close together and
 * straight edges are not blocked by other vertices. Calculate sizes the grid from the vertex count
 * and puts the vertices into cells in input order. It then runs a randomized swap phase followed
 * by a greedy neighbour-swap phase. Both phases score layouts with TotalFitness and move vertices
 * only through SwapCells, which keeps Grid and VertexCell in step; those two structures are the
 * state every step reads and writes.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace Diagram.Layout
{
    public class ConstGridLayout
    {
        private int _GridCols = 10;
        private int _HorizontalGutter = 300;
        private int _VerticalGutter = 150;
        private int _VertexWidth = 180;
        private int _VertexHeight = 40;
        /// <summary>
        /// RedundancyFactor scales the number of grid cells relative to the number of vertices; the
        /// two penalty factors weight edge span area and blocked straight edges in TotalFitness.
        /// </summary>
        private float _RedundancyFactor = 2f;
        private float _AreaPenaltyFactor = 0.1f;
        private float _CrossPenaltyFactor = 5f;

        public IList<string> Vertices { get; private set; }
        public IList<ValbeRio.Tools.ERD.Diagram.Layout.Structures.Edge> Edges { get; private set; }
        /// <summary>
        /// Maps each vertex to its current cell and must always agree with Grid; SwapCells keeps
        /// the two consistent.
        /// </summary>
        public IDictionary<string, Cell> VertexCell;
        /// <summary>
        /// Occupancy grid indexed [row, col], holding a vertex name per cell, or null for an empty
        /// cell.
        /// </summary>
        public string[,] Grid;

        public int GridCols
        {
            get { return _GridCols; }
            set
            {
                // At least one column is needed so the row-count division and the division and
                // modulo in SetRandomCells are defined.
                if (value < 1)
                    throw new Exception();
                _GridCols = value;
            }
        }
        public int GridRows { get; private set; }

        public int HorizontalGutter
        {
            get { return _HorizontalGutter; }
            set
            {
                // Each gutter must be at least the matching vertex dimension, and each vertex
                // dimension at most its gutter, so when enlarging both, raise the gutter first or
                // the vertex setter throws.
                if (value < VertexWidth)
                    throw new Exception();
                _HorizontalGutter = value;
            }
        }
        public int VerticalGutter
        {
            get { return _VerticalGutter; }
            set
            {
                if (value < VertexHeight)
                    throw new Exception();
                _VerticalGutter = value;
            }
        }
        public int VertexWidth
        {
            get { return _VertexWidth; }
            set
            {
                if (value > HorizontalGutter)
                    throw new Exception();
                _VertexWidth = value;
            }
        }
        public int VertexHeight
        {
            get { return _VertexHeight; }
            set
            {
                if (value > VerticalGutter)
                    throw new Exception();
                _VertexHeight = value;
            }
        }

        public float RedundancyFactor
        {
            get { return _RedundancyFactor; }
            set
            {
                // Below 1 the grid could have fewer cells than vertices, and SetRandomCells would
                // index past the last row.
                if (value < 1.0)
                    throw new Exception();
                _RedundancyFactor = value;
            }
        }
        public float AreaPenaltyFactor
        {
            get { return _AreaPenaltyFactor; }
            set
            {
                if (value < 0)
                    throw new Exception();
                _AreaPenaltyFactor = value;
            }
        }
        public float CrossPenaltyFactor
        {
            get { return _CrossPenaltyFactor; }
            set
            {
                if (value < 0)
                    throw new Exception();
                _CrossPenaltyFactor = value;
            }
        }

        /// <summary>
        /// Runs the whole layout, and the results are read from VertexCell and Grid afterwards;
        /// each call replaces earlier results. Duplicate or null vertex names make ToDictionary
        /// throw, and every edge endpoint must be one of the vertices or the fitness lookups throw
        /// KeyNotFoundException.
        /// </summary>
        public void Calculate(IList<string> v, IList<ValbeRio.Tools.ERD.Diagram.Layout.Structures.Edge> e)
        {
            Vertices = v;
            Edges = e;
            VertexCell = Vertices.ToDictionary(x => x, x => new Cell());
            // Rounds up so every vertex fits: 12 vertices, factor 2 and 10 columns give ceil(2.4)
            // = 3 rows, or 30 cells.
            GridRows = (int)Math.Ceiling(Vertices.Count * _RedundancyFactor / GridCols);
            Grid = new string[GridRows, GridCols];
            // The initial placement must come first, because both sort phases assume every vertex
            // already owns a cell in Grid.
            SetRandomCells();
            DisorderlySortVertices();
            OrderedSortVertices();
        }

        /// <summary>
        /// Fills cells in row-major input order, not randomly: index 13 with 10 columns lands in
        /// row 1, column 3.
        /// </summary>
        private void SetRandomCells()
        {
            int i = 0;
            foreach (var v in Vertices)
            {
                Grid[i / GridCols, i % GridCols] = v;
                VertexCell[v] = new Cell(i / GridCols, i % GridCols);
                i++;
            }
        }

        /// <summary>
        /// Randomized phase: for GridRows*GridCols passes, each vertex swaps with a random cell,
        /// which may be empty (moving it) or hold another vertex. A swap is kept when fitness
        /// rises, and also about one time in ten regardless, which lets the layout leave a local
        /// optimum. Otherwise the same call is repeated to undo it, since SwapCells is its own
        /// inverse.
        /// </summary>
        private void DisorderlySortVertices()
        {
            // Unseeded, so repeated runs on the same input can give different layouts.
            Random rnd = new Random();
            float fitness = TotalFitness();
            for (int n = 0; n < GridRows * GridCols; n++)
            {
                foreach (var v in Vertices)
                {
                    var cell = VertexCell[v];
                    int row = cell.Row;
                    int col = cell.Col;
                    int newRow = (int)Math.Round(rnd.NextDouble() * (GridRows - 1));
                    int newCol = (int)Math.Round(rnd.NextDouble() * (GridCols - 1));
                    SwapCells(row, col, newRow, newCol);
                    float newFitness = TotalFitness();
                    var random = rnd.NextDouble() > 0.9;
                    if (newFitness > fitness || random)
                        fitness = newFitness;
                    else
                        SwapCells(row, col, newRow, newCol);
                }
            }
        }

        /// <summary>
        /// Greedy phase: tries moving each vertex one cell up, down, left and right, keeping a move
        /// only when fitness strictly rises, so equal-scoring swaps cannot bounce back and forth.
        /// Passes repeat until one brings no improvement, with a cap of 100 passes.
        /// </summary>
        private void OrderedSortVertices()
        {
            float fitness = TotalFitness();
            int loop = 0;
            bool improved = true;
            while (improved && loop < 100)
            {
                loop++;
                improved = false;
                foreach (var v in Vertices)
                {
                    // cell is the same object SwapCells updates, so after a kept move the later
                    // directions start from the vertex's new position. Each undo is written
                    // relative to the moved coordinates: after moving up to Row-1, swapping with
                    // Row+1 returns the vertex to its original row.
                    var cell = VertexCell[v];

                    // up
                    if (cell.Row > 0)
                    {
                        SwapCells(cell.Row, cell.Col, cell.Row - 1, cell.Col);
                        float newFitness = TotalFitness();
                        if (newFitness > fitness)
                        {
                            fitness = newFitness;
                            improved = true;
                        }
                        else
                            SwapCells(cell.Row, cell.Col, cell.Row + 1, cell.Col);
                    }

                    // down
                    if (cell.Row + 1 < GridRows)
                    {
                        SwapCells(cell.Row, cell.Col, cell.Row + 1, cell.Col);
                        float newFitness = TotalFitness();
                        if (newFitness > fitness)
                        {
                            fitness = newFitness;
                            improved = true;
                        }
                        else
                            SwapCells(cell.Row, cell.Col, cell.Row - 1, cell.Col);
                    }

                    // left
                    if (cell.Col > 0)
                    {
                        SwapCells(cell.Row, cell.Col, cell.Row, cell.Col - 1);
                        float newFitness = TotalFitness();
                        if (newFitness > fitness)
                        {
                            fitness = newFitness;
                            improved = true;
                        }
                        else
                            SwapCells(cell.Row, cell.Col, cell.Row, cell.Col + 1);
                    }

                    // right
                    if (cell.Col + 1 < GridCols)
                    {
                        SwapCells(cell.Row, cell.Col, cell.Row, cell.Col + 1);
                        float newFitness = TotalFitness();
                        if (newFitness > fitness)
                        {
                            fitness = newFitness;
                            improved = true;
                        }
                        else
                            SwapCells(cell.Row, cell.Col, cell.Row, cell.Col - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Exchanges the contents of two cells, either of which may be empty, and updates
        /// VertexCell for each vertex involved. Calling it twice with the same arguments restores
        /// the original state, which the sort phases rely on to undo rejected moves.
        /// </summary>
        private void SwapCells(int rowA, int colA, int rowB, int colB)
        {
            string hold = Grid[rowA, colA];
            string other = Grid[rowB, colB];
            Grid[rowA, colA] = other;
            Grid[rowB, colB] = hold;
            if (hold != null)
            {
                VertexCell[hold].Row = rowB;
                VertexCell[hold].Col = colB;
            }
            if (other != null)
            {
                VertexCell[other].Row = rowA;
                VertexCell[other].Col = colA;
            }
        }

        /// <summary>
        /// Scores the current layout as 1/(1 + penalties), so higher is better and the value lies
        /// in (0, 1]; with no edges it is exactly 1.
        /// </summary>
        private float TotalFitness()
        {
            float unfitness = 1;
            foreach (var edge in Edges)
            {
                // size of the area spanned by the edge
                var deltaCols = Math.Abs(VertexCell[edge.From].Col - VertexCell[edge.To].Col);
                var deltaRows = Math.Abs(VertexCell[edge.From].Row - VertexCell[edge.To].Row);
                // Bounding box in cells, counting both ends: an edge between (0,0) and (2,3)
                // covers 4*3 = 12 cells.
                var area = (deltaCols + 1) * (deltaRows + 1);

                // area penalty
                unfitness += area * AreaPenaltyFactor;

                // cross penalty
                if (deltaRows == 0)
                    for (int i = 1; i < deltaCols; i++)
                    {
                        // Reached only when both ends share a row; each occupied cell strictly
                        // between them adds CrossPenaltyFactor. With the default factors, an edge
                        // from (0,0) to (0,3) with (0,2) occupied gives 1 + 4*0.1 + 5 = 6.4, so
                        // fitness is about 0.156.
                        int row = VertexCell[edge.From].Row;
                        int col = Math.Min(VertexCell[edge.From].Col, VertexCell[edge.To].Col) + i;
                        if (Grid[row, col] != null)
                            unfitness += CrossPenaltyFactor;
                    }
                if (deltaCols == 0)
                    for (int i = 1; i < deltaRows; i++)
                    {
                        // Same check along a column. The loops run from 1 to delta-1, so the
                        // endpoints themselves are never counted, and an edge whose ends share a
                        // cell skips both loops.
                        int row = Math.Min(VertexCell[edge.From].Row, VertexCell[edge.To].Row) + i;
                        int col = VertexCell[edge.From].Col;
                        if (Grid[row, col] != null)
                            unfitness += CrossPenaltyFactor;
                    }
            }
            return 1.0f / unfitness;
        }

        /// <summary>
        /// Mutable row/column pair; the parameterless form starts at (-1, -1) until SetRandomCells
        /// assigns a real cell.
        /// </summary>
        public class Cell
        {
            public int Row;
            public int Col;

            public Cell() : this(-1, -1)
            {
            }

            public Cell(int row, int col)
            {
                Row = row;
                Col = col;
            }
        }
    }
}
