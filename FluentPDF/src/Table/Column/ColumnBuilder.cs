/*
 * Collects column definitions through chained calls, then creates the iText table and a
 * TableBuilder over it. AddColumn opens a new column and files the previous one into the list, so
 * setters such as Width act on the most recently opened column, and Build files the last one.
 * Duplicate files the current column several times and clears it, so the next AddColumn starts
 * fresh. CreateTable fixes the column count from the list and chooses between a fixed-width table,
 * which it adds to the document at once, and an auto-layout table.
 */
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table.Layer;
using iText.Layout.Element;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FluentPDF.Table.Column
{
    internal class ColumnBuilder :
        IColumnAddLayerBuilder
    {
        private Column column;
        private int numberOfColumns;
        private readonly IPdfBuilder pdfBuilder;

        private readonly CanvasBuilder canvas;
        private string layerName;

        private readonly List<Column> columns = new List<Column>();

        internal ColumnBuilder(IPdfBuilder pdfBuilder, CanvasBuilder canvas)
        {
            this.pdfBuilder = pdfBuilder;
            this.canvas = canvas;
        }
        public IColumnBuilder AddToLayer(string layer)
        {
            this.layerName = layer;
            return this;
        }

        public IWidthBuilder<IColumnBuilder> AddColumn()
        {
            if (column != null)
            {
                columns.Add(column);
            }

            column = new Column();
            return this;
        }

        public IColumnBuilder Width(double setWidth)
        {
            // The value is scaled by Conversion.PointToMillimeter before it is stored; CreateTable
            // passes the stored width to iText.
            column.Width = setWidth * Conversion.PointToMillimeter;
            return this;
        }

        public IColumnBuilder TextAlignment(HorizontalAlignment horizontalAlignment)
        {
            column.TextAlignment = horizontalAlignment;
            return this;
        }

        public IColumnBuilder ColumnLineLeft()
        {
            column.ColumnLineLeft = true;
            return this;
        }

        public IColumnBuilder ColumnLineRight()
        {
            column.ColumnLineRight = true;
            return this;
        }

        public IColumnAdd Duplicate(int numberOfDuplicates)
        {
            DuplicateColumns(numberOfDuplicates);
            this.column = null;
            return this;
        }
        
        public ITableBuilder DuplicateBuild(int numberOfDuplicates)
        {
            DuplicateColumns(numberOfDuplicates);
            var table = CreateTable();
            // Unlike Build, this does not file the current column again after duplicating it, so
            // the column appears exactly numberOfDuplicates times.
            return new TableBuilder(pdfBuilder, canvas, table, columns, numberOfColumns, layerName);
        }

        public ITableBuilder Build()
        {
            if (column != null)
            {
                columns.Add(column);
            }

            var table = CreateTable();
            return new TableBuilder(pdfBuilder, canvas, table, columns, numberOfColumns, layerName);
        }

        /// <summary>
        /// Adds the same Column instance each time rather than copies, so later changes to it show
        /// at every position. After one AddColumn, Duplicate(3) gives three positions, not four,
        /// because the current column is only filed by the next AddColumn or by Build, and
        /// Duplicate clears it.
        /// </summary>
        private void DuplicateColumns(int numberOfDuplicates)
        {
            for (int i = 0; i < numberOfDuplicates; i++)
            {
                columns.Add(column);
            }
        }
        
        private iText.Layout.Element.Table CreateTable()
        {
            this.numberOfColumns = columns.Count;
            float[] columnWidths = new float[numberOfColumns];
            for (var i = 0; i < this.numberOfColumns; i++)
            {
                // A width that rounds to zero or less at three decimals makes the whole table
                // auto-layout, built from the column count alone. That table is not added to the
                // document here; TableBuilder.AddToDocumentHere adds it later.
                if (Math.Round(columns[i].Width, 3) <= 0)
                {
                    return new iText.Layout.Element.Table(numberOfColumns);
                }
                columnWidths[i] = (float)columns[i].Width;
            }

            // Passing true creates an iText large table, whose rows can be flushed as they are
            // built. For that reason it is added to the document before any cells, and
            // TableBuilder later calls FlushContent and Complete on it. The table width is the sum
            // of the column widths, for example 20 + 30 = 50.
            var table = new iText.Layout.Element.Table(columnWidths, true).SetWidth(columnWidths.Sum());
            pdfBuilder.Document.Add(table);
            return table;
        }
    }
}
