/*
 * Writes a table of line loads into the PDF, grouped by storey and sorted by coordinates, with one
 * row for each load. Create copies the input and picks a header with one or two force columns. It
 * then walks the storeys from the storey repository. For each load it calls GetElements, which
 * matches the selector's line loads by their endpoints, and CreateRow, which adds the cells and
 * turns the matched guids into a name range. On the full-size format, when the rows fill the page,
 * the table is closed and a new A3 portrait page starts with a fresh header. The table builder is
 * passed into CreateRow and returned from it, so callers must keep using the returned instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark;
using Domain.Rotation2D.Loads;
using Domain.Rotation2D.Loads.Line;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Cell;
using PaperSize = FluentPDF.Enum.PaperSize;

namespace PrefabPrint.Print.Tables.Loads.LineLoads
{
    public class PdfLineLoadTable
    {
        private readonly PdfLineLoadHeader pdfLineLoadHeader;
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;

        /// <summary>
        /// Set by each Create call and only read inside it.
        /// </summary>
        private IEnumerable<ILineSegment2DLoad2D> lineLoads;

        public PdfLineLoadTable(IUnitOfWork unitOfWork, IBuildingSelector buildingSelector, PdfLineLoadHeader pdfLineLoadHeader, IPdfBuilder pdfBuilder)
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.pdfLineLoadHeader = pdfLineLoadHeader;
            this.pdfBuilder = pdfBuilder;
        }

        /// <summary>
        /// Adds nothing to the document when inputLineLoads is empty, because the return happens
        /// before any header is created.
        /// </summary>
        public void Create(IEnumerable<ILineSegment2DLoad2D> inputLineLoads, ForceType forceType, Point2D canvasLocation, bool isElementConnectionVisible, string layerName = null)
        {
            var printFormat = unitOfWork.PrintSettingsRepository.GetPrintFormat();

            // Built once so that Any, All and each storey's Where read a list rather than
            // enumerating the input again.
            lineLoads = inputLineLoads.ToList();

            if (!lineLoads.Any())
            {
                return;
            }

            // A single non-constant load makes every row of the table use the two-value layout,
            // with an end force column.
            var constant = lineLoads.All(lineLoad => lineLoad.LoadSegment.IsForceConstant());

            var table = pdfLineLoadHeader.Create(constant, forceType, layerName, isElementConnectionVisible);

            var rowCountOnListBegin = 0;

            // Loads whose minimum Y matches none of these storeys are never printed.
            foreach (var storey in unitOfWork.StoreyRepository.GetAll())
            {
                // The storey is found from the lowest Y of the load's bounding box. Sort keys are
                // rounded to two decimals, so start Y values of 1.004 and 1.001 both become 1.00
                // and the next key, end Y, decides their order.
                var storeyForceList = lineLoads.Where(x => unitOfWork.StoreyRepository.FindStoreyFromElevationHeight(x.Location.GetBoundingBox2D().MinimumPoint.Y) == storey.Guid).OrderBy(x => x.Location.GetLineSegment().Point1.Y.Round(2)).ThenBy(x => x.Location.GetLineSegment().Point2.Y.Round(2)).ThenBy(x => x.Location.GetLineSegment().Point1.X.Round(2)).ThenBy(x => x.Location.GetLineSegment().Point2.X.Round(2)).ToList();

                if (!storeyForceList.Any())
                {
                    continue;
                }

                // Bottom margin converted from points to millimetres, using 72 points and 25.4 mm
                // per inch.
                var remainingPageHeight = pdfBuilder.Document.GetBottomMargin() / 72 * 25.4;
                // The free height down to the margin is divided by 6.93, rounded down, and 3 is
                // subtracted. For example, a cursor at 250 and a margin of 20 give floor(230 /
                // 6.93) = 33, so 30 rows.
                var rowCountListComplete = Convert.ToInt32(Math.Floor((pdfBuilder.Get.YCursorPositionPage() - remainingPageHeight) / 6.93)) - 3;
                // rowCountOnListBegin carries over across storeys, so on A3 a storey only gets the
                // rows left after earlier storeys. This count becomes the row span of the storey
                // name cell. Other formats never break the table, so the cell spans the whole storey.
                var storeyRowSpan = printFormat == PrintFormat.FullSizeFormat
                    ? Math.Min(storeyForceList.Count, rowCountListComplete - rowCountOnListBegin)
                    : storeyForceList.Count;

                // A span of zero or less, which happens on A3 when earlier storeys have used up
                // the page, skips the separator and the name cell here. The page break in the loop
                // below then adds the name on the new page.
                if (storeyRowSpan > 0)
                {
                    table.AddLineBetween().StartIndex(0).ToLastColumn(0);
                    table.AddCell(storey.Name).MaxWidth(40).RowSpan(storeyRowSpan).VerticalAlignment(VerticalAlignment.Middle).Build();
                }

                // Counts this storey's rows so that a page break can size the storey cell for only
                // the rows still to come.
                var rowCount = 0;

                foreach (var setLineSegment2DLoad in storeyForceList)
                {
                    // The check runs before the row is added, so the row that would overflow goes
                    // onto the new page.
                    if (printFormat == PrintFormat.FullSizeFormat && rowCountOnListBegin >= rowCountListComplete)
                    {
                        // Writes the table built so far, with its bottom line, before the new page
                        // starts.
                        table.AddBottomLine().HorizontalAlignment(HorizontalAlignment.Center).AddToDocumentHere();

                        pdfBuilder.Add.Page().NewPage(PaperSize.A3).IsPortrait();

                        table = pdfLineLoadHeader.Create(constant, forceType, layerName, isElementConnectionVisible);

                        // Recomputed for the new page, reusing remainingPageHeight from above.
                        rowCountListComplete = Convert.ToInt32(Math.Floor((pdfBuilder.Get.YCursorPositionPage() - remainingPageHeight) / 6.93)) - 3;
                        // For example, a storey of 40 loads broken after 25 rows, with 30 rows
                        // free on the new page, gives min(15, 30) = 15.
                        storeyRowSpan = Math.Min(storeyForceList.Count - rowCount, rowCountListComplete);
                        table.AddCell(storey.Name).MaxWidth(40).RowSpan(storeyRowSpan).VerticalAlignment(VerticalAlignment.Middle).Build();

                        rowCountOnListBegin = 0;
                    }

                    // GetElements scans all of the selector's line loads again for every row.
                    table = CreateRow(table, setLineSegment2DLoad, constant, canvasLocation, GetElements(setLineSegment2DLoad), false, isElementConnectionVisible);

                    rowCount++;
                    rowCountOnListBegin++;
                }
            }

            // Closes the last open table; after page breaks, this is the table on the latest page.
            table.AddBottomLine().HorizontalAlignment(HorizontalAlignment.Center).AddToDocumentHere();
        }

        /// <summary>
        /// Returns the distinct guids of the elements that own matching selector line loads. A
        /// HashSet drops repeats when several loads belong to one element.
        /// </summary>
        private IEnumerable<Guid> GetElements(ILineSegment2DLoad2D setLineSegment2DLoad)
        {
            var quaternion = buildingSelector.Location.Get.Quaternion().DeepCopy();

            var assignedGuids = new HashSet<Guid>();

            foreach (var lineLoad in buildingSelector.Loads.Get.LineLoads().ToList())
            {
                var elementLineSegment2D = lineLoad.TransformPointsTo2D(quaternion);

                // The cross comparisons, start against end and end against start, match loads
                // drawn in the opposite direction.
                if (elementLineSegment2D[0].Equals(setLineSegment2DLoad.Location.GetStartPoint(), 3) || elementLineSegment2D[1].Equals(setLineSegment2DLoad.Location.GetEndPoint(), 3) || elementLineSegment2D[0].Equals(setLineSegment2DLoad.Location.GetEndPoint(), 3) || elementLineSegment2D[1].Equals(setLineSegment2DLoad.Location.GetStartPoint(), 3))
                {
                    // Sharing one point is not enough: both projected points must lie on the load
                    // segment, so a neighbouring load that only touches one end is left out.
                    if (setLineSegment2DLoad.LoadSegment.GetLineSegment().IsOn(elementLineSegment2D[0]).Tolerance(2) && setLineSegment2DLoad.LoadSegment.GetLineSegment().IsOn(elementLineSegment2D[1]).Tolerance(2))
                    {
                        assignedGuids.Add(lineLoad.AssignedToElementGuid);
                    }
                }
            }

            return assignedGuids;
        }

        /// <summary>
        /// Adds one row in the header's column order: optional element names, start X/Y and end
        /// X/Y, the absolute start force, the absolute end force when the loads are not constant,
        /// and an arrow cell on A4.
        /// </summary>
        public ITableBuilder CreateRow(ITableBuilder table, ILineSegment2DLoad2D setLineSegment2DLoad, bool isForceConstant, Point2D canvasLocation, IEnumerable<Guid> elementGuids, bool isReaction, bool isElementConnectionVisible)
        {
            var boundingBox = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage();
            // Coordinates are relative to the minimum corner of the bounding box without
            // anchorage. For example, a start of (12.5, 3) with a minimum of (2.5, 1) prints 10
            // and 2.
            var pointConstantStart = setLineSegment2DLoad.Location.GetStartPoint().DeepCopy().Subtract(boundingBox.MinimumPoint);
            var pointConstantEnd = setLineSegment2DLoad.Location.GetEndPoint().DeepCopy().Subtract(boundingBox.MinimumPoint);

            if (isElementConnectionVisible)
            {
                table.AddCell(GetElementNames(elementGuids, isReaction)).TextAlignment(HorizontalAlignment.Center).MaxWidth(50).Build();
            }

            table.AddCell(pointConstantStart.X).Build()
                .AddCell(pointConstantStart.Y).Build()
                .AddCell(pointConstantEnd.X).Build()
                .AddCell(pointConstantEnd.Y).Build()
                .AddCell(Math.Abs(setLineSegment2DLoad.LoadSegment.GetStartValue())).Build();

            // Must match the constant flag given to the header, or the cells shift into the wrong
            // columns.
            if (!isForceConstant)
            {
                table.AddCell(Math.Abs(setLineSegment2DLoad.LoadSegment.GetEndValue())).Build();
            }

            // Only the A4 layout has the arrow column. The arrow target is the canvas origin plus
            // ten times the relative centre: a canvas of (20, 40) and a centre of (1.5, 2) give
            // (35, 60).
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
            {
                var pointCenter = setLineSegment2DLoad.Location.GetCenter().Subtract(boundingBox.MinimumPoint);

                table.AddCell(pdfBuilder.Add.Images().FontAwesomeRegular().ArrowAltCircleRightRegular().Color(Color.Teal).Build())
                    .AddArrow()
                    .ArrowTo(canvasLocation.X + pointCenter.X * 10, canvasLocation.Y + pointCenter.Y * 10)
                    .ArrowLineStartLocation(LocationRectangle.Center)
                    .Color(Color.Teal).Build()
                    .Build();
            }

            return table;
        }

        /// <summary>
        /// Resolves guids to shell marks first, then to bars on the plane, and skips guids found in
        /// neither. Names are ordered by minimum point X, then Y, and only the first and last are
        /// printed.
        /// </summary>
        private string GetElementNames(IEnumerable<Guid> elementGuids, bool isReaction)
        {
            var buildingElements = new List<IElementDefinition<IElementMark>>();

            foreach (var elementGuid in elementGuids)
            {
                var cover = buildingSelector.Shells().GetFEMMarks().FirstOrDefault(x => x.Element.Guid == elementGuid);

                if (cover != null)
                {
                    buildingElements.Add((IElementDefinition<IElementMark>)cover);
                    continue;
                }

                var bar = buildingSelector.Bars().GetAllBarsOnPlane().FirstOrDefault(x => x.Element.Guid == elementGuid);

                if (bar != null)
                {
                    buildingElements.Add((IElementDefinition<IElementMark>)bar);
                }
            }

            var elementNames = buildingElements
                .OrderBy(x => x.GetMinimumPoint2D().X)
                .ThenBy(x => x.GetMinimumPoint2D().Y)
                .Select(element => element.Element.Name)
                .ToList();

            // No matching element leaves the cell empty.
            if (elementNames.Count < 1)
            {
                return "";
            }

            // The separator depends on isReaction.
            var seperator = isReaction ? "ù" : "-";

            // For example, the names W1, W2 and W3 with isReaction false give "W1 - W3"; the
            // middle names are left out.
            return elementNames.Count == 1 ? elementNames.First() : elementNames.First() + " " + seperator + " " + elementNames.Last();
        }
    }
}
