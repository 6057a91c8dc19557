/*
 * Writes per-point internal forces of beam, column and fictitious bar elements onto a worksheet,
 * one row per element, load combination and result point. AddToWorkSheet stores the sheet and
 * start cell in fields, writes the header through SetHeader, then fills rows through AddBars.
 * These fields are shared by the three methods and are reset on every call, so one instance can
 * fill several sheets in turn. Rows for each bar and combination come from a new bar results
 * service that is filled, read and then cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Language.Mechanics;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Bar;
using Domain.Services.Element;
using Domain.Services.Loads;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;

namespace PrefabPrint.Excel.Types
{
    public class BarResultExcel : IWorkSheetBuilder
    {
        /// <summary>
        /// Cursor state for the sheet being filled; rowIndex advances past the header and then past
        /// each data row.
        /// </summary>
        private IXLWorksheet workSheet;
        private int rowIndex;
        private int columnIndex;
        private int columnCount;

        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IElementJoinedMarkService elementJoinedMarkService;

        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();

        public BarResultExcel(IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        /// <summary>
        /// Exports every beam and column element, ordered by name. The filtering in AddBars applies
        /// its own ordering afterwards.
        /// </summary>
        public void AddToWorkSheet(IXLWorksheet ws, int rowIndex, int inputColumnIndex)
        {
            var tempGuids = elementJoinedMarkService.GetBeamColumnElements().OrderBy(x => x.Element.Name).Select(x => x.Element.Guid);
            AddToWorkSheet(ws, rowIndex, inputColumnIndex, tempGuids);
        }

        public void AddToWorkSheet(IXLWorksheet ws, int rowIndex, int inputColumnIndex, IEnumerable<Guid> barGuids)
        {
            workSheet = ws;
            this.rowIndex = rowIndex;
            columnIndex = inputColumnIndex;
            SetHeader();
            AddBars(barGuids);
            // Runs after the data is written so that the column widths fit the longest value in
            // each column.
            ws.Columns().AdjustToContents();
        }

        private void SetHeader()
        {
            // With columnIndex 1 this is 11; the header itself fills the ten columns 1 to 10.
            columnCount = columnIndex + 10;
            workSheet.Cell(rowIndex, columnIndex).Value = "Guid";
            workSheet.Cell(rowIndex, columnIndex + 1).Value = defaultLanguage.Name.UppercaseFirst();
            workSheet.Cell(rowIndex, columnIndex + 2).Value = mechanicsLanguage.LoadCombination.UppercaseFirst();
            workSheet.Cell(rowIndex, columnIndex + 3).Value = "x [m]";
            workSheet.Cell(rowIndex, columnIndex + 4).Value = "N [kN]";
            workSheet.Cell(rowIndex, columnIndex + 5).Value = "Ty' [kN]";
            workSheet.Cell(rowIndex, columnIndex + 6).Value = "Tz' [kN]";
            workSheet.Cell(rowIndex, columnIndex + 7).Value = "Mt [kNm]";
            workSheet.Cell(rowIndex, columnIndex + 8).Value = "My' [kNm]";
            workSheet.Cell(rowIndex, columnIndex + 9).Value = "Mz' [kNm]";


            workSheet.Range(rowIndex, rowIndex, rowIndex, columnCount).Style.Font.Bold = true;
            // Data rows start directly under the header, for example at row 2 when the header is
            // on row 1.
            rowIndex++;
        }

        private void AddBars(IEnumerable<Guid> bars)
        {
            var barResultsService = new PrefabPrint.Services.Bars.BarResultsService(unitOfWork, IoC.Get<IElementJoinedMarkService>(), IoC.Get<IJoinLoads>(), IoC.Get<IBarService>());

            var allCalculatedToPrint = loadCombinationService.GetAllCalculatedToPrint().ToList();
            // Only GUIDs of beam/column or fictitious bar elements produce rows. Beams and columns
            // come first, sorted by name, followed by fictitious bars, also sorted by name.
            var allbars = elementJoinedMarkService.GetBeamColumnElements().Where(x => bars.Contains(x.Element.Guid)).OrderBy(x => x.Element.Name).ToList();
            var allFictitiousBar = elementJoinedMarkService.GetFictitiousBarElements().Where(x => bars.Contains(x.Element.Guid)).OrderBy(x => x.Element.Name).ToList();

            var barElements = new List<IElementDefinition<IBarLocationMark>>();
            barElements.AddRange(allbars);
            barElements.AddRange(allFictitiousBar);

            // Each bar is split into divisions, and each result list read below has one entry per
            // result point.
            barResultsService.SetDivisions(100);

            foreach (var barElement in barElements)
            {
                // With no combinations marked as calculated for printing, no data rows are
                // written. Otherwise the row count is elements × combinations × points per bar.
                foreach (var loadCombination in allCalculatedToPrint)
                {
                    // The service holds just this bar and this combination, so First() on each
                    // result set takes the only series, and Clear at the end empties the service
                    // before the next pair.
                    barResultsService.AddBars(barElement);
                    barResultsService.AddLoadCombinations(loadCombination);
                    var normalForces = barResultsService.GetNormalForces().First().ToList();
                    var fys = barResultsService.GetShearForceInY().First().ToList();
                    var fzs = barResultsService.GetShearForceInZ().First().ToList();
                    var ts = barResultsService.GetTorsionalMoment().First().ToList();
                    var myIs = barResultsService.GetMomentAroundY().First().ToList();
                    var mzIs = barResultsService.GetMomentAroundZ().First().ToList();

                    // j indexes all six lists, so every force and moment list must have at least
                    // as many entries as normalForces. The station x is read from the normal-force
                    // entries only.
                    for (var j = 0; j < normalForces.Count; j++)
                    {
                        var x = normalForces[j].Placement;
                        var n = normalForces[j].Value;
                        var fy = fys[j].Value;
                        var fz = fzs[j].Value;
                        var t = ts[j].Value;
                        var my = myIs[j].Value;
                        var mz = mzIs[j].Value;

                        workSheet.Cell(rowIndex, columnIndex).Value = barElement.Element.Guid.ToString();
                        workSheet.Cell(rowIndex, columnIndex + 1).Value = barElement.Element.Name;
                        workSheet.Cell(rowIndex, columnIndex + 2).Value = loadCombination.Name;
                        workSheet.Cell(rowIndex, columnIndex + 3).Value = x;
                        workSheet.Cell(rowIndex, columnIndex + 4).Value = n;
                        workSheet.Cell(rowIndex, columnIndex + 5).Value = fy;
                        workSheet.Cell(rowIndex, columnIndex + 6).Value = fz;
                        workSheet.Cell(rowIndex, columnIndex + 7).Value = t;
                        workSheet.Cell(rowIndex, columnIndex + 8).Value = my;
                        workSheet.Cell(rowIndex, columnIndex + 9).Value = mz;
                        rowIndex++;
                    }

                    barResultsService.Clear();
                }
            }

            // Turns the header and all data rows into an Excel table named after the worksheet, so
            // the header row becomes the table's header.
            workSheet.RangeUsed().CreateTable(workSheet.Name ?? "");
        }
    }
}
