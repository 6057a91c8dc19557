/*
 * Writes a force table for truss elements to a worksheet: a two-row bold header, then one row per
 * element with its Guid, its name, one force for each printable load combination, and its largest
 * compression and tension forces. The first AddToWorkSheet picks every rebar truss element, sorted
 * by name, and passes them to the second. The second stores the sheet and start position in fields
 * that SetHeader and then AddAnchorages advance. SetHeader must run first, because it leaves
 * rowIndex on the first body row and sets columnCount.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Common.Language.Default;
using Common.Language.Mechanics;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Bar.Truss;

namespace PrefabPrint.Excel.Types
{
    public class AnchorageResultExcel : IWorkSheetBuilder
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly ITrussForce trussForce;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        /// <summary>
        /// workSheet, rowIndex and columnIndex hold per-call state set by AddToWorkSheet, and
        /// rowIndex moves down as rows are written, so calls on one instance must not overlap.
        /// </summary>
        private IXLWorksheet workSheet;
        private int rowIndex;
        private int columnIndex;
        private int columnCount;

        public AnchorageResultExcel(IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService, IElementJoinedMarkService elementJoinedMarkService, ITrussForce trussForce)
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.trussForce = trussForce;
        }

        public void AddToWorkSheet(IXLWorksheet ws, int rowIndex, int inputColumnIndex)
        {
            // Sorting by element name sets the row order; only the Guids are passed on, and
            // AddAnchorages looks each element up again by its Guid.
            var selection = elementJoinedMarkService.GetRebarTrussElements().OrderBy(x => x.Truss.Element.Name).Select(x => x.Truss.Element.Guid);
            AddToWorkSheet(ws, rowIndex, inputColumnIndex, selection);
        }

        public void AddToWorkSheet(IXLWorksheet ws, int rowIndex, int inputColumnIndex, IEnumerable<Guid> anchorageGuids)
        {
            workSheet = ws;
            this.rowIndex = rowIndex;
            columnIndex = inputColumnIndex;

            SetHeader();
            AddAnchorages(anchorageGuids);
            // This runs after both header and body are written, so the column widths fit all
            // content in every column of the sheet.
            ws.Columns().AdjustToContents();
        }

        private void SetHeader()
        {
            // The header columns and the body columns both come from GetAllCalculatedToPrint. The
            // columns line up as long as it returns the same combinations in the same order.
            var loadCombinations = loadCombinationService.GetAllCalculatedToPrint().ToList();
            // With columnIndex 1 and three combinations, the header puts the combinations in
            // columns 3 to 5, max compression in 6 and max tension in 7, and columnCount becomes
            // 8; the bold range below runs from columnIndex to columnCount.
            columnCount = columnIndex + 4 + loadCombinations.Count;
            // The Force caption sits alone on the first header row, above the first combination
            // column.
            workSheet.Cell(rowIndex, columnIndex + 2).Value = mechanicsLanguage.Force.UppercaseFirst();
            rowIndex++;
            workSheet.Cell(rowIndex, columnIndex).Value = "Guid";
            workSheet.Cell(rowIndex, columnIndex + 1).Value = defaultLanguage.Name.UppercaseFirst();
            var columnNumber = 1;

            foreach (var loadCombination in loadCombinations)
            {
                workSheet.Cell(rowIndex, columnIndex + 1 + columnNumber).Value = loadCombination.Name;
                columnNumber++;
            }

            workSheet.Cell(rowIndex, columnIndex + 1 + columnNumber).Value = defaultLanguage.Max.UppercaseFirst() + " " + mechanicsLanguage.Compression;
            columnNumber++;
            workSheet.Cell(rowIndex, columnIndex + 1 + columnNumber).Value = defaultLanguage.Max.UppercaseFirst() + " " + mechanicsLanguage.Tension;
            rowIndex++;
            // rowIndex has already moved two rows down, so rowIndex - 2 and rowIndex - 1 are the
            // two header rows.
            workSheet.Range(rowIndex - 2, columnIndex, rowIndex - 1, columnCount).Style.Font.Bold = true;
        }

        private void AddAnchorages(IEnumerable<Guid> anchorages)
        {
            foreach (var anchorageGuid in anchorages)
            {
                // First throws InvalidOperationException when a Guid matches no rebar truss
                // element, so the second overload needs Guids of such elements; the element list
                // is fetched again for every Guid.
                var anchorage = elementJoinedMarkService.GetRebarTrussElements().First(x => x.Truss.Element.Guid == anchorageGuid);
                workSheet.Cell(rowIndex, columnIndex).Value = anchorageGuid.ToString();
                workSheet.Cell(rowIndex, columnIndex + 1).Value = anchorage.Truss.Element.Name;

                var columnNumber = 1;
                // Reading the combinations again here keeps each force under the header column
                // that SetHeader gave the same combination, as long as both calls return them in
                // the same order.
                foreach (var loadCombination in loadCombinationService.GetAllCalculatedToPrint().ToList())
                {
                    workSheet.Cell(rowIndex, columnIndex + 1 + columnNumber).Value = trussForce.GetForce(anchorageGuid, loadCombination.Guid).Round(6);
                    columnNumber++;
                }

                // The two maximum columns follow right after the last combination, at the same
                // offsets SetHeader used for their captions.
                workSheet.Cell(rowIndex, columnIndex + 1 + columnNumber).Value = trussForce.GetAbsoluteMaximumCompressionForce(anchorageGuid).Round(6);
                columnNumber++;
                workSheet.Cell(rowIndex, columnIndex + 1 + columnNumber).Value = trussForce.GetAbsoluteMaximumTensionForce(anchorageGuid).Round(6);
                rowIndex++;
            }
        }
    }
}
