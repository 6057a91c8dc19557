/*
 * Table content builder: cells come from text, numbers, StringBuilders or block elements, rows
 * advance with NewRow or skipped cells, and table defaults are set; IBuilder turns it into an
 * iText IBlockElement.
 */
using FluentPDF.Common;
using FluentPDF.Enum;
using iText.Kernel.Font;
using iText.Layout;
using iText.Layout.Element;
using iText.Layout.Properties;
using System;
using System.Text;
using FluentPDF.Canvas;
using FluentPDF.Table.Layer;
using FluentPDF.File.Add;
using FluentPDF.Table.HorizontalLine;
using FluentPDF.Table.Column;
using FluentPDF.Table.Cell;
using MoreLinq;

namespace FluentPDF.Table
{
    public interface ITableBuilder : IHorizontalLineBuilder, IFluentInterface, IBuilder<IBlockElement>, IMargin<ITableBuilder>, IPadding<ITableBuilder>, IAddHere
    {

        /// <summary>
        /// Text, number and StringBuilder cells lead to ICellToDefaultBuilder; block elements lead
        /// to ICellToBlockElementBuilder.
        /// </summary>
        ICellToDefaultBuilder AddCell(string text);
        ICellToDefaultBuilder AddCell(double value);
        ICellToDefaultBuilder AddCell(StringBuilder stringBuilder);
        ICellToBlockElementBuilder AddCell(BlockElementAction blockElement);

        ICellToBlockElementBuilder AddCell(IBlockElement blockElement);
        /// <summary>
        /// The default count is 1, so SkipCells() equals SkipCells(1).
        /// </summary>
        ITableBuilder SkipCells(int numberOfCellsToSkip = 1);
        ITableBuilder NewRow();

        ITableBuilder HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment horizontalAlignment);
        ITableBuilder DefaultTextSize(FluentPDF.Enum.FontSize fontSize);
    }
}
