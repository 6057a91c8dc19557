/*
 * Builds the body of a table created by ColumnBuilder and places it in the document. The cell
 * methods hand off to cell builders that receive this instance. The shared ColumnIndexCounter
 * tracks the current column so GetCurrentColumn can return that column's settings, and the line
 * methods and NewRow reset it. The newRowAdded flag records whether a row was just started, which
 * LineBetweenIndex uses to decide whether to start a row. AddToDocumentHere finishes the work,
 * inside an optional layer: it either adds an auto-layout table whole or completes a table already
 * added in large mode.
 */
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table.Cell;
using FluentPDF.Table.Column;
using FluentPDF.Table.HorizontalLine;
using iText.Layout.Element;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using HorizontalAlignment = FluentPDF.Enum.HorizontalAlignment;

namespace FluentPDF.Table
{
    internal class TableBuilder : ITableBuilder, IHorizontalLineBuilder
    {
        internal readonly int NumberOfColumns;
        internal readonly string LayerName;
        /// <summary>
        /// Reset by Clean in each line method and in NewRow; SkipCells updates it with the skipped
        /// span.
        /// </summary>
        internal readonly ColumnIndexCounter ColumnIndexCounter;
        internal readonly List<Column.Column> Columns;
        internal iText.Layout.Element.Table Table;
        private readonly IPdfBuilder pdfBuilder;
        internal readonly CanvasBuilder Canvas;
        internal FontSize DefaultFontSize = FontSize.Scriptsize;
        private HorizontalAlignment horizontalAlignment = FluentPDF.Enum.HorizontalAlignment.Center;
        /// <summary>
        /// True at the start and after AddTopLine, AddBottomLine, AddMidLine or AddLineBetween. It
        /// is false after any cell is added or skipped, and NewRow leaves it unchanged.
        /// </summary>
        private bool newRowAdded = true;

        /// <summary>
        /// Receives the table already created by ColumnBuilder (already added to the document when
        /// all widths are set), along with the column list and its count.
        /// </summary>
        public TableBuilder(IPdfBuilder pdfBuilder, CanvasBuilder canvas, iText.Layout.Element.Table table, List<Column.Column> columns, int numberOfColumns,
            string layerName)
        {
            this.Table = table;
            this.Columns = columns;
            this.NumberOfColumns = numberOfColumns;
            this.LayerName = layerName;
            this.ColumnIndexCounter = new ColumnIndexCounter(numberOfColumns);
            this.pdfBuilder = pdfBuilder;
            this.Canvas = canvas;
        }

        public ITableBuilder AddTopLine()
        {
            this.newRowAdded = true;
            // Starts a row and adds one cell spanning every column, whose renderer strokes a
            // 1-thick line at its top. It then flushes the row and resets the column counter.
            this.Table.StartNewRow();
            var borderLineCell = new iText.Layout.Element.Cell(1, this.NumberOfColumns);
            borderLineCell.SetNextRenderer(new HorizontalBorderLineRenderer(borderLineCell, 1f));
            this.Table.AddCell(borderLineCell);
            this.Table.FlushContent();
            this.ColumnIndexCounter.Clean();
            return this;
        }

        /// <summary>
        /// Same steps and the same 1-thick line as AddTopLine.
        /// </summary>
        public ITableBuilder AddBottomLine()
        {
            this.newRowAdded = true;
            this.Table.StartNewRow();
            var borderLineCell = new iText.Layout.Element.Cell(1, this.NumberOfColumns);
            borderLineCell.SetNextRenderer(new HorizontalBorderLineRenderer(borderLineCell, 1f));
            this.Table.AddCell(borderLineCell);
            this.Table.FlushContent();
            this.ColumnIndexCounter.Clean();
            return this;
        }

        public ITableBuilder AddMidLine()
        {
            this.newRowAdded = true;
            this.Table.StartNewRow();
            var borderLineCell = new iText.Layout.Element.Cell(1, this.NumberOfColumns);
            // A thinner 0.3 line; the steps are otherwise the same as AddTopLine.
            borderLineCell.SetNextRenderer(new HorizontalBorderLineRenderer(borderLineCell, 0.3f));
            this.Table.AddCell(borderLineCell);
            this.Table.FlushContent();
            this.ColumnIndexCounter.Clean();
            return this;
        }

        public IStartIndexBuilder<ITableBuilder> AddLineBetween()
        {
            // The previous flag value goes to LineBetweenIndex so it knows whether to start a row
            // itself. The flag is then set true because that line always ends by starting a fresh
            // row.
            var newRowAdded = this.newRowAdded;
            this.newRowAdded = true;
            return new LineBetweenIndex(this, newRowAdded);
        }

        public ICellToDefaultBuilder AddCell(string text)
        {
            this.newRowAdded = false;
            return new CellToBuilder(this, pdfBuilder, text);
        }

        public ICellToDefaultBuilder AddCell(double value)
        {
            this.newRowAdded = false;
            return new CellToBuilder(this, pdfBuilder, value);
        }

        /// <summary>
        /// Delegates to the string overload, so it also clears newRowAdded.
        /// </summary>
        public ICellToDefaultBuilder AddCell(StringBuilder text)
        {
            return AddCell(text.ToString());
        }

        public ICellToBlockElementBuilder AddCell(IBlockElement blockElement)
        {
            this.newRowAdded = false;
            return new CellToBlockElementBuilder(this, pdfBuilder, blockElement);
        }

        public ICellToBlockElementBuilder AddCell(BlockElementAction blockElement)
        {
            this.newRowAdded = false;
            return new CellToBlockElementBuilder(this, pdfBuilder, blockElement);
        }

        public ITableBuilder SkipCells(int numberOfCellsToSkip = 1)
        {
            this.newRowAdded = false;
            // A single borderless cell covers all the skipped columns, for example three columns
            // for SkipCells(3), and the counter is updated with the same span.
            Table.AddCell(new iText.Layout.Element.Cell(1, numberOfCellsToSkip).SetBorder(iText.Layout.Borders.Border.NO_BORDER));
            ColumnIndexCounter.AddNewColumn(1, numberOfCellsToSkip);
            return this;
        }

        /// <summary>
        /// Resets the counter, starts the next row and flushes finished rows to the document.
        /// </summary>
        public ITableBuilder NewRow()
        {
            ColumnIndexCounter.Clean();
            Table.StartNewRow();
            Table.FlushContent();
            return this;
        }

        public ITableBuilder HorizontalAlignment(HorizontalAlignment inputHorizontalAlignment)
        {
            this.horizontalAlignment = inputHorizontalAlignment;
            return this;
        }

        public ITableBuilder DefaultTextSize(FontSize fontSize)
        {
            this.DefaultFontSize = fontSize;
            return this;
        }

        /// <summary>
        /// Each side goes through its own setter, so this overload scales the value by
        /// Conversion.PointToMillimeter.
        /// </summary>
        public ITableBuilder SetMargin(double marginAll)
        {
            this.SetMarginBottom(marginAll);
            this.SetMarginTop(marginAll);
            this.SetMarginLeft(marginAll);
            this.SetMarginRight(marginAll);
            return this;
        }

        public ITableBuilder SetMargin(double leftRightMargin, double topBottomMargin)
        {
            // This overload passes its values to iText unscaled, in top, right, bottom, left
            // order.
            Table.SetMargins((float)topBottomMargin, (float)leftRightMargin, (float)topBottomMargin, (float)leftRightMargin);
            return this;
        }

        public ITableBuilder SetMarginLeft(double marginLeft)
        {
            Table.SetMarginLeft((float)(marginLeft * Conversion.PointToMillimeter));
            return this;
        }

        public ITableBuilder SetMarginTop(double marginTop)
        {
            Table.SetMarginTop((float)(marginTop * Conversion.PointToMillimeter));
            return this;
        }

        public ITableBuilder SetMarginRight(double marginRight)
        {
            Table.SetMarginRight((float)(marginRight * Conversion.PointToMillimeter));
            return this;
        }

        public ITableBuilder SetMarginBottom(double marginBottom)
        {
            Table.SetMarginBottom((float)(marginBottom * Conversion.PointToMillimeter));
            return this;
        }

        public ITableBuilder SetPadding(double paddingAll)
        {
            // Unlike the single-side padding setters, this overload and the next pass their values
            // unscaled.
            Table.SetPadding((float)paddingAll);
            return this;
        }

        public ITableBuilder SetPadding(double leftRightPadding, double topBottomPadding)
        {
            Table.SetPaddings((float)topBottomPadding, (float)leftRightPadding, (float)topBottomPadding, (float)leftRightPadding);
            return this;
        }

        public ITableBuilder SetPaddingLeft(double paddingLeft)
        {
            Table.SetPaddingLeft((float)(paddingLeft * Conversion.PointToMillimeter));
            return this;
        }

        public ITableBuilder SetPaddingTop(double paddingTop)
        {
            Table.SetPaddingTop((float)(paddingTop * Conversion.PointToMillimeter));
            return this;
        }

        public ITableBuilder SetPaddingRight(double paddingRight)
        {
            Table.SetPaddingRight((float)(paddingRight * Conversion.PointToMillimeter));
            return this;
        }

        public ITableBuilder SetPaddingBottom(double paddingBottom)
        {
            Table.SetPaddingBottom((float)(paddingBottom * Conversion.PointToMillimeter));
            return this;
        }

       

        public IBlockElement Build()
        {
            // This sets the alignment only; it neither adds nor completes the table.
            Table.SetHorizontalAlignment(Conversion.HorizontalAlignment(horizontalAlignment));

            return Table;
        }
        public IPdfBuilder AddToDocumentHere()
        {
            // A null, empty or whitespace layer name means the table is written without a layer.
            bool writeInLayer = !string.IsNullOrWhiteSpace(LayerName);
            if (writeInLayer)
            {
                Canvas.LayerService.BeginLayer(LayerName);
            }

            Table.SetHorizontalAlignment(Conversion.HorizontalAlignment(horizontalAlignment));
            // A zero-width column means CreateTable built an auto-layout table that was never
            // added to the document, so it is added now as a whole. This path ends the layer
            // before it returns.
            var hasZeroWidthColumn = Columns.Any(column => column.Width <= 0);
            if (hasZeroWidthColumn)
            {
                pdfBuilder.Document.Add(Table);
                if (writeInLayer)
                {
                    Canvas.LayerService.EndLayer();
                }
                return pdfBuilder;
            }

            // The table was already added in large mode by CreateTable, so Complete writes the
            // remaining rows and finishes it.
            Table.Complete();
            if (writeInLayer)
            {
                Canvas.LayerService.EndLayer();
            }

            return pdfBuilder;
        }

        internal Column.Column GetCurrentColumn()
        {
            // The counter's position indexes Columns directly, so it must stay below Columns.Count
            // or the list indexer throws.
            return Columns[ColumnIndexCounter.GetColumnIndex()];
        }
    }
}
