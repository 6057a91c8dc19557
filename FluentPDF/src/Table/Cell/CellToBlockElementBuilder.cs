using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Kernel.Font;
using iText.Kernel.Pdf.Action;
using iText.Layout.Borders;
using iText.Layout.Element;
using System.Collections.Generic;
using System.Linq;
using static iText.Layout.Borders.Border;
using static iText.Layout.Borders.SolidBorder;

namespace FluentPDF.Table.Cell
{
    /// <summary>
    /// Builds one table cell around a caller-supplied block element; Build adds the cell to the
    /// table and returns the table builder so the chain can carry on.
    /// </summary>
    internal class CellToBlockElementBuilder : ICellToBlockElementBuilder
    {
        private readonly IBlockElement blockElement;
        private bool columnLineLeft;
        private bool columnLineRight;
        private HorizontalAlignment textAlignment = HorizontalAlignment.Left;
        private readonly string referenceTo;
        private readonly string hyperlink;
        private readonly IEnumerable<IBlockElement> toolTip;
        private readonly string toolTipString;
        private readonly PdfFont font;
        private iText.Layout.Element.Cell cell;
        private readonly TableBuilder tableBuilder;
        private readonly IPdfBuilder pdfBuilder;
        private readonly Action<ICellToBlockElementBuilder> action;
        private ArrowBuilder<ICellToBlockElementBuilder> arrow;

        internal CellToBlockElementBuilder(TableBuilder tableBuilder, IPdfBuilder pdfBuilder)
        {
            this.tableBuilder = tableBuilder;
            this.pdfBuilder = pdfBuilder;
            action = new Action<ICellToBlockElementBuilder>(this, pdfBuilder);
        }

        /// <summary>
        /// The chained constructor has already set action; it is set again here with the same
        /// arguments.
        /// </summary>
        internal CellToBlockElementBuilder(TableBuilder tableBuilder, IPdfBuilder pdfBuilder, IBlockElement blockElement) : this(tableBuilder, pdfBuilder)
        {
            this.blockElement = blockElement;
            action = new Action<ICellToBlockElementBuilder>(this, pdfBuilder);
        }

        /// <summary>
        /// Copies the reference, tooltip, tooltip font and hyperlink from the BlockElementAction so
        /// SetCellAction can fall back to them when nothing was set on this cell's own Action.
        /// </summary>
        internal CellToBlockElementBuilder(TableBuilder tableBuilder, IPdfBuilder pdfBuilder, BlockElementAction blockElement) : this(tableBuilder, pdfBuilder)
        {
            this.blockElement = blockElement.Build();
            referenceTo = blockElement.GetReferenceNameTo();
            toolTip = blockElement.ToolTip();
            toolTipString = blockElement.GetToolTipString();
            font = blockElement.GetToolTipFont();
            hyperlink = blockElement.GetHyperlink();
            action = new Action<ICellToBlockElementBuilder>(this, pdfBuilder);
        }

        /// <summary>
        /// Spans default to 1, which the column counter treats as a plain cell that only takes up
        /// the current row.
        /// </summary>
        private int columnSpan = 1;
        private int rowSpan = 1;
        private VerticalAlignment verticalAlignment = Enum.VerticalAlignment.Middle;

        private float marginLeft;
        private float marginTop;
        private float marginRight;
        private float marginBottom;
        /// <summary>
        /// Default paddings are 6 on the sides and 1 top and bottom; the setters below overwrite
        /// them with the raw value and no unit conversion.
        /// </summary>
        private float paddingLeft = 6f;
        private float paddingTop = 1;
        private float paddingRight = 6f;
        private float paddingBottom = 1f;

        /// <summary>
        /// Used to define actions which should be made on the cell's content
        /// </summary>
        public IAction<ICellToBlockElementBuilder> Action => action;

        /// <summary>
        /// The <see cref="AddArrow"/> method is used to add an arrow to a cell
        /// </summary>
        public IArrowToBuilder<IArrowBuilder<ICellToBlockElementBuilder>> AddArrow()
        {
            // Each call replaces any arrow built earlier, so only the last arrow is drawn.
            arrow = new ArrowBuilder<ICellToBlockElementBuilder>(this);
            return arrow;
        }

        /// <summary>
        /// The <see cref="ColumnLineLeft"/> method will draw a visible border on the left side of the cell
        /// </summary>
        public ICellToBlockElementBuilder ColumnLineLeft()
        {
            columnLineLeft = true;
            return this;
        }

        /// <summary>
        /// The <see cref="ColumnLineRight"/> method will draw a visible border on the right side of the cell
        /// </summary>
        public ICellToBlockElementBuilder ColumnLineRight()
        {
            columnLineRight = true;
            return this;
        }

        /// <summary>
        /// The <see cref="ColumnSpan"/> method is used to merge columns together into one big cell.
        /// </summary>
        /// <param name="inputColumnSpan">The number of columns to be merged together</param>
        public ICellToBlockElementBuilder ColumnSpan(int inputColumnSpan)
        {
            columnSpan = inputColumnSpan;
            return this;
        }

        /// <summary>
        /// The <see cref="RowSpan"/> method is used to merge rows together into one big cell.
        /// </summary>
        /// <param name="inputRowSpan">The number of Rows to be merged together</param>
        public ICellToBlockElementBuilder RowSpan(int inputRowSpan)
        {
            rowSpan = inputRowSpan;
            return this;
        }

        /// <summary>
        /// The <see cref="SetMargin(double)"/> method is used to replace the default <b>(0)</b> margins all around the cell with new values.
        /// </summary>
        /// <param name="marginAll">New value [<b>Millimeters</b>]</param>
        public ICellToBlockElementBuilder SetMargin(double marginAll)
        {
            SetMargin(marginAll, marginAll);
            return this;
        }

        /// <summary>
        /// The <see cref="SetMargin(double, double)"/> method is used to replace the default <b>(0)</b> margins all around the cell with new values.
        /// </summary>
        /// <param name="leftRightMargin">New <b>left and right</b> value [<b>Millimeters</b>]</param>
        /// <param name="topBottomMargin">New <b>top and bottom</b> value [<b>Millimeters</b>]</param>
        public ICellToBlockElementBuilder SetMargin(double leftRightMargin, double topBottomMargin)
        {
            SetMarginLeft(leftRightMargin);
            SetMarginRight(leftRightMargin);

            SetMarginTop(topBottomMargin);
            SetMarginBottom(topBottomMargin);
            return this;
        }

        /// <summary>
        /// The <see cref="SetMarginLeft(double)"/> method is used to replace the default <b>(0)</b> margins to the left side of the cell with a new value.
        /// </summary>
        /// <param name="inputMarginLeft">New value [<b>Millimeters</b>]</param>
        public ICellToBlockElementBuilder SetMarginLeft(double inputMarginLeft)
        {
            marginLeft = (float)inputMarginLeft;
            return this;
        }

        /// <summary>
        /// The <see cref="SetMarginTop(double)"/> method is used to replace the default <b>(0)</b> margins to the top of the cell with a new value.
        /// </summary>
        /// <param name="inputMarginTop">New value [<b>Millimeters</b>]</param>
        public ICellToBlockElementBuilder SetMarginTop(double inputMarginTop)
        {
            marginTop = (float)inputMarginTop;
            return this;
        }

        /// <summary>
        /// The <see cref="SetMarginRight(double)"/> method is used to replace the default <b>(0)</b> margins to the right side of the cell with a new value
        /// </summary>
        /// <param name="inputMarginRight">New value [<b>Millimeters</b>]</param>
        public ICellToBlockElementBuilder SetMarginRight(double inputMarginRight)
        {
            marginRight = (float)inputMarginRight;
            return this;
        }

        /// <summary>
        /// The <see cref="SetMarginBottom(double)"/> method is used to replace the default <b>(0)</b> margins to the bottom of the cell with a new value.
        /// </summary>
        /// <param name="inputMarginBottom">New value [<b>Millimeters</b>]</param>
        public ICellToBlockElementBuilder SetMarginBottom(double inputMarginBottom)
        {
            marginBottom = (float)inputMarginBottom;
            return this;
        }

        /// <summary>
        /// The <see cref="SetPadding(double)"/> method is used to replace the default <b>(6, 1, 6, 1)</b> paddings all around the cell with new values.
        /// </summary>
        /// <param name="paddingAll">New value [<b>Millimeters</b>]</param>
        public ICellToBlockElementBuilder SetPadding(double paddingAll)
        {
            SetPadding(paddingAll, paddingAll);
            return this;
        }

        /// <summary>
        /// The <see cref="SetPadding(double, double)"/> method is used to replace the default <b>(6, 1, 6, 1)</b> paddings all around the cell with new values.
        /// </summary>
        /// <param name="leftRightPadding">New <b>left and right</b> value [<b>Millimeters</b>]</param>
        /// <param name="topBottomPadding">New <b>top and bottom</b> value [<b>Millimeters</b>]</param>
        public ICellToBlockElementBuilder SetPadding(double leftRightPadding, double topBottomPadding)
        {
            SetPaddingLeft(leftRightPadding);
            SetPaddingRight(leftRightPadding);

            SetPaddingTop(topBottomPadding);
            SetPaddingBottom(topBottomPadding);
            return this;
        }

        /// <summary>
        /// The <see cref="SetPaddingLeft(double)"/> method is used to replace the default (6) padding to the left side of the cell with a new value.
        /// </summary>
        /// <param name="inputPaddingLeft">New value [<b>Millimeters</b>]</param>
        public ICellToBlockElementBuilder SetPaddingLeft(double inputPaddingLeft)
        {
            paddingLeft = (float)inputPaddingLeft;
            return this;
        }

        /// <summary>
        /// The <see cref="SetPaddingTop(double)"/> method is used to replace the default (1) padding to the top of the cell with a new value.
        /// </summary>
        /// <param name="inputPaddingTop">New value [<b>Millimeters</b>]</param>
        public ICellToBlockElementBuilder SetPaddingTop(double inputPaddingTop)
        {
            paddingTop = (float)inputPaddingTop;
            return this;
        }

        /// <summary>
        /// The <see cref="SetPaddingRight(double)"/> method is used to replace the default (6) paddings to the right side of the cell with a new value
        /// </summary>
        /// <param name="inputPaddingRight">New value [<b>Millimeters</b>]</param>
        public ICellToBlockElementBuilder SetPaddingRight(double inputPaddingRight)
        {
            paddingRight = (float)inputPaddingRight;
            return this;
        }

        /// <summary>
        /// The <see cref="SetPaddingBottom(double)"/> method is used to replace the default (1) paddings to the bottom of the cell with a new value.
        /// </summary>
        /// <param name="inputPaddingBottom">New value [<b>Millimeters</b>]</param>
        public ICellToBlockElementBuilder SetPaddingBottom(double inputPaddingBottom)
        {
            paddingBottom = (float)inputPaddingBottom;
            return this;
        }

        /// <summary>
        /// The <see cref="Build"/> method is used as the final method to create the current table cell.
        /// </summary>
        public ITableBuilder Build()
        {
            tableBuilder.ColumnIndexCounter.AddNewColumn(rowSpan, columnSpan);

            // Row and column span are fixed when the cell is constructed; changing them after this
            // line has no effect on this cell.
            cell = new iText.Layout.Element.Cell(rowSpan, columnSpan).Add(blockElement);

            // Alignment and borders read the current column's settings, so they have to run after
            // AddNewColumn above.
            SetHorizontalAlignment();
            SetBorders();
            SetVerticalAlignment();
            SetCellAction();

            cell
                .SetMargins(marginTop, marginRight, marginBottom, marginLeft)
                .SetPaddings(paddingTop, paddingRight, paddingBottom, paddingLeft);

            // The cell is added to the table only after every property has been set on it.
            tableBuilder.Table.AddCell(cell);
            return tableBuilder;
        }

        /// <summary>
        /// The <see cref="TextAlignment"/> method indicates in which way to align the contents of the each cell
        /// </summary>
        /// <param name="horizontalAlignment">The specific horizontal alignment of the content</param>
        public ICellToBlockElementBuilder TextAlignment(HorizontalAlignment horizontalAlignment)
        {
            textAlignment = horizontalAlignment;
            return this;
        }

        /// <summary>
        /// The <see cref="VerticalAlignment"/> method indicates where on the cell
        /// to place the cell content (BLOCK_ELEMENT) in question. Default value is <b>"Middle"</b>
        /// </summary>
        /// <param name="inputVerticalAlignment">The specific vertical alignment to use.</param>
        public ICellToBlockElementBuilder VerticalAlignment(VerticalAlignment inputVerticalAlignment)
        {
            verticalAlignment = inputVerticalAlignment;
            return this;
        }

        /// <summary>
        /// Only one branch runs. Settings made on this cell's Action come first, then the values
        /// copied from the BlockElementAction. So when a tooltip is set, any link, reference or
        /// arrow on the same cell is dropped.
        /// </summary>
        private void SetCellAction()
        {
            if (action.GetHasToolTip())
            {
                // A non-empty tooltip string wins over the list of block elements.
                if (!string.IsNullOrEmpty(action.GetToolTipString()))
                {
                    cell.SetNextRenderer(new CellToolTipStringRenderer(cell, action.GetToolTipString(), action.GetToolTipStringFont(), pdfBuilder, tableBuilder));
                }
                else
                {
                    cell.SetNextRenderer(new CellToolTipRenderer(cell, action.GetToolTip(), pdfBuilder, tableBuilder));
                }
            }
            else if (action.GetHasHyperlink())
            {
                cell.SetAction(PdfAction.CreateURI(action.GetURI()));
            }
            else if (action.GetHasReferenceTo())
            {
                cell.SetAction(PdfAction.CreateGoTo(action.GetReferenceTo()));
            }
            else if (toolTip != null && toolTip.Any())
            {
                cell.SetNextRenderer(new CellToolTipRenderer(cell, toolTip.ToList(), pdfBuilder, tableBuilder));
            }
            else if (!string.IsNullOrEmpty(toolTipString))
            {
                cell.SetNextRenderer(new CellToolTipStringRenderer(cell, toolTipString, font, pdfBuilder, tableBuilder));
            }
            else if (!string.IsNullOrEmpty(referenceTo))
            {
                cell.SetAction(PdfAction.CreateGoTo(referenceTo));
            }
            else if(arrow != null)
            {
                cell.SetNextRenderer(new CellArrowRenderer(cell, arrow.GetArrowHeadLocation(), arrow.GetArrowLineStartLocation(), arrow.GetArrowColor(), pdfBuilder, tableBuilder));
            }
            else if (!string.IsNullOrEmpty(hyperlink))
            {
                cell.SetAction(PdfAction.CreateURI(hyperlink));
            }
        }

        private void SetHorizontalAlignment()
        {
            // Left is the enum's unset state here, so an explicit Left cannot be told apart from
            // no choice and falls through to the column default.
            if (textAlignment != HorizontalAlignment.Left)
            {
                cell.SetTextAlignment(Common.Conversion.TextAlignment(textAlignment));
            }
            else if (1 < columnSpan)
            {
                cell.SetTextAlignment(Common.Conversion.TextAlignment(HorizontalAlignment.Center));
            }
            else
            {
                // The index comes from the ColumnIndexCounter, so it allows for spans and for rows
                // held by cells spanning several rows. The value found is written back into
                // textAlignment.
                textAlignment = tableBuilder.Columns[tableBuilder.ColumnIndexCounter.GetColumnIndex()].TextAlignment;
                cell.SetTextAlignment(Common.Conversion.TextAlignment(textAlignment));
            }
        }

        private void SetVerticalAlignment()
        {
            // A cell spanning several rows set to Top is aligned to the top. A single-row cell set
            // to Top gets no vertical alignment set at all.
            if (verticalAlignment != Enum.VerticalAlignment.Top)
            {
                cell.SetVerticalAlignment(Common.Conversion.VerticalAlignment(verticalAlignment));
            }
            else if (1 < rowSpan)
            {
                cell.SetVerticalAlignment(iText.Layout.Properties.VerticalAlignment.TOP);
            }
        }

        private void SetBorders()
        {
            // All borders are cleared first, so only the side lines chosen below are drawn.
            cell.SetBorder(NO_BORDER);

            // A side line set on the cell wins; if none is set, the current column's setting is
            // used. Both give a solid line 0.3 wide.
            if (columnLineLeft)
            {
                cell.SetBorderLeft(new SolidBorder(0.3f));
            }
            else if (tableBuilder.GetCurrentColumn().ColumnLineLeft)
            {
                cell.SetBorderLeft(new SolidBorder(0.3f));
            }

            if (columnLineRight)
            {
                cell.SetBorderRight(new SolidBorder(0.3f));
            }
            else if (tableBuilder.GetCurrentColumn().ColumnLineRight)
            {
                cell.SetBorderRight(new SolidBorder(0.3f));
            }
        }
    }
}
