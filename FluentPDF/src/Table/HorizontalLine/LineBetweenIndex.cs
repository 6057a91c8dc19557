/*
 * Adds a thin horizontal line across a chosen range of table columns. The caller gives a start
 * index, then an end index or ToLastColumn. EndIndex then writes a whole row: an empty borderless
 * cell covering the columns before the start, then a cell spanning start through end whose
 * renderer draws the line. It then flushes the table and starts a new row.
 * LineBetweenIndexRenderer draws a 0.3-wide stroke along the top of that cell, inset 5 from each
 * side.
 */
using FluentPDF.Common;
using iText.Kernel.Geom;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Layout;
using iText.Layout.Renderer;
using PdfCanvas = iText.Kernel.Pdf.Canvas.PdfCanvas;
using System;

namespace FluentPDF.Table.HorizontalLine
{
    internal class LineBetweenIndex : IStartIndexBuilder<ITableBuilder>, IEndIndexBuilder<ITableBuilder>
    {
        private int startColumnIndex;
        private int endColumnIndex;
        private readonly TableBuilder tableBuilder;
        private readonly bool newRowAdded;

        internal LineBetweenIndex(TableBuilder tableBuilder, bool newRowAdded)
        {
            this.tableBuilder = tableBuilder;
            this.newRowAdded = newRowAdded;
        }

        public IEndIndexBuilder<ITableBuilder> StartIndex(int inputStartIndex)
        {
            this.startColumnIndex = inputStartIndex;
            return this;
        }

        public ITableBuilder EndIndex(int inputEndIndex)
        {
            // The end index is zero based: with 4 columns, index 3 passes and index 4 throws.
            if (tableBuilder.NumberOfColumns < inputEndIndex + 1)
            {
                throw new Exception("Input column exceed number of columns in table");
            }

            this.endColumnIndex = inputEndIndex;
            // When TableBuilder has just started a row, starting another one here is skipped;
            // otherwise the line begins on a new row of its own.
            if (!this.newRowAdded)
            {
                tableBuilder.Table.StartNewRow();
            }

            if (this.startColumnIndex != 0)
            {
                var emptyCell = new iText.Layout.Element.Cell(1, this.startColumnIndex).SetPadding(0).SetMargin(0).SetBorder(iText.Layout.Borders.Border.NO_BORDER);
                tableBuilder.Table.AddCell(emptyCell);
            }

            // The span is inclusive. StartIndex(1) with EndIndex(3) gives an empty cell over
            // column 0 and a line cell spanning 3 columns.
            var borderLineCell = new iText.Layout.Element.Cell(1, endColumnIndex - this.startColumnIndex + 1).SetPadding(0).SetMargin(0);
            borderLineCell.SetNextRenderer(new LineBetweenIndexRenderer(borderLineCell));
            tableBuilder.Table.AddCell(borderLineCell);
            
            tableBuilder.Table.FlushContent();
            tableBuilder.Table.StartNewRow();

            return tableBuilder;
        }

        public ITableBuilder ToLastColumn(int indexOffset = 0)
        {
            // The offset counts from the last column: with 5 columns, ToLastColumn(-1) ends at
            // index 3, and any positive offset exceeds the column count and throws.
            return EndIndex(tableBuilder.NumberOfColumns - 1 + indexOffset);
        }
    }

    internal class LineBetweenIndexRenderer : CellRenderer
    {

        internal LineBetweenIndexRenderer(iText.Layout.Element.Cell modelElement) : base(modelElement)
        {
            modelElement.SetBorder(iText.Layout.Borders.Border.NO_BORDER);
            modelElement.SetPaddingLeft(8).SetPaddingRight(8);
        }

        public override IRenderer GetNextRenderer()
        {
            return new LineBetweenIndexRenderer((iText.Layout.Element.Cell)modelElement);
        }

        public override void Draw(DrawContext drawContext)
        {
            base.Draw(drawContext);
            var canvas = drawContext.GetCanvas();
            var occupiedArea = GetOccupiedAreaBBox();
            
            canvas.SaveState();
            canvas.SetLineWidth(0.3f);
            canvas.MoveTo(occupiedArea.GetRight() - 5, occupiedArea.GetTop());
            canvas.LineTo(occupiedArea.GetLeft() + 5, occupiedArea.GetTop());
            canvas.Stroke();
            canvas.RestoreState();
        }
    }
}
