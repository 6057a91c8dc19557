/*
 * Builds a PDF table of the building's moment point loads, grouped by storey. Create gathers the
 * moment loads, projects each to 2D with the building quaternion, keeps those whose rotated moment
 * is larger than 0.01 in magnitude, and sorts them by Y after an X-then-Y ordering. It then walks
 * the storeys and writes, for each storey, a storey cell spanning its rows, then one row per load:
 * the coordinates relative to the bounding box minimum, a rotation icon and the value. In A4
 * format, when the rows that fit above the bottom margin run out, the table is closed and a new
 * one is started under a fresh header on a new portrait page. In full-size format each row also
 * draws a red arrow to the load's place on a canvas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Architecture;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.UnitOfWork;
using FluentPDF.Breaking.NewPage;
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout;
using iText.Layout.Element;
using PaperSize = FluentPDF.Enum.PaperSize;


namespace PrefabPrint.Print.Tables.Loads.PointLoads
{
    /// <summary>
    /// Tables are added at the builder's current cursor, so Create reads the cursor position to
    /// size each page's rows.
    /// </summary>
    public class PdfMomentTable
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Supplies the header text for the optional element column.
        /// </summary>
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        /// <summary>
        /// Supplies the storey header text.
        /// </summary>
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();

        public PdfMomentTable(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Writes the whole table in one pass. A new header is built through TableHeaderBuilder for
        /// every page the table starts on, and the last open table is closed at the end.
        /// </summary>
        public void Create(Point2D canvasLocation, string layerName, bool isElementConnectionVisible)
        {
            var printFormat = unitOfWork.PrintSettingsRepository.GetPrintFormat();

            // OrderBy is stable, so loads at equal Y keep the X order set in GetOrderedMoments2D.
            // Moments that get no row are left out here, so the storey cells span only real rows.
            var points = GetOrderedMoments2D(buildingSelector).Where(x => IsMomentLoadOnPlane(x.Moment)).OrderBy(x => x.Location2D.Y).ToList();

            // Returning before the header is built means no empty table is added when there are no
            // moment loads.
            if (points.Any() == false) { return; }

            var tableBuilder = TableHeaderBuilder(layerName, isElementConnectionVisible);
            // Its minimum point is the origin for the printed x and y values and for the canvas
            // arrow targets.
            var boundingBox = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage();
            var showStoreyName = true;
            // Counts the rows on the current page across all storeys; it is reset only at a page
            // break, not for each storey.
            var numberOfStoreyRowsAdded = 0;

            foreach (var storey in unitOfWork.StoreyRepository.GetAll())
            {
                // The storey is found from the load's Y as an elevation. A load whose storey is
                // not in GetAll is never printed.
                var pointLoadList = points.Where(x => unitOfWork.StoreyRepository.FindStoreyFromElevationHeight(x.Location2D.Y) == storey.Guid).ToList();

                if (pointLoadList.Any() == false) { continue; }

                // Converts the bottom margin from PDF points to millimetres (points / 72 × 25.4).
                // For example, 36 pt becomes 12.7 mm.
                var lengthOfPageToUse = pdfBuilder.Document.GetBottomMargin() / 72f * 25.4;
                // Free space is divided by 6.93 per row, and 3 rows are kept back. For example, a
                // cursor at 150 with a 12.7 margin gives floor(137.3 / 6.93) = 19, then 19 − 3 =
                // 16 rows.
                var maxNumberOfRows = Convert.ToInt32(Math.Floor((pdfBuilder.Get.YCursorPositionPage() - lengthOfPageToUse) / 6.93)) - 3;
                // In the A4 format the storey cell spans only the rows still free on this page.
                // This can be zero or negative when earlier storeys filled the page. Other formats
                // never break the table, so the cell spans the whole storey.
                var numberOfStoreyRowSpan = printFormat == PrintFormat.A4Format
                    ? Math.Min(pointLoadList.Count, maxNumberOfRows - numberOfStoreyRowsAdded)
                    : pointLoadList.Count;

                if (showStoreyName)
                {
                    showStoreyName = false;
                }

                // When the span is zero or negative, the page counter has already reached the
                // limit. The first load then triggers the page break below, and that break adds
                // the storey cell on the new page.
                if (numberOfStoreyRowSpan > 0)
                {
                    tableBuilder.AddLineBetween()
                                .StartIndex(0)
                                .ToLastColumn(0);

                    tableBuilder.AddCell(storey.Name)
                                .MaxWidth(40)
                                .RowSpan(numberOfStoreyRowSpan)
                                .VerticalAlignment(VerticalAlignment.Middle)
                                .Build();
                }

                // Counts the rows written for this storey only, so a storey cell repeated after a
                // break spans just the rows still to come.
                var moreNumberOfStoreyRowsAdded = 0;

                foreach (var moment2D in pointLoadList)
                {
                    // For example, with 16 rows allowed and 16 already on the page, the table is
                    // closed here before the next row is written.
                    if (printFormat == PrintFormat.A4Format && numberOfStoreyRowsAdded >= maxNumberOfRows)
                    {
                        tableBuilder.AddBottomLine()
                                    .HorizontalAlignment(HorizontalAlignment.Center)
                                    .AddToDocumentHere();

                        pdfBuilder.Add
                                  .Page()
                                  .NewPage(PaperSize.A4)
                                  .IsPortrait();

                        tableBuilder = TableHeaderBuilder(layerName, isElementConnectionVisible);
                        // Recomputed because the cursor now sits at the top of the new page.
                        maxNumberOfRows = Convert.ToInt32(Math.Floor((pdfBuilder.Get.YCursorPositionPage() - lengthOfPageToUse) / 6.93)) - 3;

                        // For example, a storey with 30 loads that has 16 written, on a page
                        // fitting 30 rows, gets a span of min(14, 30) = 14.
                        numberOfStoreyRowSpan = Math.Min(pointLoadList.Count - moreNumberOfStoreyRowsAdded, maxNumberOfRows);

                        tableBuilder.AddCell(storey.Name)
                                    .MaxWidth(40)
                                    .RowSpan(numberOfStoreyRowSpan)
                                    .VerticalAlignment(VerticalAlignment.Middle)
                                    .Build();

                        numberOfStoreyRowsAdded = 0;
                    }

                    if (IsMomentLoadOnPlane(moment2D.Moment))
                    {
                        // The value printed and its sign (which picks the icon) come from the
                        // moment rotated by the building quaternion.
                        var direction = moment2D.Moment.GetRotatedMomentLoad(buildingSelector.Location.Get.Quaternion());

                        var location = moment2D.Location2D;

                        if (isElementConnectionVisible)
                        {
                            tableBuilder.AddCell(GetElementName(moment2D.Moment.AssignedToElementGuid, buildingSelector))
                                        .MaxWidth(50)
                                        .Build();
                        }

                        // Each cell is chained in column order, so this sequence must match the
                        // columns set up in TableHeaderBuilder.
                        tableBuilder.AddCell(location.X - boundingBox.MinimumPoint.X)
                                    .Build()
                                    .AddCell(location.Y - boundingBox.MinimumPoint.Y)
                                    .Build()
                                    .AddCell(MomentArrow(direction))
                                    .Build()
                                    .AddCell(direction)
                                    .Build();

                        if (printFormat == PrintFormat.FullSizeFormat)
                        {
                            // The arrow target is the canvas location plus the offsets times 10.
                            // For example, offsets (2.5, 1.0) from a canvas point at (100, 50)
                            // give (125, 60).
                            tableBuilder.AddCell(pdfBuilder.Add
                                                           .Images()
                                                           .FontAwesomeRegular()
                                                           .ArrowAltCircleRightRegular()
                                                           .Color(Color.Red)
                                                           .Build())
                                        .AddArrow()
                                        .ArrowTo(canvasLocation.X + (location.X - boundingBox.MinimumPoint.X) * 10,
                                                 canvasLocation.Y + (location.Y - boundingBox.MinimumPoint.Y) * 10)
                                        .ArrowLineStartLocation(LocationRectangle.RightMiddle)
                                        .Color(Color.Red)
                                        .Build()
                                        .Build();
                        }

                        numberOfStoreyRowsAdded++;
                        moreNumberOfStoreyRowsAdded++;
                    }
                }
            }

            tableBuilder.AddBottomLine()
                        .AddToDocumentHere();
        }

        /// <summary>
        /// Keeps only moment loads and wraps each with its projected 2D location. It sorts by X,
        /// then Y, both rounded to 2 decimals, so X values of 1.004 and 0.996 tie at 1.00 and Y
        /// decides their order.
        /// </summary>
        private static IList<Moment2D> GetOrderedMoments2D(IDataSelector buildingSelector)
        {
            return buildingSelector.Loads.Get.PointLoads()
                                   .Where(x => x.LoadType == LoadType.Moment)
                                   .ToList()
                                   .Select(moment => new Moment2D(moment, buildingSelector))
                                   .ToList()
                                   .OrderBy(x => x.Location2D.X.Round(2))
                                   .ThenBy(x => x.Location2D.Y.Round(2))
                                   .ToList();
        }

        /// <summary>
        /// Looks the element up among shell FEM marks and then among bars on the plane. It returns
        /// an empty string when neither holds the GUID.
        /// </summary>
        private static string GetElementName(Guid elementGuid, IElementTypeBuilder buildingSelector)
        {
            var elementName = "";

            var element = buildingSelector.Shells()
                                          .GetFEMMarks()
                                          .FirstOrDefault(x => x.Element.Guid == elementGuid);

            if (element != null)
            {
                elementName = element.Element.Name;
            }

            // The bar search runs after the shell search, so a bar match overwrites a shell match
            // with the same GUID.
            var bar = buildingSelector.Bars()
                                      .GetAllBarsOnPlane()
                                      .FirstOrDefault(x => x.Element.Guid == elementGuid);

            if (bar != null)
            {
                elementName = bar.Element.Name;
            }

            return elementName;
        }

        /// <summary>
        /// Rejects loads that are not moments, and moments whose rotated value is 0.01 or less in
        /// magnitude. Both Create's filter and the row loop use this check.
        /// </summary>
        private bool IsMomentLoadOnPlane(IPointLoad pointLoad)
        {
            if (pointLoad.LoadType != LoadType.Moment) { return false; }

            return Math.Abs(pointLoad.GetRotatedMomentLoad(buildingSelector.Location.Get.Quaternion())) > Math.Pow(10, -2);
        }

        /// <summary>
        /// Starts a new table on the given layer and writes the header row. The columns built here
        /// must line up with the cells that Create adds per row.
        /// </summary>
        private FluentPDF.Table.ITableBuilder TableHeaderBuilder(string layerName, bool isElementConnectionVisible)
        {
            var columnBuilder = pdfBuilder.Add
                                          .Table()
                                          .AddToLayer(layerName);


            // The storey column, which the row-spanning storey cells fill.
            columnBuilder.AddColumn().Width(40).TextAlignment(HorizontalAlignment.Center);

            if (isElementConnectionVisible)
            {
                columnBuilder.AddColumn().Width(50).TextAlignment(HorizontalAlignment.Center);
            }

            // Two columns of width 15 for x and y, then columns of 12 for the rotation icon and 20
            // for the value.
            columnBuilder.AddColumn()
                         .Width(15).Duplicate(2)
                         .AddColumn().Width(12)
                         .AddColumn().Width(20);

            // Full-size output gets one extra column for the canvas arrow icon, with no header
            // cell above it.
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat)
            {
                columnBuilder.AddColumn().Width(10);
            }

            var tableBuilder = columnBuilder.Build()
                                            .AddTopLine();

            tableBuilder.AddCell(architectureLanguage.Storey.UppercaseFirst())
                        .TextAlignment(HorizontalAlignment.Center)
                        .Build();

            if (isElementConnectionVisible)
            {
                tableBuilder.AddCell(elementTypesLanguage.Element)
                            .Build();
            }

            // The M header spans two columns, covering both the icon and the value.
            return tableBuilder.AddCell(pdfBuilder.Add
                                                  .Text()
                                                  .AppendMath("x")
                                                  .Append(", m")
                                                  .Build())
                               .Build()
                               .AddCell(pdfBuilder.Add
                                                  .Text()
                                                  .AppendMath("y")
                                                  .Append(", m")
                                                  .Build())
                               .Build()
                               .AddCell(pdfBuilder.Add
                                                  .Text()
                                                  .AppendMath("M")
                                                  .Append(", kNm")
                                                  .Build())
                               .ColumnSpan(2)
                               .Build()
                               .HorizontalAlignment(HorizontalAlignment.Center)
                               .AddMidLine();
        }

        /// <summary>
        /// A positive moment gets the counterclockwise icon; zero or negative gets the clockwise
        /// one.
        /// </summary>
        private IBlockElement MomentArrow(double moment)
        {
            return (0 < moment ? pdfBuilder.Add.Images().ModernUI().TransformRotateCounterclockwise() : pdfBuilder.Add.Images().ModernUI().TransformRotateClockwise()).Size(FontSize.Footnotesize)
                   .Build()
                   .Build();
        }

        /// <summary>
        /// Pairs a load with its placement projected to 2D using the building quaternion. Sorting,
        /// storey lookup and coordinates all read this location.
        /// </summary>
        private class Moment2D
        {
            public IPointLoad Moment { get; }
            public Point2D Location2D { get; }

            public Moment2D(IPointLoad moment, IDataSelector buildingSelector)
            {
                Moment = moment;
                Location2D = moment.Placement.TransformToPoint2D(buildingSelector.Location.Get.Quaternion());
            }
        }
    }
}
