/*
 * Prints the reactions of bars as PDF tables, in one subsection for bars lying on the selected
 * plane (fictitious bars included) and one for bars crossing it. Each reaction is rotated into the
 * plane's frame and reduced to in-plane forces Qx and Qy and a moment M. It is dropped when all of
 * these fall below the print rounding threshold, and otherwise placed at a 2D point measured from
 * the plane's bounding-box minimum. The results are then sorted and written either as one
 * full-size table or as A4 page-sized chunks, grouped by storey and then by bar element.
 * IsForceLoadOnPlane hands its force and moment to its callers through two fields, so each result
 * must be built straight after that check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.DataTransferObject.Enums;
using Domain.Language;
using Domain.Language.Printing;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF.Breaking.NewPage;
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Cell;
using FluentPDF.Table.Column;
using FluentPDF.Table.HorizontalLine;
using FluentPDF.Text.FontAwesome;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;
using iText.Layout.Element;
using Common.ExtensionMethods;
using Common.Geometry;
using PaperSize = FluentPDF.Enum.PaperSize;
using SectionType = FluentPDF.Enum.SectionType;

namespace PrefabPrint.Print.Tables.Bars
{
    /// <summary>
    /// Create is the only public entry point; it writes to the injected pdfBuilder at its current
    /// position and returns nothing.
    /// </summary>
    public class PdfBarReactionTables
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// Scratch value written by IsForceLoadOnPlane for the last reaction it checked: the X and
        /// Y force components in the plane's frame, read by the caller right after a true result.
        /// </summary>
        private Point2D force;
        /// <summary>
        /// Companion to force: the Z moment component of the last reaction checked, also read right
        /// after a true result.
        /// </summary>
        private double moment;
        /// <summary>
        /// Page position of the plan's lower left corner, set by Create and read only in full-size
        /// tables to aim each row's red arrow.
        /// </summary>
        private Point2D leftBottomCornerCoordinateSystem;
        /// <summary>
        /// Supplies the two subsection headings.
        /// </summary>
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

        /// <summary>
        /// Supplies the column heading text, together with architectureLanguage.
        /// </summary>
        private readonly Common.Language.Default.DefaultLanguage defaultLanguage =
            new Common.Language.Default.DefaultLanguage();

        private readonly Common.Language.Architecture.ArchitectureLanguage architectureLanguage = new Common.Language.Architecture.ArchitectureLanguage();

        public PdfBarReactionTables(
            IUnitOfWork unitOfWork,
            IBuildingSelector buildingSelector,
            IPdfBuilder pdfBuilder)
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.pdfBuilder = pdfBuilder;
        }

        /// <summary>
        /// Sections are written in a fixed order, on-plane bars before intersecting bars. A section
        /// with no reaction above the threshold adds neither a page nor a heading.
        /// </summary>
        public void Create(Point2D inputLeftBottomCornerCoordinateSystem)
        {
            leftBottomCornerCoordinateSystem = inputLeftBottomCornerCoordinateSystem;
            BarsOnPlane();
            IntersectingBars();
        }

        private void BarsOnPlane()
        {
            var barReactions2D = GetBarsOnPlaneResults();
            if (!barReactions2D.Any())
            {
                return;
            }

            barReactions2D = barReactions2D.OrderBy(x => x.GetLocation().Y).ThenBy(x => x.GetLocation().X).ToList(); // Needs to be sorted before it is populated in CreateBarReactionTable

            // On A4 each section starts on a fresh portrait page, so CreatePrintFormat only breaks
            // pages before its second and later chunks.
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
            {
                pdfBuilder.Add.Page().NewPage(PaperSize.A4).IsPortrait();
            }

            // The heading goes in before the tables, which are added at the document's current
            // position.
            pdfBuilder.Add.Section(SectionType.SubSection).Text(printingLanguage.BeamReactionsOnPlane)
                .AddToDocumentHere();
            
            CreatePrintFormat(barReactions2D);
        }

        private void IntersectingBars()
        {
            var barReactions2D = GetBarsIntersectingPlaneResults();
            if (!barReactions2D.Any())
            {
                return;
            }

            barReactions2D = barReactions2D.OrderBy(x => x.GetLocation().Y).ThenBy(x => x.GetLocation().X).ToList(); // Needs to be sorted before it is populated in CreateBarReactionTable

            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
            {
                pdfBuilder.Add.Page().NewPage(PaperSize.A4).IsPortrait();
            }

            pdfBuilder.Add.Section(SectionType.SubSection).Text(printingLanguage.IntersectingBeamReactions)
                .AddToDocumentHere();
            CreatePrintFormat(barReactions2D);
        }

        private List<PdfBarResult> GetBarsOnPlaneResults()
        {
            var barReactions2D = new List<PdfBarResult>();
            // Anchorages are left out here, and the same bounding box excluding anchorage is used
            // as the origin below.
            foreach (var bar in buildingSelector.Bars().GetBarsOnPlaneExcludingAnchorages())
            {
                // The reaction point is found by walking from the bar's placement along the unit
                // vector built from the placement and the end point of the bar's edge, moved into
                // global coordinates.
                var pointA = bar.Element.Placement;

                var end = bar.Mark.Edge.GetEndPoint2D()
                    .TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement);
                var pointB = new Point3D(pointA, end);
                var directionVector = pointB.ConvertToUnitVector();

                var barReaction = buildingSelector.GetReactions.GetBarOnPlaneReactions(bar);
                foreach (var loadResult in barReaction)
                {
                    // A true result also fills force and moment, which the Add below reads. The
                    // check must therefore run immediately before each result is built.
                    if (IsForceLoadOnPlane(loadResult))
                    {
                        // Scale uses the reaction's Placement as the distance along the bar. The
                        // 3D point is projected with the plane's quaternion and shifted by the
                        // bounding-box minimum; for example, (3, 4) minus a minimum of (-2, 1)
                        // gives (5, 3).
                        var locationPoint2D = pointA.DeepCopy().Add(directionVector.DeepCopy().Scale(loadResult.Placement))
                            .TransformToPoint2D(buildingSelector.Location.Get.Quaternion())
                            .Subtract(buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint);
                        // The reaction's Placement is kept with the result as its position along
                        // the bar.
                        barReactions2D.Add(new PdfBarResult(bar.Mark.Name, locationPoint2D.DeepCopy(),
                            force.DeepCopy(), moment, bar.Element, loadResult.Placement));
                    }
                }


            }

            // Fictitious bars
            foreach (var bar in buildingSelector.Bars().GetAllFictitiousBars())
            {
                // Fictitious bars go through the same steps as real bars and land in the same
                // list, so both kinds share one table.
                var pointA = bar.Element.Placement;

                var end = bar.Mark.Edge.GetEndPoint2D()
                    .TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement);
                var pointB = new Point3D(pointA, end);
                var directionVector = pointB.ConvertToUnitVector();

                var barReaction = buildingSelector.GetReactions.GetBarOnPlaneReactions(bar);
                foreach (var loadResult in barReaction)
                {
                    if (IsForceLoadOnPlane(loadResult))
                    {
                        var locationPoint2D = pointA.DeepCopy().Add(directionVector.DeepCopy().Scale(loadResult.Placement))
                            .TransformToPoint2D(buildingSelector.Location.Get.Quaternion())
                            .Subtract(buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint);
                        barReactions2D.Add(new PdfBarResult(bar.Mark.Name, locationPoint2D.DeepCopy(),
                            force.DeepCopy(), moment, bar.Element, loadResult.Placement));
                    }
                }


            }

            return barReactions2D;
        }

        private List<PdfBarResult> GetBarsIntersectingPlaneResults()
        {
            var barReactions2D = new List<PdfBarResult>();
            // Each crossing bar gives one reaction. It is placed where the plane meets the segment
            // from the placement to the last edge point in global coordinates, and it gets 0 as
            // its position along the bar.
            foreach (var bar in buildingSelector.Bars().GetBarsIntersectingSetPlane())
            {
                var barReaction = buildingSelector.GetReactions.GetBarIntersectingOnPlaneReaction(bar);

                if (IsForceLoadOnPlane(barReaction))
                {
                    var locationPoint2D = buildingSelector.Location.Get.Plane().GetIntersectingPointOnPlaneBetweenPoints(
                        bar.Element.Placement,
                        bar.Mark.Edge.Points.Last().TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement)).TransformToPoint2D(buildingSelector.Location.Get.Quaternion())
                        .Subtract(buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint);
                    barReactions2D.Add(new PdfBarResult(bar.Mark.Name, locationPoint2D.DeepCopy(),
                        force.DeepCopy(), moment, bar.Element, 0D));
                }
            }

            // Fictitious bar
            foreach (var bar in buildingSelector.Bars().GetFictitiousBarsIntersectingSetPlane())
            {
                // Fictitious crossing bars are treated exactly like real ones and share the list.
                var barReaction = buildingSelector.GetReactions.GetBarIntersectingOnPlaneReaction(bar);

                if (IsForceLoadOnPlane(barReaction))
                {
                    var locationPoint2D = buildingSelector.Location.Get.Plane().GetIntersectingPointOnPlaneBetweenPoints(
                        bar.Element.Placement,
                        bar.Mark.Edge.Points.Last().TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement)).TransformToPoint2D(buildingSelector.Location.Get.Quaternion())
                        .Subtract(buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint);
                    barReactions2D.Add(new PdfBarResult(bar.Mark.Name, locationPoint2D.DeepCopy(),
                        force.DeepCopy(), moment, bar.Element, 0D));
                }
            }

            return barReactions2D;
        }

        /// <summary>
        /// Rotates the reaction by the inverse of the plane's rotation, so X and Y lie in the plane
        /// and Z is normal to it. Only the in-plane force and the moment about the normal are kept
        /// in the fields.
        /// </summary>
        private bool IsForceLoadOnPlane(ILineResult reaction)
        {
            // Inverse is applied to a copy, so the plane's own quaternion is not changed by this
            // call.
            var quaternionInverted = buildingSelector.Location.Get.Quaternion().DeepCopy().Inverse();
            var lineResult = reaction?.Rotate(quaternionInverted);
            // A null reaction, or a null rotated result, is treated as not printable, and the
            // fields keep their previous values.
            if (lineResult == null)
            {
                return false;
            }

            force = new Point2D(lineResult.Force.X, lineResult.Force.Y);
            moment = lineResult.Moment.Z;
            // The threshold is 10 to the minus number of printed decimals. With 2 decimals it is
            // 0.01, so a force of (0.003, 0.004), with length 0.005, and a zero moment are
            // rejected.
            return Math.Max(Math.Abs(force.GetLength()), Math.Abs(moment)) >
                   Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding());
        }

        private void CreatePrintFormat(IList<PdfBarResult> barReactions2D)
        {
            var printFormat = unitOfWork.PrintSettingsRepository.GetPrintFormat();
            // OrderBy is stable, so the earlier Y then X sort still decides the order within equal
            // Z, name and element. The results of one element must stay adjacent here, because each bar
            // name cell spans all of that element's rows.
            barReactions2D = barReactions2D.OrderBy(x => x.GetElement().Placement.Z).ThenBy(x => x.GetBarName()).ThenBy(x => x.GetElement().Guid).ToList();

            // Any print format other than the two handled ones throws.
            switch (printFormat)
            {
                case PrintFormat.FullSizeFormat:
                    CreateBarReactionTable(barReactions2D);
                    break;
                case PrintFormat.A4Format:
                    // A4 output is split into several tables, each holding as many rows as fit
                    // below the current cursor.
                    var totalRows = barReactions2D.Count;
                    var startAt = 0;
                    while (startAt < totalRows)
                    {
                        if (0 < startAt)
                        {
                            pdfBuilder.Add.Page().NewPage(PaperSize.A4).IsPortrait();
                        }

                        // Converts the bottom margin from points to millimetres, since 72 points
                        // make 25.4 mm, to compare it with the cursor height.
                        var bottomMargin = pdfBuilder.Document.GetBottomMargin() / 72f * 25.4;
                        var oldCursorPositionAsHeight = pdfBuilder.Get.YCursorPositionPage();
                        // Rows that fit is the free height divided by 6.93, floored, minus 2. For
                        // example, a cursor at 250 and a margin of 20 give floor(230 / 6.93) = 33,
                        // so 31 rows.
                        var rows = Convert.ToInt32(
                                       Math.Floor((oldCursorPositionAsHeight - bottomMargin) / 6.93)) -
                                   2;
                        // The last chunk takes whatever is left, which may be fewer than rows.
                        var take = barReactions2D.Skip(startAt)
                            .Take(rows).ToList();

                        CreateBarReactionTable(take);
                        // Each later chunk gets a new page before its rows fit is measured.
                        startAt += rows;
                    }

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }


        /// <summary>
        /// Builds one table from already sorted results, grouped by storey in the order the
        /// repository returns them. Within a storey, consecutive results of the same element share
        /// one bar name cell.
        /// </summary>
        private void CreateBarReactionTable(IList<PdfBarResult> barReactions2D)
        {
            var tableBuilder = TableHeaderBuilder();

            // Results whose element storey matches no storey in the repository are not printed.
            foreach (var storey in unitOfWork.StoreyRepository.GetAll())
            {
                // Where keeps the list order, so each element's results stay adjacent here as
                // well.
                var storeyBarReactions = barReactions2D.Where(x => x.GetElement().Storey == storey.Guid).ToList();

                if (storeyBarReactions.Any())
                {
                    // The storey cell spans every result row plus one for each change of element,
                    // matching the lines added below when the element changes.
                    var storeyRowSpan = CountStoreyRowSpan(storeyBarReactions);
                    tableBuilder
                        .AddLineBetween()
                        .StartIndex(0)
                        .ToLastColumn(0)
                        .AddCell(storey.Name)
                        .MaxWidth(40)
                        .RowSpan(storeyRowSpan)
                        .VerticalAlignment(VerticalAlignment.Bottom)
                        .TextAlignment(HorizontalAlignment.Center)
                        .Build();

                    // Holds the previous row's result, so the code can tell when a new element
                    // starts.
                    PdfBarResult barReaction2DLoop = null;
                    foreach (var barReaction in storeyBarReactions)
                    {
                        if (barReaction2DLoop == null ||
                            barReaction2DLoop.GetElement().Guid != barReaction.GetElement().Guid)
                        {
                            // A separator line goes between elements, never before the first one
                            // of a storey.
                            if (barReaction2DLoop != null)
                            {
                                tableBuilder
                                    .AddLineBetween()
                                    .StartIndex(0)
                                    .ToLastColumn(-1);
                            }

                            // The bar name cell spans all rows of this element, which holds only
                            // because the results were sorted with each element's results
                            // adjacent.
                            var barRowSpan =
                                storeyBarReactions.Count(pdfBarResult =>
                                    pdfBarResult.GetElement().Guid == barReaction.GetElement().Guid);
                            tableBuilder.AddCell(barReaction.GetBarName())
                                .RowSpan(barRowSpan)
                                .MaxWidth(18)
                                .Build();
                        }

                        tableBuilder
                            .AddCell(barReaction.GetLocation().X)
                            .Build()
                            .AddCell(barReaction.GetLocation().Y)
                            .Build();

                        // Uses the same threshold as IsForceLoadOnPlane. A kept reaction can still
                        // show a 0 spanning the arrow and value columns for any component that is
                        // below it on its own.
                        if (Math.Abs(barReaction.GetForce().X) <= Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()))
                        {
                            tableBuilder
                                .AddCell(0D)
                                .ColumnSpan(2)
                                .Build();
                        }
                        else
                        {
                            // The arrow shows the sign, so only the magnitude is printed. For
                            // example, -3.2 prints as a left arrow and 3.2.
                            tableBuilder
                                .AddCell(HorizontalLoadArrow(barReaction.GetForce().X))
                                .Build()
                                .AddCell(Math.Abs(barReaction.GetForce().X))
                                .Build();
                        }

                        if (Math.Abs(barReaction.GetForce().Y) <= Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()))
                        {
                            tableBuilder
                                .AddCell(0D)
                                .ColumnSpan(2)
                                .Build();
                        }
                        else
                        {
                            tableBuilder
                                .AddCell(VerticalLoadArrow(barReaction.GetForce().Y))
                                .Build()
                                .AddCell(Math.Abs(barReaction.GetForce().Y))
                                .Build();
                        }

                        if (Math.Abs(barReaction.GetMoment()) <= Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()))
                        {
                            tableBuilder
                                .AddCell(0D)
                                .ColumnSpan(2)
                                .Build();
                        }
                        else
                        {
                            tableBuilder
                                .AddCell(MomentArrow(barReaction.GetMoment()))
                                .Build()
                                .AddCell(Math.Abs(barReaction.GetMoment()))
                                .Build();
                        }

                        // Only full-size tables get the extra column. Its red icon has an arrow to
                        // the reaction point, found as the corner plus ten times the location; a
                        // corner of (50, 30) and a location of (2.5, 1.2) give (75, 42).
                        if (unitOfWork.PrintSettingsRepository.GetPrintFormat() ==
                            PrintFormat.FullSizeFormat)
                        {
                            tableBuilder
                                .AddCell(
                                    pdfBuilder.Add.Images().FontAwesomeRegular().ArrowAltCircleRightRegular()
                                        .Color(Color.Red)
                                        .Build()
                                )
                                .AddArrow()
                                .ArrowTo(leftBottomCornerCoordinateSystem.X + (barReaction.GetLocation().X *10), leftBottomCornerCoordinateSystem.Y + (barReaction.GetLocation().Y*10))
                                .ArrowLineStartLocation(LocationRectangle.Center)
                                .Color(Color.Red)
                                .Build()
                                .Build();
                        }

                        // Stored after the row is done, so the next row compares against this
                        // element.
                        barReaction2DLoop = barReaction;
                    }
                }
            }

            // The bottom line closes the table before it is added at the current position.
            tableBuilder
                .AddBottomLine()
                .AddToDocumentHere();
        }

        /// <summary>
        /// Defines the columns: storey, name, x, y, then an arrow and value pair for Qx, Qy and M,
        /// plus an arrow column in full size. It returns a builder that already has the heading
        /// row.
        /// </summary>
        private ITableBuilder TableHeaderBuilder()
        {
            var columnBuilder = pdfBuilder.Add.Table()
                .AddColumn().Width(40)
                .AddColumn().Width(18)
                .Duplicate(3)
                .AddColumn().Width(8)
                .AddColumn().Width(20)
                .AddColumn().Width(8)
                .AddColumn().Width(20)
                .AddColumn().Width(8)
                .AddColumn().Width(20);
            // The full-size column must match the extra cell CreateBarReactionTable adds to each
            // row in that format.
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat)
            { 
                columnBuilder.AddColumn().Width(10);
            }

            // Qx, Qy and M headings span two columns each, covering the arrow cell and the value
            // cell.
            return columnBuilder.Build()
                .AddTopLine()
                .AddCell(pdfBuilder.Add
                    .Text(architectureLanguage.Storey.UppercaseFirst())
                    .TextStyle.Size(FontSize.Footnotesize)
                    .Return()
                    .Build()
                )
                .TextAlignment(HorizontalAlignment.Center)
                .Build()

                .AddCell(pdfBuilder.Add
                    .Text(defaultLanguage.Name.UppercaseFirst())
                    .TextStyle.Size(FontSize.Footnotesize)
                    .Return()
                    .Build()
                )
                .Build()

                .AddCell(pdfBuilder.Add.Text().AppendMath("x").Append(", m").Build())
                .Build()
                .AddCell(pdfBuilder.Add.Text().AppendMath("y").Append(", m").Build())
                .Build()
                .AddCell(pdfBuilder.Add.Text().AppendMath("Q").AppendSubScript("x").Append(", kN").Build())
                .ColumnSpan(2)
                .Build()
                .AddCell(pdfBuilder.Add.Text().AppendMath("Q").AppendSubScript("y").Append(", kN").Build())
                .ColumnSpan(2)
                .Build()
                .AddCell(pdfBuilder.Add.Text().AppendMath("M").Append(", kNm").Build())
                .ColumnSpan(2)
                .Build()
                .HorizontalAlignment(HorizontalAlignment.Center)
                .AddMidLine();
        }

        /// <summary>
        /// Result count plus number of distinct elements minus one. For example, 3 results on 2
        /// elements give 3 + 2 - 1 = 4.
        /// </summary>
        private int CountStoreyRowSpan(IList<PdfBarResult> barReactions2D)
        {
            return barReactions2D.Count + barReactions2D.Distinct(pdfBarResult => pdfBarResult.GetElement().Guid).Count() - 1;
        }

        /// <summary>
        /// Positive values point right, and zero or negative values point left. Values under the
        /// threshold never get here, since the table prints 0 for them.
        /// </summary>
        private IBlockElement HorizontalLoadArrow(double forceXDirectionValue)
        {
            return (0 < forceXDirectionValue
                    ? pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltRight() // Right
                    : pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltLeft() // Left
                )
                .Build()
                .Build();
        }

        /// <summary>
        /// Positive values point up, and zero or negative values point down.
        /// </summary>
        private IBlockElement VerticalLoadArrow(double forceYDirectionValue)
        {
            return (0 < forceYDirectionValue
                    ? pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltUp() // Up
                    : pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltDown() // Down
                )
                .Build()
                .Build();
        }

        /// <summary>
        /// A positive moment shows the counterclockwise icon, and a zero or negative one shows the
        /// clockwise icon, sized to footnote text.
        /// </summary>
        private IBlockElement MomentArrow(double momentValue)
        {
            return (0 < momentValue
                    ? pdfBuilder.Add.Images().ModernUI().TransformRotateCounterclockwise()
                        .Size(FontSize.Footnotesize)
                    : pdfBuilder.Add.Images().ModernUI().TransformRotateClockwise().Size(FontSize.Footnotesize)
                )
                .Build()
                .Build();
        }
    }
}
