/*
 * Collects the table rows for one shell. Its dimension results are limited to the load
 * combinations to print, split by edge line index, and each group is passed to
 * SelectLineResultsExcel. The rows of every group are copied into one list, which is cleared at
 * the start of each call and returned, so the caller must copy them before calling again.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;

namespace PrefabPrint.Excel.Types
{
    public class ShellResultExcel
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly SelectLineResultsExcel selectLineResultsExcel;
        private readonly List<LineResultExcel> excelList = new List<LineResultExcel>();

        public ShellResultExcel(IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService, SelectLineResultsExcel selectLineResultsExcel)
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.selectLineResultsExcel = selectLineResultsExcel;
        }

        public IEnumerable<LineResultExcel> GetResults(IElementDefinition<ICoverMark> shell)
        {
            var loadCombinationGuids = loadCombinationService.GetAllCalculatedToPrint().Select(x => x.Guid).ToList();
            excelList.Clear();
            var results = unitOfWork.DimensionResultRepository.GetDimensionResults(shell.Element.Guid).Where(dimensionResult => loadCombinationGuids.Contains(dimensionResult.LoadCombinationGuid)).ToList();
            // The HashSet holds each line index once, so each edge is handled in a single call.
            var indexes = new HashSet<int>(results.Select(x => x.LineIndex));

            foreach (var lineIndex in indexes)
            {
                var lineIndexResults = results.Where(x => x.LineIndex == lineIndex).ToList();

                if (lineIndexResults.Any())
                {
                    // AddRange copies the rows now, because SelectLineResultsExcel clears and
                    // refills the same list on its next call.
                    excelList.AddRange(selectLineResultsExcel.GetResults(shell, lineIndexResults));
                }
            }

            return excelList;
        }
    }
}
