/*
 * Tracks a cell that spans rows. Its start column and column count stay fixed while the remaining
 * row count drops by one on each NewRow call, and IsEmpty reports when that count reaches exactly
 * zero.
 */
namespace FluentPDF.Table.Cell
{
    internal class CellSpan
    {
        internal readonly int ColumnStart;
        internal readonly int ColumnSpan;
        internal int RowSpan;

        internal CellSpan(int columnStart, int rowSpan, int columnSpan)
        {
            ColumnStart = columnStart;
            RowSpan = rowSpan;
            ColumnSpan = columnSpan;
        }
        internal void NewRow()
        {
            RowSpan--;
        }

        internal bool IsEmpty()
        {
            return RowSpan == 0;
        }
    }
}
