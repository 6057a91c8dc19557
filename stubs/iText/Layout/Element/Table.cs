// Stands in for iText 7 (not served here): tables, including large tables that are added to the
// document first and laid out as their rows are flushed.
using System.Collections.Generic;
using System.Linq;

namespace iText.Layout.Element
{
    /// <summary>Cells placed row by row into a grid of columns.</summary>
    public class Table : AbstractElement<Table>, IBlockElement, ILargeElement
    {
        internal readonly int NumberOfColumns;
        internal readonly float[] PointWidths;
        internal readonly bool Large;
        internal readonly List<PlacedCell> Cells = new List<PlacedCell>();
        private readonly List<bool[]> occupied = new List<bool[]>();
        private int row;
        private int column;
        private bool complete;
        private Document document;
        internal int FlushedRows;

        public Table(int numColumns) : this(numColumns, false)
        {
        }

        public Table(int numColumns, bool largeTable)
        {
            NumberOfColumns = numColumns;
            Large = largeTable;
        }

        /// <summary>Columns of the given widths in points.</summary>
        public Table(float[] pointColumnWidths, bool largeTable = false) : this(pointColumnWidths.Length, largeTable)
        {
            PointWidths = pointColumnWidths;
        }

        /// <summary>Puts the cell in the first free place of the current row, or of the next row.</summary>
        public Table AddCell(Cell cell)
        {
            var span = System.Math.Min(cell.ColSpan, NumberOfColumns);
            while (Occupied(row, column, span))
            {
                column++;
                if (column + span > NumberOfColumns)
                {
                    row++;
                    column = 0;
                }
            }

            Cells.Add(new PlacedCell(cell, row, column));
            for (var r = row; r < row + cell.RowSpan; r++)
            {
                for (var c = column; c < column + span; c++)
                {
                    Row(r)[c] = true;
                }
            }

            column += span;
            if (column >= NumberOfColumns)
            {
                row++;
                column = 0;
            }

            return this;
        }

        /// <summary>Ends the current row; the next cell starts a new one.</summary>
        public Table StartNewRow()
        {
            if (column > 0)
            {
                row++;
                column = 0;
            }

            return this;
        }

        public void SetDocument(Document document) => this.document = document;

        /// <summary>Lays out the rows finished so far, when the table is in a document.</summary>
        public void FlushContent()
        {
            if (document != null && Large && !complete)
            {
                document.GetRenderer().FlushTable(this, row);
            }
        }

        public void Complete()
        {
            if (complete)
            {
                return;
            }

            complete = true;
            if (document != null && Large)
            {
                document.GetRenderer().FlushTable(this, RowCount);
            }
        }

        public bool IsComplete() => complete || !Large;

        /// <summary>Rows holding any cell, the current one included.</summary>
        internal int RowCount => System.Math.Max(column > 0 ? row + 1 : row, occupied.Count);

        internal bool IsOccupied(int r, int c) => r < occupied.Count && occupied[r][c];

        private bool Occupied(int r, int c, int span)
        {
            if (c + span > NumberOfColumns)
            {
                return true;
            }

            return Enumerable.Range(c, span).Any(i => IsOccupied(r, i));
        }

        private bool[] Row(int r)
        {
            while (occupied.Count <= r)
            {
                occupied.Add(new bool[NumberOfColumns]);
            }

            return occupied[r];
        }

        internal class PlacedCell
        {
            internal readonly Cell Cell;
            internal readonly int Row;
            internal readonly int Column;

            internal PlacedCell(Cell cell, int row, int column)
            {
                Cell = cell;
                Row = row;
                Column = column;
            }
        }
    }
}
