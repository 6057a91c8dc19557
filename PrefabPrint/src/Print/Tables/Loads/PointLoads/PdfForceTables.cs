/*
 * Builds a PDF table of the building's point loads of type Force, grouped by storey.
 * `GetOrderedForces2D` projects each load's placement into the building's 2D plane. `Create` keeps
 * the loads whose rotated vector is not negligible, sorts them by height and writes one storey
 * block per storey. Each load takes one row, or two when its local vector has both an X and a Y
 * part. On A4 the table is closed and reopened on a new page whenever the next load's rows would
 * not fit. The field `localValue` is shared state: it must be set for the current load before
 * `RowSpan`, `FirstLoadValue` or the arrow helpers are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Architecture;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Cell;
using FluentPDF.Table.Column;
using FluentPDF.Text.FontAwesome;
using FluentPDF.Text.Regular;
using iText.Layout.Element;
using Domain.Language.ElementTypes;
using PaperSize = FluentPDF.Enum.PaperSize;

namespace PrefabPrint.Print.Tables.Loads.PointLoads
{
    public class PdfForceTables
    {
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        /// <summary>
        /// Rotated 2D vector of the load being processed. `Create`, `IsForceLoadOnPlane` and the
        /// row helpers all overwrite and read it, so its value is only meaningful right after
        /// `SetLocalForceValue` is assigned to it.
        /// </summary>
        private Point2D localValue;

        public PdfForceTables(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
        }
        public void Create(Point2D canvasLocation, string layerName, bool isElementConnectionVisible)
        {
            var printFormat = unitOfWork.PrintSettingsRepository.GetPrintFormat();

            // `OrderBy` is stable, so loads at the same height keep the X-then-Y order from
            // `GetOrderedForces2D`.
            var orderedForces2D = GetOrderedForces2D()
                .Where(force2D => IsForceLoadOnPlane(force2D.Force))
                .OrderBy(x => x.Location2D.Y)
                .ToList();
            

            // With no loads left after filtering, nothing is written, not even the header.
            if (!orderedForces2D.Any()) return;

            var tableBuilder = TableHeaderBuilder(layerName, isElementConnectionVisible);
            var boundingBox2D = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage();
            var rowsOnPage = 0;
            foreach (var storey in unitOfWork.StoreyRepository.GetAll())
            {
                // A load belongs to a storey when the repository maps its 2D Y coordinate (its
                // elevation) to that storey's Guid. Loads mapped to no listed storey are never
                // printed.
                var forcesOnStorey = orderedForces2D
                    .Where(x => unitOfWork.StoreyRepository
                                    .FindStoreyFromElevationHeight(x.Location2D.Y) ==
                                storey.Guid)
                    .ToList();

                if (!forcesOnStorey.Any()) continue;

                // Converts the bottom margin from points to millimetres (72 points per inch, 25.4
                // mm per inch).
                var footerMargin = pdfBuilder.Document.GetBottomMargin() / 72 * 25.4;
                // Rows that still fit, at 6.93 per row, less two. Example: cursor 200, margin 20
                // gives floor(180 / 6.93) = 25, minus 2 = 23 rows.
                var availableLinesAtCurrentPage = Convert.ToInt32(Math.Floor((pdfBuilder.Get.YCursorPositionPage() - footerMargin) / 6.93)) - 2;


                // Counts rows, not loads: each two-direction load adds a second row below.
                var remainingLines = forcesOnStorey.Count;

                foreach (var force in forcesOnStorey)
                    if (SetLocalForceValue(force.Force).IsOneDirection(6) == false)
                        remainingLines++;

                // rowsOnPage carries the rows already written on this page by earlier storeys.
                // Without it, the storey cell could span past the page break.
                var shownLines = printFormat == PrintFormat.FullSizeFormat
                    ? remainingLines
                    : Math.Min(remainingLines, availableLinesAtCurrentPage - rowsOnPage);


                if (shownLines > 0)
                {
                    // Only when at least one row fits is a separator drawn and the storey cell
                    // opened. Otherwise the first load of this storey triggers the page break
                    // below, which adds the storey cell on the new page.
                    tableBuilder.AddLineBetween().StartIndex(0).ToLastColumn(0);
                    tableBuilder.AddCell(storey.Name).MaxWidth(40).RowSpan(shownLines).VerticalAlignment(VerticalAlignment.Middle).Build();
                }

                var skippedLines = 0;
                foreach (var force in forcesOnStorey)
                {
                    if (printFormat == PrintFormat.A4Format)
                    {
                        // Page break on A4 when this load's one or two rows would overflow the
                        // rows left on the page.
                        if (rowsOnPage + (SetLocalForceValue(force.Force).IsOneDirection(6) ? 1 : 2) > availableLinesAtCurrentPage)
                        {
                            tableBuilder.AddBottomLine().HorizontalAlignment(HorizontalAlignment.Center).AddToDocumentHere();
                            pdfBuilder.Add.Page().NewPage(PaperSize.A4).IsPortrait();
                            tableBuilder = TableHeaderBuilder(layerName, isElementConnectionVisible);

                            availableLinesAtCurrentPage = Convert.ToInt32(Math.Floor((pdfBuilder.Get.YCursorPositionPage() - footerMargin) / 6.93)) - 2;
                            // The storey cell on the new page spans only the rows of this storey
                            // not yet written (`skippedLines`), capped by the new page's capacity.
                            shownLines = Math.Min(remainingLines - skippedLines, availableLinesAtCurrentPage);


                            tableBuilder.AddCell(storey.Name)
                                        .MaxWidth(40)
                                        .RowSpan(shownLines)
                                        .VerticalAlignment(VerticalAlignment.Middle)
                                        .TextAlignment(HorizontalAlignment.Center).Build();
                            // The fresh page starts empty. `footerMargin` is reused because the
                            // new page keeps the document's bottom margin.
                            rowsOnPage = 0;
                        }
                    }
                    var location = force.Location2D;
                    // Must be assigned before any `RowSpan()` call in this iteration, since those
                    // read the field.
                    localValue = SetLocalForceValue(force.Force);

                    if (isElementConnectionVisible)
                        tableBuilder.AddCell(GetElementName(force.Force.AssignedToElementGuid, buildingSelector))
                                    .RowSpan(RowSpan())
                                    .MaxWidth(50)
                                    .TextAlignment(HorizontalAlignment.Center).Build();

                    // Coordinates are printed relative to the minimum corner of the bounding box
                    // that excludes anchorage.
                    tableBuilder
                        .AddCell(location.X - boundingBox2D.MinimumPoint.X)
                        .TextAlignment(HorizontalAlignment.Right)
                        .RowSpan(RowSpan())
                        .Build().AddCell(location.Y - boundingBox2D.MinimumPoint.Y)
                        .TextAlignment(HorizontalAlignment.Right)
                        .RowSpan(RowSpan())
                        .Build();

                    tableBuilder = LoadArrow(tableBuilder).AddCell(Math.Abs(FirstLoadValue()))
                                                          .TextAlignment(HorizontalAlignment.Right).Build();

                    // Full-size sheets get an extra cell whose icon links by an arrow to the
                    // load's position on the drawing. The canvas point is the same offset scaled
                    // by 10.
                    if (printFormat == PrintFormat.FullSizeFormat)
                        tableBuilder
                        .AddCell(pdfBuilder.Add.Images().FontAwesomeRegular().ArrowAltCircleRightRegular().Color(Color.Blue)
                            .Build()).AddArrow().ArrowTo(
                                canvasLocation.X + (location.X - boundingBox2D.MinimumPoint.X) * 10,
                                canvasLocation.Y + (location.Y - boundingBox2D.MinimumPoint.Y) * 10).ArrowLineStartLocation(
                                    LocationRectangle.CenterBottom).Color(Color.Blue).Build().RowSpan(RowSpan()).Build();

                    // Two-direction loads get a second row with the vertical arrow and the
                    // absolute Y component. The first row carries the X component.
                    if (localValue.IsOneDirection(6) == false)
                        tableBuilder.AddCell(VerticalLoadArrow()).TextAlignment(HorizontalAlignment.Right).Build().AddCell(Math.Abs(localValue.Y)).TextAlignment(HorizontalAlignment.Right).Build();

                    // Both counters grow by the rows just written. `skippedLines` feeds the storey
                    // cell's span after a page break, and `rowsOnPage` feeds the fit test.
                    skippedLines += RowSpan();
                    rowsOnPage += RowSpan();
                }


            }

            // Closes the last open table, whether it was started by the header call before the
            // loop or by a page break.
            tableBuilder.AddBottomLine().AddToDocumentHere();
        }

        /// <summary>
        /// Searches shell FEM marks first, then bars on the plane. If both match the Guid, the
        /// bar's name wins. If neither matches, an empty string is returned.
        /// </summary>
        private static string GetElementName(Guid elementGuid, IElementTypeBuilder buildingSelector)
        {
            var name = string.Empty;

            var coverMark = buildingSelector.Shells().GetFEMMarks()
                                            .FirstOrDefault(x => x.Element.Guid == elementGuid);

            if (coverMark != null)
                name = coverMark.Element.Name;

            var barMark = buildingSelector.Bars().GetAllBarsOnPlane()
                                          .FirstOrDefault(x => x.Element.Guid == elementGuid);

            if (barMark != null)
                name = barMark.Element.Name;

            return name;
        }

        /// <summary>
        /// One table row for a single-direction vector, two otherwise.
        /// </summary>
        private int RowSpan()
        {
            return localValue.IsOneDirection(6) ? 1 : 2;
        }

        /// <summary>
        /// A single-direction load shows its full length in the first row. A two-direction load
        /// shows its X component there and its Y component in the second row.
        /// </summary>
        private double FirstLoadValue()
        {
            return localValue.IsOneDirection(6) ? localValue.GetLength() : localValue.X;
        }

        /// <summary>
        /// Keeps a load only if its rotated length exceeds one unit of the last printed decimal.
        /// Example: 2 decimals gives a threshold of 0.01, so a 0.004 load is dropped. The call also
        /// overwrites `localValue`.
        /// </summary>
        private bool IsForceLoadOnPlane(IPointLoad pointLoad)
        {
            localValue = SetLocalForceValue(pointLoad);
            return Math.Abs(localValue.GetLength()) >
                   Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding());
        }

        /// <summary>
        /// Rotates the load into the building plane using the building's quaternion.
        /// </summary>
        private Point2D SetLocalForceValue(IPointLoad pointLoad)
        {
            return pointLoad.GetRotatedLoad2D(
                buildingSelector.Location.Get.Quaternion(), 3);
        }

        /// <summary>
        /// Header columns are storey (40), optional element (50), two 15-wide columns for x and y,
        /// then two 20-wide columns under the Q heading for the arrow and the value. Full-size
        /// format adds a 10-wide column for the link arrow. The cells each row adds must follow
        /// this column order.
        /// </summary>
        private ITableBuilder TableHeaderBuilder(string layerName, bool isElementConnectionVisible)
        {
            IColumnBuilder tableBuilder = pdfBuilder.Add.Table().AddToLayer(layerName);
            tableBuilder.AddColumn().Width(40).TextAlignment(HorizontalAlignment.Center);


            if (isElementConnectionVisible == true)
                tableBuilder.AddColumn().Width(50).TextAlignment(HorizontalAlignment.Center);


            tableBuilder
                .AddColumn().Width(15).Duplicate(2)
                .AddColumn().Width(20)
                .AddColumn().Width(20);


            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat)
                tableBuilder.AddColumn().Width(10);

            var tableTopLine = tableBuilder.Build().AddTopLine();
            tableTopLine.AddCell(architectureLanguage.Storey.UppercaseFirst()).TextAlignment(HorizontalAlignment.Center).Build();
            if (isElementConnectionVisible)
                tableTopLine.AddCell(elementTypesLanguage.Element).Build();

            // The Q heading spans two columns so that it covers both the arrow cell and the
            // magnitude cell.
            return tableTopLine.AddCell(
                              pdfBuilder.Add.Text().AppendMath("x").Append(", m").Build()).Build()
                          .AddCell(pdfBuilder.Add.Text().AppendMath("y").Append(", m").Build())
                          .Build().AddCell(pdfBuilder.Add.Text().AppendMath("Q").Append(", kN").Build()).ColumnSpan(2)
                          .Build().HorizontalAlignment(HorizontalAlignment.Center).AddMidLine();
        }

        /// <summary>
        /// Treats the first row as vertical when the X component is below 0.01 in magnitude. In
        /// that case the row is a single-direction vertical load and the value is its length.
        /// </summary>
        private ITableBuilder LoadArrow(ITableBuilder tableBuilder)
        {
            IBlockElement vertOrHor = Math.Abs(localValue.X) <
                                      Math.Pow(10, -2)
                                          ? VerticalLoadArrow()
                                          : HorizontalLoadArrow();

            return tableBuilder.AddCell(vertOrHor).TextAlignment(HorizontalAlignment.Right).Build();
        }

        private IBlockElement HorizontalLoadArrow()
        {
            // A zero X gets the left arrow, since only a strictly positive X points right.
            return localValue.X >
                   0
                       ? pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltRight()
                                   .Build().Build()
                       : pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltLeft()
                                   .Build().Build();
        }

        private IBlockElement VerticalLoadArrow()
        {
            // A zero Y gets the down arrow, since only a strictly positive Y points up.
            return localValue.Y >
                   0
                       ? pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltUp()
                                   .Build().Build()
                       : pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltDown().Build().Build();
        }

        /// <summary>
        /// Pairs a load with its placement transformed into the building's 2D plane, so the sort
        /// and storey lookup don't repeat the transformation.
        /// </summary>
        private class Force2D
        {
            public Force2D(IPointLoad force, IDataSelector buildingSelector)
            {
                Force = force;
                Location2D = force.Placement.TransformToPoint2D(buildingSelector.Location.Get.Quaternion());
            }

            public IPointLoad Force { get; }
            public Point2D Location2D { get; }
        }

        /// <summary>
        /// Only loads of type Force are taken. They are sorted by X, then Y, each rounded to two
        /// decimals so that nearly equal coordinates count as ties.
        /// </summary>
        private IEnumerable<Force2D> GetOrderedForces2D()
        {
            return buildingSelector.Loads.Get.PointLoads()
                .Where(x => x.LoadType == LoadType.Force)
                .ToList()
                .Select(moment => new Force2D(moment, buildingSelector))
                .ToList()
                .OrderBy(x => x.Location2D.X.Round(2))
                .ThenBy(x => x.Location2D.Y.Round(2))
                .ToList();
        }
    }
}
