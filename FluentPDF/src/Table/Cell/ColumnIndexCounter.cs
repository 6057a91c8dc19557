using System;
using System.Collections.Generic;
using System.Linq;

namespace FluentPDF.Table.Cell
{
    /// <summary>
    /// Tracks which table column the next cell starts in. It skips columns held by earlier cells
    /// that span several rows and wraps to a new row when a cell would run past the last column.
    /// </summary>
    internal class ColumnIndexCounter
    {
        private readonly int numberOfTableColumns;
        private List<CellSpan> multiRowSpans;
        private int columnIndex;
        /// <summary>
        /// A value of -1 means no cell has been placed yet, so the first cell must not move the
        /// index forward.
        /// </summary>
        private int currentColumnSpan = -1;

        public ColumnIndexCounter(int numberOfTableColumns)
        {
            this.numberOfTableColumns = numberOfTableColumns;

            multiRowSpans = new List<CellSpan>();
        }

        internal int GetColumnIndex()
        {
            return columnIndex;
        }

        /// <summary>
        /// The <see cref="AddNewColumn"/> method checks
        /// if the current cell is a MultiSpan cell, in this case we add it to the list.
        /// and find the correct (looks to see if where the previous cell with a span is currently located).
        /// </summary>
        internal void AddNewColumn(int rowSpan, int columnSpan)
        {
            // Moves past the previous cell's span first. For example, a cell at index 1 with span
            // 2 puts the next start at 3.
            if (currentColumnSpan != -1)
            {
                columnIndex += currentColumnSpan;
            }

            currentColumnSpan = columnSpan;
            columnIndex = GetNewColumnIndex();

            // Only cells spanning several rows are stored, since only they block columns in later
            // rows.
            if (rowSpan == 1)
            {
                return;
            }

            multiRowSpans.Add(new CellSpan(columnIndex, rowSpan, columnSpan));
            // Kept sorted by start column, because GetIndexFromMultiRows walks them left to right
            // and returns at the first gap.
            multiRowSpans = multiRowSpans.OrderBy(x => x.ColumnStart).ToList();
        }

        /// <summary>
        /// Looks ahead without placing a cell. It moves the index forward, searches, and then takes
        /// the span back off. Note that the search may wrap or skip, changing columnIndex.
        /// </summary>
        internal int GetNextColumnIndex()
        {
            if (currentColumnSpan != -1)
            {
                columnIndex += currentColumnSpan;
            }
            var nextColumnIndex = GetNewColumnIndex();
            if (currentColumnSpan != -1)
            {
                columnIndex -= currentColumnSpan;
            }
            return nextColumnIndex;
        }

        internal void NewLine()
        {
            // Every stored span loses one row per new line. Spans that run out are removed, and
            // index is stepped back so the entry that slid into the removed slot is not skipped.
            for (int index = 0; index < multiRowSpans.Count; index++)
            {
                multiRowSpans[index].NewRow();
                if (multiRowSpans[index].IsEmpty())
                {
                    multiRowSpans.RemoveAt(index);
                    index--;
                }
            }
            columnIndex = 0;
        }

        internal int GetNewColumnIndex()
        {
            // A span wider than the whole table can never fit, and would otherwise make the search
            // below loop forever.
            if (numberOfTableColumns < currentColumnSpan)
            {
                throw new ArgumentException("Columns have longer than span than number of columns in table");
            }

            // For example, in a 4-column table, a cell of span 2 at index 3 gives 5 > 4, so it
            // wraps to a new row.
            if (numberOfTableColumns < columnIndex + currentColumnSpan)
            {
                NewLine();
            }

            int arrayColumn = -1;
            //Check which index the cell should be in and if that column is within MultiRow Rows, if so, search for new index.
            while (arrayColumn == -1)
            {
                arrayColumn = GetIndexFromMultiRows();
                if (arrayColumn == -1)
                {
                    NewLine();
                }
            }

            return arrayColumn;
        }
        private int GetIndexFromMultiRows()
        {
            if (!multiRowSpans.Any())
            {
                return columnIndex;
            }

            foreach (var rowSpan in multiRowSpans)
            {
                // Only spans that reach the current index or beyond can block it.
                if (rowSpan.ColumnStart + rowSpan.ColumnSpan - 1 >= columnIndex)
                {
                    // The cell fits before this span starts. A cell whose last column is just
                    // before the span's first column still fits.
                    if(columnIndex + currentColumnSpan <= rowSpan.ColumnStart)
                    {
                        return columnIndex;
                    }
                    // Jumps to the first column after the blocking span and keeps checking the
                    // spans to its right.
                    columnIndex = rowSpan.ColumnStart + rowSpan.ColumnSpan;
                }
            }
            // For example, in 4 columns a span-2 cell at index 2 uses columns 2 and 3, and 2 + 2 -
            // 1 = 3 < 4, so it fits.
            if (columnIndex + currentColumnSpan - 1 < numberOfTableColumns)
            {
                return columnIndex;
            }
            return -1;
        }

        /// <summary>
        /// Resets everything to the state of a new counter with no cells placed.
        /// </summary>
        internal void Clean()
        {
            multiRowSpans = new List<CellSpan>();
            columnIndex = 0;
            currentColumnSpan = -1;
        }
    }
}
