/*
 * Prints the bar result charts for a chosen set of elements. PrintSelection builds a
 * BarResultsService loaded with every calculated load combination marked for printing. It then
 * splits the elements by type into beams, columns and fictitious bars, and hands each group to
 * PdfBarResultCharts with its title key and section key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.InversionOfControl.Base;
using PrefabPrint.Print.Tables.Bars;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using FluentPDF.File;
using PrefabPrint.Services.Bars;
using PrefabPrint.Services.LoadCombinations;

namespace PrefabPrint.Print.Drawing.Bar
{
    public class PrintBarDesignReport
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly PdfBarResultCharts pdfBarResultCharts;

        public PrintBarDesignReport(IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService, PdfBarResultCharts pdfBarResultCharts)
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.pdfBarResultCharts = pdfBarResultCharts;
        }

        internal void PrintSelection(IEnumerable<IElementDefinition<IBarLocationMark>> elements, IElementJoinedMarkService elementJoinedMarkService)
        {
            BarResultsService res = new BarResultsService(unitOfWork, elementJoinedMarkService, IoC.Get<Domain.Services.Loads.IJoinLoads>(), IoC.Get<Domain.Services.Bar.IBarService>());
            List<ILoadCombination> loadCombinations = loadCombinationService.GetAllCalculatedToPrint().ToList();
            // The same combination list goes to the results service and to each chart call, so the
            // charts cover exactly these combinations.
            res.AddLoadCombinations(loadCombinations);

            // Elements of any other type are dropped. The elements sequence is enumerated once per
            // filter.
            List<IElementDefinition<IBarLocationMark>> beams = elements.Where(x => x.Mark.Type == ElementType.Beam).ToList();
            List<IElementDefinition<IBarLocationMark>> columns = elements.Where(x => x.Mark.Type == ElementType.Column).ToList();
            List<IElementDefinition<IBarLocationMark>> bars = elements.Where(x => x.Mark.Type == ElementType.FictitiousBar).ToList();
            // Groups are printed in the order beams, columns, fictitious bars, and each call
            // receives its group even when that group is empty.
            pdfBarResultCharts.Print(res, beams, loadCombinations, "Beams", "BeamsSection");
            pdfBarResultCharts.Print(res, columns, loadCombinations, "Columns", "ColumnsSection");
            pdfBarResultCharts.Print(res, bars, loadCombinations, "FictitiousBars", "FictitiousBarsSection");
        }
    }
}
