/*
 * Writes bar and shell geometry for selected elements into ClosedXML worksheets as Excel tables.
 * BarGeometryExcel and ShellGeometryExcel only forward calls to BarSizes, ShellSizes and
 * ShellHoles. Each builder looks up elements by Guid through IElementJoinedMarkService and wraps
 * each one in a row object. It then inserts the list with InsertTable, applies SetHeaders and
 * auto-fits the columns. ShellHoles sorts each shell's contours into rectangular, circular and
 * special lists, and writes up to three titled tables side by side by moving a column cursor. The
 * builders keep per-call state in fields that each AddToWorkSheet resets, so one instance cannot
 * serve two calls at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Language.Geometry;
using Common.Math;
using Domain.Language.Excel;
using Domain.Models.Dimension;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.UnitOfWork;
using PrefabPrint.Excel.Geometry.Objects;

namespace PrefabPrint.Excel.Geometry
{
    /// <summary>
    /// Forwards to the injected BarSizes; the row and column give the top-left cell of the bar
    /// table.
    /// </summary>
    public class BarGeometryExcel
    {
        private readonly BarSizes barSizes;

        public BarGeometryExcel(BarSizes barSizes)
        {
            this.barSizes = barSizes;
        }

        public void Geometry(IXLWorksheet ws, int inputRowIndex, int inputColumnIndex, IEnumerable<Guid> barGuids)
        {
            barSizes.AddToWorkSheet(ws, inputRowIndex, inputColumnIndex, barGuids);
        }
    }

    /// <summary>
    /// Keeps the outer-size table and the holes table as separate calls, so the caller chooses
    /// where each one goes, on the same worksheet or on different ones.
    /// </summary>
    public class ShellGeometryExcel
    {
        private readonly ShellSizes shellSizes;
        private readonly ShellHoles shellHoles;

        public ShellGeometryExcel(ShellHoles shellHoles, ShellSizes shellSizes)
        {
            this.shellHoles = shellHoles;
            this.shellSizes = shellSizes;
        }

        public void OuterGeometry(IXLWorksheet ws, int inputRowIndex, int inputColumnIndex, IEnumerable<Guid> shellGuids)
        {
            shellSizes.AddToWorkSheet(ws, inputRowIndex, inputColumnIndex, shellGuids);
        }

        public void Holes(IXLWorksheet ws, int inputRowIndex, int inputColumnIndex, IEnumerable<Guid> shellGuids)
        {
            shellHoles.AddToWorkSheet(ws, inputRowIndex, inputColumnIndex, shellGuids);
        }
    }

    public class ShellHoles : IWorkSheetBuilder
    {
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        /// <summary>
        /// Shell currently being walked in AddAllShellHoles; AddRectangularHole, AddCircularHole
        /// and Edge read it to tag each row with its element, so they only give correct rows while
        /// that loop runs.
        /// </summary>
        private IElementDefinition<ICoverMark> shell;
        private IList<SpecialHoleExcel> specialHoles;
        private IList<CircularHoleExcel> circularHoles;
        private IList<RectangularHoleExcel> rectangularHoles;
        /// <summary>
        /// Counts every contour of the current shell, restarting at 0 for each shell and running
        /// through openings and then holes, so a shell with two openings and one hole numbers them
        /// 0, 1 and 2 whatever their shape.
        /// </summary>
        private int holeNumber;
        /// <summary>
        /// Position of an edge within the current special contour, reset to 0 for each contour.
        /// </summary>
        private int lineIndex;
        /// <summary>
        /// The title row stays fixed for all hole tables, while columnIndex moves right after each
        /// table is written.
        /// </summary>
        private int rowIndex ;
        private int columnIndex;
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly ExcelLanguage excelLanguage = new ExcelLanguage();

        public ShellHoles(IElementJoinedMarkService elementJoinedMarkService)
        {
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public void AddToWorkSheet(IXLWorksheet ws, int inputRowIndex, int inputColumnIndex, IEnumerable<Guid> shellGuids)
        {
            // Every list and cursor is reset here, so rows and column positions from an earlier
            // call do not carry over.
            rowIndex = inputRowIndex;
            columnIndex = inputColumnIndex;
            circularHoles = new List<CircularHoleExcel>();
            rectangularHoles = new List<RectangularHoleExcel>();
            specialHoles = new List<SpecialHoleExcel>();

            // Classification has to finish first, because each Add*Holes method writes only when
            // its list has entries; the call order then sets the left-to-right order of the
            // tables.
            AddAllShellHoles(shellGuids);
            AddRectangularHoles(ws);
            AddCircularHoles(ws);
            AddSpecialHoles(ws);

            ws.Columns().AdjustToContents();
        }

        private void AddRectangularHoles(IXLWorksheet ws)
        {
            if (rectangularHoles.Any())
            {
                var rectangularHoleExcel = new RectangularHoleExcel();
                var cellRange = rectangularHoleExcel.HeaderSize();
                // The title goes in rowIndex, and the table starts one row below it.
                ws.Cell(rowIndex, columnIndex).Value = geometryLanguage.Rectangles.UppercaseFirst();
                IXLTable table = ws.Cell(rowIndex + 1, columnIndex).InsertTable(rectangularHoles, excelLanguage.RectangularHoles);

                // Merges the title across the table width, so columnIndex 1 with a HeaderSize of 5
                // merges columns 1 to 5, and adds the cell to the named range "Titles".
                ws.Range(rowIndex, columnIndex, rowIndex, columnIndex + cellRange - 1).Merge().AddToNamed("Titles");

                rectangularHoleExcel.SetHeaders(table);
                // Moves past the table plus one blank column, so 1 + 5 + 1 puts the next table at
                // column 7.
                columnIndex += cellRange;
                columnIndex++;
            }

        }

        private void AddCircularHoles(IXLWorksheet ws)
        {
            if (circularHoles.Any())
            {
                var circularHoleExcel = new CircularHoleExcel();
                var cellRange = circularHoleExcel.HeaderSize();
                ws.Cell(rowIndex, columnIndex).Value = geometryLanguage.Circles.UppercaseFirst();
                IXLTable table = ws.Cell(rowIndex + 1, columnIndex).InsertTable(circularHoles, excelLanguage.CircularHoles);

                ws.Range(rowIndex, columnIndex, rowIndex, columnIndex + cellRange - 1).Merge().AddToNamed("Titles");

                circularHoleExcel.SetHeaders(table);
                columnIndex += cellRange;
                columnIndex++;
            }
        }

        private void AddSpecialHoles(IXLWorksheet ws)
        {
            if (specialHoles.Any())
            {
                var specialHoleExcel = new SpecialHoleExcel();
                var cellRange = specialHoleExcel.HeaderSize();
                // Unlike the other two tables, this title uses the same localized text as the
                // table name, without UppercaseFirst.
                ws.Cell(rowIndex, columnIndex).Value = excelLanguage.SpecialHoles;
                IXLTable table = ws.Cell(rowIndex + 1, columnIndex).InsertTable(specialHoles, excelLanguage.SpecialHoles);

                ws.Range(rowIndex, columnIndex, rowIndex, columnIndex + cellRange - 1).Merge().AddToNamed("Titles");

                specialHoleExcel.SetHeaders(table);
                columnIndex += cellRange;
                columnIndex++;
            }
        }

        private void AddAllShellHoles(IEnumerable<Guid> shellGuids)
        {
            foreach (var guid in shellGuids)
            {
                // First throws if no shell has this Guid, and GetShellElements is queried again
                // for every Guid.
                shell = elementJoinedMarkService.GetShellElements().First(x => x.Element.Guid == guid);
                holeNumber = 0;

                // Outer-geometry openings are added before the mark's holes, and holeNumber keeps
                // counting across both loops.
                foreach (IContour contourHole in shell.Mark.Geometry.GetOuterGeometryOpeningContours())
                {
                    AddContour(contourHole);
                    holeNumber++;
                }

                foreach (IContour contourHole in shell.Mark.Geometry.Holes)
                {
                    AddContour(contourHole);
                    holeNumber++;
                }
            }
        }

        private void AddContour(IContour contourHole)
        {
            // The circle test runs first, so circular contours never reach the area comparison.
            if (contourHole.IsCircle())
            {
                AddCircularHole(contourHole);
                return;
            }

            var boundingBox = contourHole.GetBoundingBox2D();
            // A contour counts as rectangular when its area matches its 2D bounding-box area to
            // within 0.001. A 2×3 box with area 6 is rectangular, while an L-shape in the same box
            // with area 4 becomes a special hole.
            if (Math.Abs(boundingBox.Size.X * boundingBox.Size.Y - contourHole.Area()) < Math.Pow(10, -3))
            {
                AddRectangularHole(contourHole);
            }
            else
            {
                AddSpecialHole(contourHole);
            }
        }

        private void AddRectangularHole(IContour contour)
        {
            rectangularHoles.Add(new RectangularHoleExcel(shell.Element, contour));
        }

        private void AddCircularHole(IContour contour)
        {
            circularHoles.Add(new CircularHoleExcel(shell.Element, contour));
        }

        private void AddSpecialHole(IContour contour)
        {
            // The winding direction is computed once per contour and repeated on every edge row.
            var clockWise = contour.Clockwise();
            lineIndex = 0;

            foreach (var edge in contour.Edges)
            {
                // Adds one row per edge, so a special contour with 5 edges adds 5 rows that share
                // the same holeNumber.
                specialHoles.Add(Edge(edge, clockWise));
                lineIndex++;
            }
        }

        /// <summary>
        /// Builds an edge row from the current shell, holeNumber and lineIndex fields, with the
        /// winding direction as localized text.
        /// </summary>
        private SpecialHoleExcel Edge(IEdge edge, bool isClockWise)
        {
            return new SpecialHoleExcel(shell.Element, edge)
            {
                HoleNumber = holeNumber,
                LineIndex = lineIndex,
                IsClockWise = isClockWise ? geometryLanguage.Clockwise.UppercaseFirst() : geometryLanguage.CounterClockwise.UppercaseFirst()
            };
        }
    }

    /// <summary>
    /// Writes one table of bar sizes at the given cell and names the table after the worksheet.
    /// </summary>
    public class BarSizes : IWorkSheetBuilder
    {
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private IList<BarSizeExcel> bars;

        public BarSizes(IElementJoinedMarkService elementJoinedMarkService)
        {
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public void AddToWorkSheet(IXLWorksheet ws, int rowIndex, int columnIndex, IEnumerable<Guid> barGuids)
        {
            bars = new List<BarSizeExcel>();

            AddBar(barGuids);

            var barSizeExcel = new BarSizeExcel();
            IXLTable table = ws.Cell(rowIndex, columnIndex).InsertTable(bars, ws.Name);
            barSizeExcel.SetHeaders(table);
            ws.Columns().AdjustToContents();
        }

        private void AddBar(IEnumerable<Guid> barGuids)
        {
            // The search pool is beam and column elements cast to IBarLocationMark, plus
            // fictitious bars and trusses; a Guid found in none of these makes First throw.
            var barLocationMarkElements = elementJoinedMarkService.GetBeamColumnElements()
                .Select(x => x.CastElementDefinition<IBarLocationMark>())
                .ToList();
            barLocationMarkElements.AddRange(elementJoinedMarkService.GetFictitiousBarElements());
            barLocationMarkElements.AddRange(elementJoinedMarkService.GetTrussElements());

            foreach (var guid in barGuids)
            {
                // Rows follow the order of barGuids, and a repeated Guid gives a repeated row.
                var bar = barLocationMarkElements.First(x => x.Element.Guid == guid);
                bars.Add(new BarSizeExcel(bar));
            }
        }
    }

    public class ShellSizes : IWorkSheetBuilder
    {
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private IList<ShellSizeExcel> shells;

        public ShellSizes(IElementJoinedMarkService elementJoinedMarkService)
        {
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public void AddToWorkSheet(IXLWorksheet ws, int rowIndex, int columnIndex, IEnumerable<Guid> shellGuids)
        {
            shells = new List<ShellSizeExcel>();

            AddShellOuterBound(shellGuids);

            var shellSizeExcel = new ShellSizeExcel();

            IXLTable table = ws.Cell(rowIndex, columnIndex).InsertTable(shells, ws.Name);
            shellSizeExcel.SetHeaders(table);
            ws.Columns().AdjustToContents();
        }

        private void AddShellOuterBound(IEnumerable<Guid> shellGuids)
        {
            // The shell list is built once here, before the loop, and every Guid is matched
            // against it.
            var shellElements = elementJoinedMarkService.GetShellElements().ToList();

            foreach (var guid in shellGuids)
            {
                var shell = shellElements.First(x => x.Element.Guid == guid);
                shells.Add(new ShellSizeExcel(shell));
            }
        }
    }
}
