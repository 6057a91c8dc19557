/*
 * Builds the instruction chapter of a PDF report: a chapter heading, a legend table of symbols and
 * loads, then a new A4 portrait page with a reactions legend and a drawn wall example.
 * AddToDocument is the only public entry point, and all of its output falls between StartIteration
 * and Finish of this section's print time estimate. Print settings read through the unit of work
 * decide which optional rows appear: the tool-tip hint, the storey click text and the design-check
 * markers. Symbols, DesignIcons, Loads and Reactions each append rows to the table they are given.
 * Loads also places the first table in the document, so it must be the last call made on that
 * table.
 */
using System;
using FluentPDF.File;
using FluentPDF.Table;
using PrefabPrint.Print.Drawing.Icons;
using PrefabPrint.Print.Dialog;
using Common.Language.Mechanics;
using Domain.Language.Instruction;
using Domain.UnitOfWork;
using FluentPDF.Enum;
using System.Text;
using Common.ExtensionMethods;

namespace PrefabPrint.Print.Specification
{
    public class FileSpecification
    {
        /// <summary>
        /// Both language objects are created per instance rather than injected, and they supply
        /// every heading and description text written here.
        /// </summary>
        private readonly InstructionLanguage instructionLanguage = new();
        private readonly MechanicsLanguage mechanicsLanguage = new();

        /// <summary>
        /// Injected collaborators; in this class the unit of work is used only to read print
        /// settings from its PrintSettingsRepository.
        /// </summary>
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private readonly IPrintTimeEstimation printTimeEstimation;
        private readonly PdfIcons pdfIcons;

        public FileSpecification(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork, IPrintTimeEstimation printTimeEstimation, PdfIcons pdfIcons)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
            this.printTimeEstimation = printTimeEstimation;
            this.pdfIcons = pdfIcons;
        }

        public void AddToDocument()
        {
            // Starts timing before any content is added; it is paired with Finish at the end of
            // this method.
            printTimeEstimation.FileSpecification().StartIteration();

            // The chapter heading is registered under the reference name "InstructionChapter" so
            // it can be referenced by that name.
            pdfBuilder.Add.Section(SectionType.Chapter)
                        .Text(instructionLanguage.Instruction)
                        .ReferenceForThis("InstructionChapter")
                        .AddToDocumentHere();

            // Two columns are used, an icon column of width 25 and a description column of width
            // 135; each pair of AddCell calls below therefore fills exactly one row.
            var table = pdfBuilder.Add.Table()
                                .AddColumn()
                                    .Width(25)
                                    .TextAlignment(HorizontalAlignment.Center)
                                .AddColumn()
                                    .Width(135)
                                    .TextAlignment(HorizontalAlignment.Center)
                                .Build();

            // The same tool-tip setting also appends the tool-tip hint to each design-check marker
            // in DesignIcons.
            if (unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
            {
                // Added only when tool tips are enabled; it spans both columns as a full-width
                // note above the symbols.
                table.AddCell(instructionLanguage.DynamicReport)
                    .ColumnSpan(2)
                    .TextAlignment(HorizontalAlignment.Center)
                    .Build();
            }

            // Headings inside tables drop their section number and bookmark, so they act as table
            // captions and not as numbered sections.
            table.AddCell(pdfBuilder.Add.Section(SectionType.Sub3Section)
                                .Text(instructionLanguage.Symbols)
                                .RemoveSectionNumberAndBookmark()
                                .Build())
                .SetPadding(0)
                .SetMargin(0)
                .TextAlignment(HorizontalAlignment.Center)
                .ColumnSpan(2)
                .Build();
            // Appends the symbol rows, plus the design-check rows when those are enabled, below
            // the Symbols heading.
            Symbols(table);

            table.AddCell(pdfBuilder.Add.Section(SectionType.Sub3Section)
                                .Text(mechanicsLanguage.Loads.UppercaseFirst())
                                .RemoveSectionNumberAndBookmark()
                                .Build())
                .SetPadding(0)
                .SetMargin(0)
                .TextAlignment(HorizontalAlignment.Center)
                .ColumnSpan(2)
                .Build();
            // Besides adding the load rows, Loads places this table in the document, so any row
            // added to it after this call would come too late.
            Loads(table);

            // Page
            pdfBuilder.Add.Page()
                .NewPage(PaperSize.A4)
                .IsPortrait();

            // Uses the same 25/135 column layout as the first table, but starts on the new A4
            // portrait page begun just above.
            var table2 = pdfBuilder.Add.Table()
                                .AddColumn()
                                    .Width(25)
                                    .TextAlignment(HorizontalAlignment.Center)
                                .AddColumn()
                                    .Width(135)
                                    .TextAlignment(HorizontalAlignment.Center)
                                .Build();
            table2.AddCell(pdfBuilder.Add.Section(SectionType.Sub3Section)
                                .Text(instructionLanguage.ReactionDefinition.UppercaseFirst())
                                .RemoveSectionNumberAndBookmark()
                                .Build())
                .SetPadding(0)
                .SetMargin(0)
                .TextAlignment(HorizontalAlignment.Center)
                .ColumnSpan(2)
                .Build();
            Reactions(table2);
            // The table is placed only after Reactions has added all of its rows.
            table2.SetMargin(0)
                .SetPadding(0)
                .HorizontalAlignment(HorizontalAlignment.Center)
                .AddToDocumentHere();

            // This table has a wider left column (60) because that column holds the wall drawing
            // rather than a small icon.
            var table3 = pdfBuilder.Add.Table()
                                .AddColumn()
                                    .Width(60)
                                    .TextAlignment(HorizontalAlignment.Center)
                                .AddColumn()
                                    .Width(115)
                                    .TextAlignment(HorizontalAlignment.Center)
                                .Build();
            table3.AddCell(pdfBuilder.Add.Section(SectionType.Sub3Section)
                                .Text(instructionLanguage.Example)
                                .RemoveSectionNumberAndBookmark()
                                .Build())
                .TextAlignment(HorizontalAlignment.Center)
                .ColumnSpan(2)
                .Build();
            // One row is added: the canvas drawing on the left and its explanation text,
            // vertically centred, on the right.
            table3.AddCell(WallExample())
                .Build()
                .AddCell(instructionLanguage.WallExample)
                    .VerticalAlignment(VerticalAlignment.Middle)
                .Build();
            table3.SetMargin(0)
                    .SetPadding(0)
                    .HorizontalAlignment(HorizontalAlignment.Center)
                .AddToDocumentHere();

            // Closes the timing iteration opened at the start, after the last table has been
            // placed.
            printTimeEstimation.FileSpecification().Finish();
        }

        private void Symbols(ITableBuilder table)
        {
            // The click hint is appended only when storeys are not all printed on a single page;
            // for example, with that setting off the cell reads StoreyDescription, a space, then
            // StoreyClick.
            StringBuilder sbStorey = new(instructionLanguage.StoreyDescription);
            if (!unitOfWork.PrintSettingsRepository.GetIsAllStoreysPrintedInSinglePage())
            {
                sbStorey.Append(" " + instructionLanguage.StoreyClick);
            }
            // Each row is an icon cell followed by a text cell, both vertically centred so the
            // text lines up with the icon.
            table.AddCell(pdfIcons.StoreyIcon.GetDefaultIcon())
                .VerticalAlignment(VerticalAlignment.Middle)
                .Build()
                .AddCell(sbStorey.ToString())
                    .VerticalAlignment(VerticalAlignment.Middle)
                .Build();

            table.AddCell(pdfIcons.GridLineIcon.GetDefaultIcon())
                .VerticalAlignment(VerticalAlignment.Middle)
                .SetPaddingTop(1)
                .Build()
            .AddCell(instructionLanguage.GridLineDescription)
                .VerticalAlignment(VerticalAlignment.Middle)
                .Build();

            // The GoTo image is described with the ShowLocation text.
            table.AddCell(pdfBuilder.Add.Images()
                .GoTo()
                .Build())
                .VerticalAlignment(VerticalAlignment.Middle)
                .SetPaddingTop(1)
                .Build()
            .AddCell(instructionLanguage.ShowLocation)
                .VerticalAlignment(VerticalAlignment.Middle)
                .Build();

            // The solid eye and eye-slash icons form a pair of rows that explain the visible and
            // hidden layer states.
            table.AddCell(pdfBuilder.Add.Images()
                .FontAwesomeSolid()
                .EyeSolid()
                .Build())
                .VerticalAlignment(VerticalAlignment.Middle)
                .SetPaddingTop(1)
                .Build()
            .AddCell(instructionLanguage.LayerIsVisible)
                .VerticalAlignment(VerticalAlignment.Middle)
                .Build();

            table.AddCell(pdfBuilder.Add.Images()
                .FontAwesomeSolid()
                .EyeSlashSolid()
                .Build())
                .VerticalAlignment(VerticalAlignment.Middle)
                .SetPaddingTop(1)
                .Build()
            .AddCell(instructionLanguage.LayerIsHidden)
            .VerticalAlignment(VerticalAlignment.Middle)
            .Build();

            // The design-check rows come last in the symbols block, just before the caller adds
            // the Loads heading.
            DesignIcons(table);
        }

        private void DesignIcons(ITableBuilder table)
        {
            // When calculation checks are not printed, none of the three marker rows are added,
            // and the tool-tip setting is never read.
            if (!unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks())
            {
                return;
            }

            // The same pattern is repeated for the approved, warning and error markers: base text,
            // an optional tool-tip hint after a space, then the matching information image.
            StringBuilder sbApproved = new(instructionLanguage.ApprovedIcon);
            if (unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
            {
                sbApproved.Append(" " + instructionLanguage.ToolTipDesignIcon);
            }
            table.AddCell(pdfBuilder.Add.Images().InformationImageType(InfoType.Approved).Build())
                .VerticalAlignment(VerticalAlignment.Middle)
                .SetPaddingTop(1)
                .Build()
            .AddCell(sbApproved.ToString())
                .VerticalAlignment(VerticalAlignment.Middle)
                .Build();

            StringBuilder sbWarning = new(instructionLanguage.WarningIcon);
            if (unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
            {
                sbWarning.Append(" " + instructionLanguage.ToolTipDesignIcon);
            }
            table.AddCell(pdfBuilder.Add.Images().InformationImageType(InfoType.Warning).Build())
                .VerticalAlignment(VerticalAlignment.Middle)
                .SetPaddingTop(1)
                .Build()
            .AddCell(sbWarning.ToString())
                .VerticalAlignment(VerticalAlignment.Middle)
                .Build();

            StringBuilder sbError = new(instructionLanguage.ErrorIcon);
            if (unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
            {
                sbError.Append(" " + instructionLanguage.ToolTipDesignIcon);
            }
            table.AddCell(pdfBuilder.Add.Images().InformationImageType(InfoType.Error).Build())
                .VerticalAlignment(VerticalAlignment.Middle)
                .SetPaddingTop(1)
                .Build()
            .AddCell(sbError.ToString())
                .VerticalAlignment(VerticalAlignment.Middle)
                .Build();
        }

        private void Loads(ITableBuilder table)
        {
            // A full-width row explaining load directions heads the load legend.
            table.AddCell(instructionLanguage.LoadDirections)
                    .ColumnSpan(2)
                    .TextAlignment(HorizontalAlignment.Center)
                    .SetPaddingTop(1)
                    .Build();

            // Unlike the rows after it, the shear load text cell keeps its default vertical
            // alignment.
            table.AddCell(pdfIcons.ShearLoadIcon.GetDefaultIcon())
                .SetPaddingTop(1)
                .Build()
                .AddCell(instructionLanguage.ShearLoad)
                .Build();

            table.AddCell(pdfIcons.LineLoadIcon.GetDefaultIcon())
                .SetPaddingTop(1)
                .Build()
                .AddCell(instructionLanguage.NormalLineLoad)
                    .VerticalAlignment(VerticalAlignment.Middle)
                .Build();

            table.AddCell(pdfIcons.PointLoad.GetDefaultIcon())
                .SetPaddingTop(1)
                .Build()
                .AddCell(instructionLanguage.PointLoad)
                    .VerticalAlignment(VerticalAlignment.Middle)
                .Build();

            table.AddCell(pdfIcons.PointMomentIcon.GetDefaultIcon())
                .SetPaddingTop(1)
                .Build()
                .AddCell(instructionLanguage.Moment)
                    .VerticalAlignment(VerticalAlignment.Middle)
                .Build();

            // Finishes the first table and places it at the current position in the document.
            table.SetMargin(0)
                    .SetPadding(0)
                    .HorizontalAlignment(HorizontalAlignment.Center)
                .AddToDocumentHere();
        }

        private void Reactions(ITableBuilder table)
        {
            // The first reaction row pairs the reaction load icon with the line-load reaction
            // text.
            table.AddCell(pdfIcons.ReactionLoadIcon.GetDefaultIcon())
                .SetPaddingTop(1)
                .Build()
                .AddCell(instructionLanguage.LineLoadReaction)
                .VerticalAlignment(VerticalAlignment.Middle)
                .Build();

            // Builds an inline table whose three cells show the first action/reaction symbol, an
            // exchange arrow padded by 3 on each side, and the second symbol, all with zero
            // padding and margin so they sit tightly on one line.
            var table2 = pdfBuilder.Add.Table()
                                    .AddColumn()
                                        .Width(-1)
                                    .DuplicateBuild(3)
                                    .AddCell(instructionLanguage.LineLoadActionReactionSymbol)
                                        .SetPadding(0)
                                        .SetMargin(0)
                                    .Build()
                                    .AddCell(pdfBuilder.Add.Images()
                                        .FontAwesomeSolid()
                                        .ExchangeAlt()
                                        .Build())
                                        .SetPadding(0)
                                        .SetMargin(0)
                                        .SetPaddingLeft(3)
                                        .SetPaddingRight(3)
                                    .Build()
                                    .AddCell(instructionLanguage.LineLoadActionReactionSymbol2)
                                        .SetPadding(0)
                                        .SetMargin(0)
                                    .Build()
                                    .HorizontalAlignment(HorizontalAlignment.Center)
                                        .SetPadding(0)
                                        .SetMargin(0);
            // The icon spans two rows. In the first row the right column takes the inline symbol
            // table, and the explanation text falls into the right column of the second row. The
            // negative top padding lifts the icon slightly.
            table.AddCell(pdfIcons.ActionReactionLoadIcon.GetDefaultIcon())
                .RowSpan(2)
                .SetPaddingTop(-2.5)
                .Build()
                .AddCell(table2.Build())
                    .VerticalAlignment(VerticalAlignment.Middle)
                .Build()
                .AddCell(instructionLanguage.LineLoadActionReaction)
                .VerticalAlignment(VerticalAlignment.Middle)
                .Build();

            // The beam reactions row uses a brown exclamation-circle icon.
            table.AddCell(pdfBuilder.Add.Images()
                                    .FontAwesomeSolid()
                                    .ExclamationCircle()
                                    .Color(Color.Brown)
                                    .Build())
                .Build()
            .AddCell(instructionLanguage.BeamReactions)
                .VerticalAlignment(VerticalAlignment.Middle)
                .Build();
        }

        /// <summary>
        /// Draws the wall example on a canvas and returns it as an iText block element, so it can
        /// sit inside a table cell.
        /// </summary>
        private iText.Layout.Element.IBlockElement WallExample()
        {
            var canvas = pdfBuilder.Add.Canvas()
                .HereAt(0);

            // Upper wall panel: the rectangle from x 0 to 50 and y 30 to 60, with a notch 15 wide
            // (x 6 to 21) rising 25 from its lower edge to y 55.
            canvas.AddShape().MoveTo(0, 30)
                        .LineTo(6, 30)
                        .LineTo(6, 55)
                        .LineTo(21, 55)
                        .LineTo(21, 30)
                        .LineTo(50, 30)
                        .LineTo(50, 60)
                        .LineTo(0, 60)
                        .Close().Set()
                    .Fill(Color.Wheat)
                    .Stroke(Color.Black)
                    .LineWidth(0.1);
            // Lower wall panel: the same outline shifted down by 30, so the two panels meet along
            // y = 30.
            canvas.AddShape().MoveTo(0, 0)
                        .LineTo(6, 0)
                        .LineTo(6, 25)
                        .LineTo(21, 25)
                        .LineTo(21, 0)
                        .LineTo(50, 0)
                        .LineTo(50, 30)
                        .LineTo(0, 30)
                        .Close().Set()
                    .Fill(Color.Wheat)
                    .Stroke(Color.Black)
                    .LineWidth(0.1);

            // A constant line load of 10 runs along the base from x 5 to 0, with its shear line
            // drawn one unit above it at y = 1.
            canvas.AddStructure.Forces.LineLoad()
                        .StartPoint(5, 0).EndPoint(0, 0)
                        .StartValue(10).EndValue(10)
                        .Color(Color.Blue)
                    .Build()
                    .AddStructure.Forces.ShearLineLoad()
                        .StartPoint(5, 1).EndPoint(0, 1)
                        .Color(Color.Cyan)
                    .Build();

            // A varying base load runs from 50 at x = 50 to -10 at x = 35. The start is marked as
            // not tension and the end as tension, so the tension and compression colours (green
            // and blue) show where the sign changes.
            canvas.AddStructure.Forces.LineLoad()
                        .StartPoint(50, 0).EndPoint(35, 0)
                        .StartValue(50).EndValue(-10)
                        .IsStartValueTension(false).IsEndValueTension(true)
                        .TensionColor(Color.Green)
                        .CompressionColor(Color.Blue)
                    .Build()
                    .AddStructure.Forces.ShearLineLoad()
                        .StartPoint(50, 1).EndPoint(35, 1)
                        .Color(Color.Cyan)
                    .Build();

            // The joint load on the seam from x 0 to 6 carries the reaction-equal-action icon.
            // Shear lines are drawn just below (y = 29) and just above (y = 31) the seam in
            // opposite directions, one for each panel.
            canvas.AddStructure.Forces.LineLoad()
                        .StartPoint(0, 30).EndPoint(6, 30)
                        .StartValue(30).EndValue(30)
                        .Color(Color.Blue)
                        .AddReactionEqualActionIcon()
                    .Build()
                    .AddStructure.Forces.ShearLineLoad()
                        .StartPoint(0, 29).EndPoint(6, 29)
                        .Color(Color.Cyan)
                    .Build()
                    .AddStructure.Forces.ShearLineLoad()
                        .StartPoint(6, 31).EndPoint(0, 31)
                        .Color(Color.Cyan)
                    .Build();

            // The second joint load on the seam runs from x 32 to 50, going from -10 (tension) to
            // 30 (not tension), with the same opposed pair of shear lines.
            canvas.AddStructure.Forces.LineLoad()
                        .StartPoint(32, 30).EndPoint(50, 30)
                        .StartValue(-10).EndValue(30)
                        .IsStartValueTension(true).IsEndValueTension(false)
                        .AddReactionEqualActionIcon()
                        .TensionColor(Color.Green)
                        .CompressionColor(Color.Blue)
                    .Build()
                    .AddStructure.Forces.ShearLineLoad()
                        .StartPoint(32, 29).EndPoint(50, 29)
                        .Color(Color.Cyan)
                    .Build()
                    .AddStructure.Forces.ShearLineLoad()
                        .StartPoint(50, 31).EndPoint(32, 31)
                        .Color(Color.Cyan)
                    .Build();

            // A point force sits on the seam at x = 28 and is rotated by 0.5π radians, a quarter
            // turn, drawn as action equal to reaction.
            canvas.AddStructure.Forces.PointForce()
                    .InsertionPoint(28, 30)
                    .ActionEqualReaction()
                    .Rotate(0.5 * Math.PI)
                    .Color(Color.Green)
                    .Build();

            // The canvas is converted last, after all shapes and forces have been added.
            return canvas.ToBlockElement();
        }
    }
}
