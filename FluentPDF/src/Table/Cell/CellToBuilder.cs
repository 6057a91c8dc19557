using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Unicode;
using iText.Kernel.Pdf.Action;
using iText.Layout.Borders;
using iText.Layout.Element;
using System;
using System.Text;
using static FluentPDF.Common.Conversion;
using static FluentPDF.Common.Fonts;
using static iText.Layout.Borders.Border;
using static iText.Layout.Borders.SolidBorder;

namespace FluentPDF.Table.Cell
{
    /// <summary>
    /// Builds a text cell. Text is appended through the Unicode text base, and the cell can be held
    /// to a maximum width by shortening the text.
    /// </summary>
    internal class CellToBuilder : UnicodeTextBuilder<ICellToDefaultBuilder>, ICellToDefaultBuilder
    {
        private bool columnLineLeft;
        private bool columnLineRight;
        private HorizontalAlignment textAlignment = Enum.HorizontalAlignment.Left;
        private iText.Layout.Element.Cell cell;
        private readonly TableBuilder tableBuilder;
        private readonly FluentPDF.Action.Action<ICellToDefaultBuilder> action;
        private ArrowBuilder<ICellToDefaultBuilder> arrow;
        private double? maxWidth;

        internal CellToBuilder(TableBuilder tableBuilder, IPdfBuilder pdfBuilder)
        {
            PdfBuilder = pdfBuilder;
            action = new FluentPDF.Action.Action<ICellToDefaultBuilder>(this, pdfBuilder);
            this.tableBuilder = tableBuilder;
        }

        /// <summary>
        /// Each overload appends its value as the cell's starting text.
        /// </summary>
        internal CellToBuilder(TableBuilder tableBuilder, IPdfBuilder pdfBuilder, double value) : this(tableBuilder, pdfBuilder)
        {
            Append(value);
        }

        internal CellToBuilder(TableBuilder tableBuilder, IPdfBuilder pdfBuilder, string text) : this(tableBuilder, pdfBuilder)
        {
            Append(text);
        }

        internal CellToBuilder(TableBuilder tableBuilder, IPdfBuilder pdfBuilder, StringBuilder text) : this(tableBuilder, pdfBuilder)
        {
            Append(text);
        }
     
        private int columnSpan = 1;
        private int rowSpan = 1;
        private VerticalAlignment verticalAlignment = Enum.VerticalAlignment.Middle;

        private float marginLeft;
        private float marginTop;
        private float marginRight;
        private float marginBottom;
        /// <summary>
        /// Same defaults as the block element cell, but the setters below multiply their input by
        /// PointToMillimeter before storing it.
        /// </summary>
        private float paddingLeft = 6f;
        private float paddingTop = 1;
        private float paddingRight = 6f;
        private float paddingBottom = 1f;

        /// <summary>
        /// Used to define actions which should be made on the cell's content
        /// </summary>
        public IAction<ICellToDefaultBuilder> Action => action;

        /// <summary>
        /// The <see cref="ColumnLineLeft"/> method will draw a visible border on the left side of the cell
        /// </summary>
        public ICellToDefaultBuilder ColumnLineLeft()
        {
            columnLineLeft = true;
            return this;
        }

        /// <summary>
        /// The <see cref="ColumnLineRight"/> method will draw a visible border on the right side of the cell
        /// </summary>
        public ICellToDefaultBuilder ColumnLineRight()
        {
            columnLineRight = true;
            return this;
        }

        /// <summary>
        /// The <see cref="ColumnSpan"/> method is used to merge columns together into one big cell.
        /// </summary>
        /// <param name="inputColumnSpan">The number of columns to be merged together</param>
        public ICellToDefaultBuilder ColumnSpan(int inputColumnSpan)
        {
            columnSpan = inputColumnSpan;
            return this;
        }

        /// <summary>
        /// The <see cref="RowSpan"/> method is used to merge rows together into one big cell.
        /// </summary>
        /// <param name="inputRowSpan">The number of Rows to be merged together</param>
        public ICellToDefaultBuilder RowSpan(int inputRowSpan)
        {
            rowSpan = inputRowSpan;
            return this;
        }

        /// <summary>
        /// The <see cref="SetMargin(double)"/> method is used to replace the default <b>(0)</b> margins all around the cell with new values.
        /// </summary>
        /// <param name="marginAll">New value [<b>Points</b>]</param>
        public ICellToDefaultBuilder SetMargin(double marginAll)
        {
            SetMargin(marginAll, marginAll);
            return this;
        }

        /// <summary>
        /// The <see cref="SetMargin(double, double)"/> method is used to replace the default <b>(0)</b> margins all around the cell with new values.
        /// </summary>
        /// <param name="leftRightMargin">New <b>left and right</b> value [<b>Points</b>]</param>
        /// <param name="topBottomMargin">New <b>top and bottom</b> value [<b>Points</b>]</param>
        public ICellToDefaultBuilder SetMargin(double leftRightMargin, double topBottomMargin)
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
        /// <param name="inputMarginLeft">New value [<b>Points</b>]</param>
        public ICellToDefaultBuilder SetMarginLeft(double inputMarginLeft)
        {
            marginLeft = (float)(inputMarginLeft * Common.Conversion.PointToMillimeter);
            return this;
        }

        /// <summary>
        /// The <see cref="SetMarginTop(double)"/> method is used to replace the default <b>(0)</b> margins to the top of the cell with a new value.
        /// </summary>
        /// <param name="inputMarginTop">New value [<b>Points</b>]</param>
        public ICellToDefaultBuilder SetMarginTop(double inputMarginTop)
        {
            marginTop = (float)(inputMarginTop * Common.Conversion.PointToMillimeter);
            return this;
        }

        /// <summary>
        /// The <see cref="SetMarginRight(double)"/> method is used to replace the default <b>(0)</b> margins to the right side of the cell with a new value
        /// </summary>
        /// <param name="inputMarginRight">New value [<b>Points</b>]</param>
        public ICellToDefaultBuilder SetMarginRight(double inputMarginRight)
        {
            marginRight = (float)(inputMarginRight * Common.Conversion.PointToMillimeter);
            return this;
        }

        /// <summary>
        /// The <see cref="SetMarginBottom(double)"/> method is used to replace the default <b>(0)</b> margins to the bottom of the cell with a new value.
        /// </summary>
        /// <param name="inputMarginBottom">New value [<b>Points</b>]</param>
        public ICellToDefaultBuilder SetMarginBottom(double inputMarginBottom)
        {
            marginBottom = (float)(inputMarginBottom * Common.Conversion.PointToMillimeter);
            return this;
        }

        /// <summary>
        /// The <see cref="SetPadding(double)"/> method is used to replace the default <b>(6, 1, 6, 1)</b> paddings all around the cell with new values.
        /// </summary>
        /// <param name="paddingAll">New value [<b>Points</b>]</param>
        public ICellToDefaultBuilder SetPadding(double paddingAll)
        {
            SetPadding(paddingAll, paddingAll);
            return this;
        }

        /// <summary>
        /// The <see cref="SetPadding(double, double)"/> method is used to replace the default <b>(6, 1, 6, 1)</b> paddings all around the cell with new values.
        /// </summary>
        /// <param name="leftRightPadding">New <b>left and right</b> value [<b>Points</b>]</param>
        /// <param name="topBottomPadding">New <b>top and bottom</b> value [<b>Points</b>]</param>
        public ICellToDefaultBuilder SetPadding(double leftRightPadding, double topBottomPadding)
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
        /// <param name="inputPaddingLeft">New value [<b>Points</b>]</param>
        public ICellToDefaultBuilder SetPaddingLeft(double inputPaddingLeft)
        {
            paddingLeft = (float)(inputPaddingLeft * Common.Conversion.PointToMillimeter);
            return this;
        }

        /// <summary>
        /// The <see cref="SetPaddingTop(double)"/> method is used to replace the default (1) padding to the top of the cell with a new value.
        /// </summary>
        /// <param name="inputPaddingTop">New value [<b>Points</b>]</param>
        public ICellToDefaultBuilder SetPaddingTop(double inputPaddingTop)
        {
            paddingTop = (float)(inputPaddingTop * Common.Conversion.PointToMillimeter);
            return this;
        }

        /// <summary>
        /// The <see cref="SetPaddingRight(double)"/> method is used to replace the default (6) paddings to the right side of the cell with a new value
        /// </summary>
        /// <param name="inputPaddingRight">New value [<b>Points</b>]</param>
        public ICellToDefaultBuilder SetPaddingRight(double inputPaddingRight)
        {
            paddingRight = (float)(inputPaddingRight * Common.Conversion.PointToMillimeter);
            return this;
        }

        /// <summary>
        /// The <see cref="SetPaddingBottom(double)"/> method is used to replace the default (1) paddings to the bottom of the cell with a new value.
        /// </summary>
        /// <param name="inputPaddingBottom">New value [<b>Points</b>]</param>
        public ICellToDefaultBuilder SetPaddingBottom(double inputPaddingBottom)
        {
            paddingBottom = (float)(inputPaddingBottom * Common.Conversion.PointToMillimeter);
            return this;
        }

        /// <summary>
        /// The <see cref="MaxWidth"/> method is used to decide the cell maximum width.
        /// </summary>
        /// <param name="width">New value [<b>Points</b>]</param>
        public ICellToDefaultBuilder MaxWidth(double width)
        {
            // Stored in the same converted units as the margins and compared against TextWidth in
            // GetCellText.
            maxWidth = width* Common.Conversion.PointToMillimeter;
            return this;
        }

        /// <summary>
        /// The <see cref="Build"/> method is used as the final method to create the current table cell.
        /// </summary>
        public ITableBuilder Build()
        {
            // The text is set in the table's default font size and may already be shortened by
            // GetCellText, which can add a tooltip as a side effect; so the tooltip check further
            // down must come after this call.
            var paragraph = PdfBuilder.Add
                .Text(GetCellText())
                .TextStyle
                    .Size(tableBuilder.DefaultFontSize)
                .Return()
                .Build()
                .Build();

            // The column counter has to move before the alignment and border steps, which read the
            // column index.
            tableBuilder.ColumnIndexCounter.AddNewColumn(rowSpan, columnSpan);

            cell = new iText.Layout.Element.Cell(rowSpan, columnSpan)
                .Add(paragraph)
                .SetFont(Regular);

            SetHorizontalAlignment();
            SetBorders();
            SetVerticalAlignment();

            // Unlike the block element cell, these run one after another. A URI set after a
            // reference replaces the reference action.
            if (!string.IsNullOrEmpty(action.GetReferenceTo()))
            {
                cell.SetAction(PdfAction.CreateGoTo(action.GetReferenceTo()));
            }

            if (!string.IsNullOrEmpty(action.GetURI()))
            {
                cell.SetAction(PdfAction.CreateURI(action.GetURI()));
            }

            if(action.GetHasToolTip())
            {
                // A whitespace-only tooltip string counts as empty here, so the list of block
                // elements is used instead.
                if (!string.IsNullOrWhiteSpace(action.GetToolTipString()))
                {
                    cell.SetNextRenderer(new CellToolTipStringRenderer(cell, action.GetToolTipString(), action.GetToolTipStringFont(), PdfBuilder, tableBuilder));
                }
                else 
                {
                    cell.SetNextRenderer(new CellToolTipRenderer(cell, action.GetToolTip(), PdfBuilder, tableBuilder));
                }
            }

            // The arrow renderer is set last, so it replaces any tooltip renderer set above.
            if(arrow != null)
            {
                cell.SetNextRenderer(new CellArrowRenderer(cell, arrow.GetArrowHeadLocation(), arrow.GetArrowLineStartLocation(), arrow.GetArrowColor(), PdfBuilder, tableBuilder));
            }

            cell
                .SetMargins(marginTop, marginRight, marginBottom, marginLeft)
                .SetPaddings(paddingTop, paddingRight, paddingBottom, paddingLeft);

            tableBuilder.Table.AddCell(cell);
            return tableBuilder;
        }

        /// <summary>
        /// The <see cref="TextWidth"/> method is used to get the width of a specic text
        /// </summary>
        /// <param name="text">The text to be measured</param>
        public double TextWidth(string text)
        {
            // Each line is measured on its own and the widest counts, so multi-line text is as
            // wide as its longest line.
            var textWidth = 0f;

            foreach (var value in text.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.None))
            {
                textWidth = System.Math.Max(textWidth, Regular.GetWidth(value, Common.Conversion.FontSize(tableBuilder.DefaultFontSize)));
            }

            // Add some extra width.
            textWidth += 16;

            return textWidth;
        }

        /// <summary>
        /// Returns the text unchanged when no maximum width is set. Otherwise it drops one
        /// character at a time from the end until the text plus "..." fits.
        /// </summary>
        public string GetCellText()
        {
            if (maxWidth == null)
            {
                return GetText();
            }
            var shortened = false;
            // The loop stops at length 2, so at least one character stays. Text of length 1 or 0
            // is returned whole.
            for (var index = GetText().Length; 1 < index; index--)
            {
                // The first try is the full text with no ellipsis. After one failed fit, every
                // later try adds "...".
                var newText = shortened == false ? GetText().Substring(0, index) : GetText().Substring(0, index) + "...";
                if (maxWidth < TextWidth(newText))
                {
                    // The full text becomes a tooltip only on the first failed fit, and only if no
                    // reference, URI or tooltip is already set, so user settings are not
                    // overwritten.
                    if(!shortened
                        && string.IsNullOrEmpty(action.GetReferenceTo())
                        && string.IsNullOrEmpty(action.GetURI())
                        && !action.GetHasToolTip())
                    {
                        action.ToolTip(GetText(), Regular);
                    }
                    shortened = true;
                    continue;
                }
                return newText;
            }
            // Reached when even the shortest try does not fit; the full text is returned, though a
            // tooltip may already have been added.
            return GetText();
        }

        /// <summary>
        /// The <see cref="TextAlignment"/> method indicates in which way to align the contents of the each cell
        /// </summary>
        /// <param name="horizontalAlignment">The specific horizontal alignment of the content</param>
        public ICellToDefaultBuilder TextAlignment(HorizontalAlignment horizontalAlignment)
        {
            textAlignment = horizontalAlignment;
            return this;
        }

        /// <summary>
        /// The <see cref="VerticalAlignment"/> method indicates where on the cell
        /// to place the cell content (PARAGRAPH_ELEMENT) in question. Default value is <b>"Middle"</b>
        /// </summary>
        /// <param name="inputVerticalAlignment">The specific vertical alignment to use.</param>
        public ICellToDefaultBuilder VerticalAlignment(VerticalAlignment inputVerticalAlignment)
        {
            verticalAlignment = inputVerticalAlignment;
            return this;
        }

        /// <summary>
        /// The <see cref="AddArrow"/> method is used to add an arrow to a cell
        /// </summary>
        public IArrowToBuilder<IArrowBuilder<ICellToDefaultBuilder>> AddArrow()
        {
            arrow = new ArrowBuilder<ICellToDefaultBuilder>(this);
            return arrow;
        }

        private void SetHorizontalAlignment()
        {
            if (textAlignment != Enum.HorizontalAlignment.Left)
            {
                cell.SetTextAlignment(Common.Conversion.TextAlignment(textAlignment));
                return;
            }
            if (1 < columnSpan)
            {
                cell.SetTextAlignment(Common.Conversion.TextAlignment(Enum.HorizontalAlignment.Center));
                return;
            }

            textAlignment = tableBuilder.Columns[tableBuilder.ColumnIndexCounter.GetColumnIndex()].TextAlignment;
            cell.SetTextAlignment(Common.Conversion.TextAlignment(textAlignment));
        }

        private void SetVerticalAlignment()
        {
            if (verticalAlignment != Enum.VerticalAlignment.Top)
            {
                cell.SetVerticalAlignment(Common.Conversion.VerticalAlignment(verticalAlignment));
                return;
            }
            if (1 < rowSpan)
            {
                cell.SetVerticalAlignment(iText.Layout.Properties.VerticalAlignment.TOP);
            }
        }

        private void SetBorders()
        {
            cell.SetBorder(NO_BORDER);

            if (columnLineLeft)
                cell.SetBorderLeft(new SolidBorder(0.3f));
            else if (tableBuilder.GetCurrentColumn().ColumnLineLeft)
                cell.SetBorderLeft(new SolidBorder(0.3f));

            if (columnLineRight)
                cell.SetBorderRight(new SolidBorder(0.3f));
            else if (tableBuilder.GetCurrentColumn().ColumnLineRight)
                cell.SetBorderRight(new SolidBorder(0.3f));
        }
    }
}
