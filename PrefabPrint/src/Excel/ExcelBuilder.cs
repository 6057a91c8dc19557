/*
 * Builds Excel workbooks of analysis results or geometry for a set of element GUIDs and can then
 * open the saved file. Each build asks the joined-mark service for every element of a category,
 * keeps only those whose GUID is in the request, and hands each non-empty group to a worksheet
 * builder, one sheet per category. SetFilePath must be called before a build, because both builds
 * save to the stored path and then pass it to OpenExcel. The workbook is disposed before OpenExcel
 * runs, so the file is written and closed when it is opened.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Common.Language.Geometry;
using Common.Services.Settings;
using Domain.Language.ElementTypes;
using Domain.Language.Printing;
using Domain.Services.Element;
using Domain.Services.Excel;
using PrefabPrint.Excel.Geometry;
using PrefabPrint.Excel.MaximumValues;
using PrefabPrint.Excel.Types;

namespace PrefabPrint.Excel
{
    public class ExcelBuilder : IExcelBuilder
    {
        /// <summary>
        /// Set only by SetFilePath and read when saving and opening, so it stays in place for every
        /// later build on this instance.
        /// </summary>
        private string filePath;

        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IDataServiceSettings dataServiceSettings;
        private readonly AnchorageResultExcel anchorageResultExcel;
        private readonly BarResultExcel barResultExcel;
        private readonly DimensionResultExcel dimensionResultExcel;
        private readonly MaximumDimensionResultExcel maximumDimensionResultExcel;
        private readonly ShellGeometryExcel shellGeometryExcel;
        private readonly BarGeometryExcel barGeometryExcel;
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

        public ExcelBuilder(IElementJoinedMarkService elementJoinedMarkService, IDataServiceSettings dataServiceSettings, AnchorageResultExcel anchorageResultExcel, DimensionResultExcel dimensionResultExcel, MaximumDimensionResultExcel maximumDimensionResultExcel, ShellGeometryExcel shellGeometryExcel, BarGeometryExcel barGeometryExcel, BarResultExcel barResultExcel)
        {
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.dataServiceSettings = dataServiceSettings;
            this.anchorageResultExcel = anchorageResultExcel;
            this.dimensionResultExcel = dimensionResultExcel;
            this.maximumDimensionResultExcel = maximumDimensionResultExcel;
            this.shellGeometryExcel = shellGeometryExcel;
            this.barGeometryExcel = barGeometryExcel;
            this.barResultExcel = barResultExcel;
        }

        /// <summary>
        /// Returns this instance so a call can be chained, for example
        /// SetFilePath(path).BuildExcelResults(guids).
        /// </summary>
        public IExcelBuilder SetFilePath(string inputFilePath)
        {
            filePath = inputFilePath;
            return this;
        }

        /// <summary>
        /// elementGuids is searched once per candidate element and not enumerated to build sheets,
        /// so GUIDs that match no category are ignored. Each GUID list keeps the service's element
        /// order, not the caller's order. Sheets are added in the order shells, Max, anchorages,
        /// beams and columns, fictitious bars, and a category with no matches gets no sheet.
        /// </summary>
        public void BuildExcelResults(IEnumerable<Guid> elementGuids)
        {
            // Anchorages are matched on the GUID of their truss element rather than on the rebar
            // element itself.
            var anchorageGuids = elementJoinedMarkService.GetRebarTrussElements().Where(elementDefinition => elementGuids.Contains(elementDefinition.Truss.Element.Guid)).Select(x => x.Truss.Element.Guid).ToList();
            var coverGuids = elementJoinedMarkService.GetFEMShellElements().Where(elementDefinition => elementGuids.Contains(elementDefinition.Element.Guid)).Select(x => x.Element.Guid).ToList();
            var beamAndColumnGuids = elementJoinedMarkService.GetBeamColumnElements().Where(elementDefinition => elementGuids.Contains(elementDefinition.Element.Guid)).Select(x => x.Element.Guid).ToList();
            var fictitiousBarGuids = elementJoinedMarkService.GetFictitiousBarElements().Where(elementDefinition => elementGuids.Contains(elementDefinition.Element.Guid)).Select(x => x.Element.Guid).ToList();

            using (var workBook = new XLWorkbook())
            {
                // Each block copies its category list into tempGuids before handing it to a
                // builder.
                var tempGuids = coverGuids.ToList();
                if (tempGuids.Any())
                {
                    var ws = workBook.Worksheets.Add(elementTypesLanguage.ShellElements.UppercaseFirst());
                    dimensionResultExcel.AddToWorkSheet(ws, 1, 1, tempGuids);

                    // The shell sheet is followed by a second sheet, literally named "Max",
                    // holding the maximum dimension results for the same shells.
                    var newSheet = workBook.Worksheets.Add("Max");
                    maximumDimensionResultExcel.AddToWorkSheet(newSheet, 1, 1, tempGuids);
                }

                tempGuids = anchorageGuids.ToList();
                if (tempGuids.Any())
                {
                    var ws = workBook.Worksheets.Add(elementTypesLanguage.Anchorages.UppercaseFirst());
                    anchorageResultExcel.AddToWorkSheet(ws, 1, 1, tempGuids);
                }

                tempGuids = beamAndColumnGuids.ToList();
                if (tempGuids.Any())
                {
                    var ws = workBook.Worksheets.Add(printingLanguage.BeamsAndColumns.UppercaseFirst());
                    barResultExcel.AddToWorkSheet(ws, 1, 1, tempGuids);
                }

                // The same BarResultExcel instance fills both bar sheets. It resets its row and
                // column state on each AddToWorkSheet call, and its own filtering accepts
                // fictitious bars as well as beams and columns.
                tempGuids = fictitiousBarGuids.ToList();
                if (tempGuids.Any())
                {
                    var ws = workBook.Worksheets.Add(elementTypesLanguage.FictitiousBars.UppercaseFirst());
                    barResultExcel.AddToWorkSheet(ws, 1, 1, tempGuids);
                }

                workBook.SaveAs(filePath);
            }

            OpenExcel();
        }


        /// <summary>
        /// Puts shell outlines and holes on two separate sheets. Beams, columns, fictitious bars
        /// and trusses are merged into a single list, so they share one sheet named with the
        /// beams-and-columns label.
        /// </summary>
        public void BuildExcelGeometry(IEnumerable<Guid> elementGuids)
        {
            var trussGuids = elementJoinedMarkService.GetTrussElements().Where(elementDefinition => elementGuids.Contains(elementDefinition.Element.Guid)).Select(x => x.Element.Guid).ToList();
            var coverGuids = elementJoinedMarkService.GetFEMShellElements().Where(elementDefinition => elementGuids.Contains(elementDefinition.Element.Guid)).Select(x => x.Element.Guid).ToList();
            var beamAndColumnGuids = elementJoinedMarkService.GetBeamColumnElements().Where(elementDefinition => elementGuids.Contains(elementDefinition.Element.Guid)).Select(x => x.Element.Guid).ToList();
            var fictitiousBarGuids = elementJoinedMarkService.GetFictitiousBarElements().Where(elementDefinition => elementGuids.Contains(elementDefinition.Element.Guid)).Select(x => x.Element.Guid).ToList();

            using (var workBook = new XLWorkbook())
            {
                var tempGuids = coverGuids.ToList();
                if (tempGuids.Any())
                {
                    var shellWs = workBook.Worksheets.Add(elementTypesLanguage.ShellElements.UppercaseFirst());
                    shellGeometryExcel.OuterGeometry(shellWs, 1, 1, tempGuids);

                    var holesWs = workBook.Worksheets.Add(geometryLanguage.Holes.UppercaseFirst());
                    shellGeometryExcel.Holes(holesWs, 1, 1, tempGuids);
                }

                tempGuids = beamAndColumnGuids.ToList();
                tempGuids.AddRange(fictitiousBarGuids.ToList());
                tempGuids.AddRange(trussGuids.ToList());
                if (tempGuids.Any())
                {
                    var ws = workBook.Worksheets.Add(printingLanguage.BeamsAndColumns.UppercaseFirst());
                    barGeometryExcel.Geometry(ws, 1, 1, tempGuids);
                }

                // Title styling is applied only when shells were exported, after all sheets have
                // been filled.
                if (coverGuids.Any())
                {
                    SetTitleStyles(workBook);
                }

                workBook.SaveAs(filePath);
            }

            OpenExcel();
        }

        /// <summary>
        /// Sets bold, centred, white-on-accent formatting on the workbook-level style object. That
        /// style is then copied to every range named "Titles", if the workbook has such a name;
        /// otherwise only the workbook style changes.
        /// </summary>
        private void SetTitleStyles(IXLWorkbook workBook)
        {
            var style = workBook.Style;
            style.Font.Bold = true;
            style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
            style.Fill.BackgroundColor = XLColor.FromTheme(XLThemeColor.Accent1);
            style.Font.FontColor = XLColor.White;

            var namedRange = workBook.NamedRanges.FirstOrDefault(x => x.Name == "Titles");
            if (namedRange != null)
            {
                namedRange.Ranges.Style = style;
            }
        }

        /// <summary>
        /// Does nothing unless the open-Excel setting is on and a path was set. Otherwise it hands
        /// the saved path to Process.Start.
        /// </summary>
        private void OpenExcel()
        {
            if (dataServiceSettings.GetOpenExcel())
            {
                if (string.IsNullOrEmpty(filePath))
                {
                    return;
                }

                Process.Start(filePath);
            }
        }
    }
}
