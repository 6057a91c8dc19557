/*
 * Holds one table column's settings: its width, its text alignment (centered by default), and
 * whether lines are drawn on its left or right side.
 */
using FluentPDF.Enum;

namespace FluentPDF.Table.Column
{
    internal class Column
    {
        internal double Width;
        internal HorizontalAlignment TextAlignment = HorizontalAlignment.Center;
        internal bool ColumnLineLeft;
        internal bool ColumnLineRight;
    }
}
