/*
 * Assembles a print settings object by reading each print, floor plan and drawing option from the
 * print settings of the unit of work's prefab settings repository. Each option is copied unchanged
 * into the property of the same meaning.
 */
using System;
using Domain.Converter.StruXML;
using Domain.DataTransferObject.Print;
using Domain.Models.Dimension.Print;
using Domain.UnitOfWork;

namespace PrefabPrint.Implementations.Converter.StruXML
{
    /// <summary>
    /// This service holds no state of its own beyond the unit of work, so every Convert call reads
    /// the repository afresh.
    /// </summary>
    public class PrintSettingsConverterService : IPrintSettingsConverterService
    {
        /// <summary>
        /// The unit of work is the only source of the values. It is supplied through the
        /// constructor and never replaced.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        public PrintSettingsConverterService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Each option is read by its own getter call at the moment Convert runs, so the returned
        /// object reflects the repository state at that time. Later changes to the settings do not
        /// reach an object that was already returned. Adding a new option means adding both a
        /// property on PrintSettings and a matching assignment here, or the property keeps its
        /// default value. Some property names differ slightly from their getters, for example
        /// PrintFloorPlanLoadCombinationPerPage is filled from
        /// GetFloorPlanOneLoadCombinationPerPage, so the pairing must be kept by hand.
        /// </summary>
        public IPrintSettings Convert()
        {
            var printSettings = new PrintSettings
            {
                // PrintSettings
                PrintCompanyLogo = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintCompanyLogo(),
                PrintEquilibriumCheck = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintEquilibriumCheck(),
                PrintToolTipsTip = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintToolTipsTip(),
                PrintUserInformation = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintUserInformation(),
                PrintCalculationChecks = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintCalculationChecks(),
                IsAllStoreysPrintedInSinglePage = unitOfWork.PrefabSettingsRepository.PrintSettings.GetIsAllStoreysPrintedInSinglePage(),
                PrintTableOfContents = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintTableOfContents(),
                PrintFloorPlan = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintFloorPlan(),
                PrintElevations = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintElevations(),
                PrintMaximumElevations = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintMaximumElevations(),
                PrintBeams = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintBeams(),
                PrintColumns = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintColumns(),
                PrintFictitiousBars = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintFictitiousBars(),
                PrintBarsAllLoadCombinations = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintBarsAllLoadCombinations(),
                PrintBarsAbsMaxMin = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintBarsAbsMaxMin(),
                // Floor plan settings
                PrintFloorPlanLoadCombinationPerPage = unitOfWork.PrefabSettingsRepository.PrintSettings.GetFloorPlanOneLoadCombinationPerPage(),
                PrintFloorPlanAllLoadCombinationsInOne = unitOfWork.PrefabSettingsRepository.PrintSettings.GetFloorPlanAllLoadCombinationsInOne(),
                PrintFloorPlanMaximumLoadCombinationType = unitOfWork.PrefabSettingsRepository.PrintSettings.GetFloorPlanMaximumLoadCombinationType(),
                FloorPlanLineLoadStyle = unitOfWork.PrefabSettingsRepository.PrintSettings.GetFloorPlanLineLoadStyle(),
                // Drawing settings
                PrintFormat = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintFormat(),
                PaperOrientationOptimization = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPaperOrientationOptimization(),
                DrawingPaperSize = unitOfWork.PrefabSettingsRepository.PrintSettings.GetDrawingPaperSize(),

            };

            return printSettings;
        }
    }
}
