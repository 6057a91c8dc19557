/*
 * Builds a worksheet table of edge line results for a list of shell elements. Each Guid is
 * resolved to a FEM shell element, and ShellResultExcel turns that element into LineResultExcel
 * rows. ClosedXML's InsertTable writes those rows as a table named after the sheet, and
 * LineResultExcel.SetHeaders then replaces its headers with labeled captions.
 */
using System;
using ClosedXML.Excel;
using Domain.Services.Element;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.LoadCombinations;

namespace PrefabPrint.Excel.Types
{
    public class DimensionResultExcel : IWorkSheetBuilder
    {
        private readonly ShellResultExcel shellResultExcel;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private IElementDefinition<ICoverMark> shell;

        private readonly List<LineResultExcel> excelList = new List<LineResultExcel>();

        public DimensionResultExcel(ShellResultExcel shellResultExcel, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.shellResultExcel = shellResultExcel;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public void AddToWorkSheet(IXLWorksheet ws, int inputRowIndex, int inputColumnIndex, IEnumerable<Guid> selection)
        {
            AddResults(selection);
            var table = ws.Cell(inputRowIndex, inputColumnIndex).InsertTable(excelList, ws.Name);
            new LineResultExcel().SetHeaders(table);
            ws.Columns().AdjustToContents();
        }

        private void AddResults(IEnumerable<Guid> shells)
        {
            // Clearing first keeps rows from an earlier call out of the table; AddRange copies the
            // rows because ShellResultExcel reuses and clears its own list on every call.
            excelList.Clear();

            foreach (var guid in shells)
            {
                shell = elementJoinedMarkService.GetFEMShellElements().FirstOrDefault(x => x.Element.Guid == guid);
                excelList.AddRange(shellResultExcel.GetResults(shell));
            }
        }
    }
}
