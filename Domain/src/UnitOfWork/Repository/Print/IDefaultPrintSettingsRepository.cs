/*
 * Declares a store of default print options: eighteen yes/no flags and four enum choices, each
 * read by a Get method and written by a matching Set method that takes the same type.
 * AnyPrintFloorPlan is the only query with no setter, so its value can only be read through this
 * interface. The interface fixes no storage, persistence or call order; implementations decide
 * these.
 */
using Domain.DataTransferObject.Enums;

namespace Domain.UnitOfWork.Repository.Print
{
    public interface IDefaultPrintSettingsRepository
    {
        bool GetPrintCompanyLogo();
        bool GetPrintTableOfContents();
        bool GetPrintEquilibriumCheck();
        bool GetPrintElevations();
        bool GetPrintMaximumElevations();
        /// <summary>
        /// Unlike every other getter here, this has no Set counterpart.
        /// </summary>
        bool AnyPrintFloorPlan();
        bool GetPrintFloorPlan();
        /// <summary>
        /// This and the next two flags each describe how load combinations appear in floor plans,
        /// but the interface does not make them exclusive of one another.
        /// </summary>
        bool GetFloorPlanOneLoadCombinationPerPage();
        bool GetFloorPlanAllLoadCombinationsInOne();
        bool GetFloorPlanMaximumLoadCombinationType();
        bool GetPrintUserInformation();
        bool GetPrintToolTipsTip();
        bool GetIsAllStoreysPrintedInSinglePage();
        bool GetPrintCalculationChecks();
        bool GetPrintBeams();
        bool GetPrintColumns();
        bool GetPrintFictitiousBars();
        bool GetPrintBarsAllLoadCombinations();
        bool GetPrintBarsAbsMaxMin();
        /// <summary>
        /// These last four getters return enum choices rather than flags, and each is paired with a
        /// setter that takes the same enum type.
        /// </summary>
        FloorPlanLineLoadStyle GetFloorPlanLineLoadStyle();
        PrintFormat GetPrintFormat();
        PaperOrientation GetPaperOrientationOptimization();
        PaperSize GetDrawingPaperSize();
        /// <summary>
        /// Setters return nothing, so a caller confirms a stored value by calling the matching
        /// getter.
        /// </summary>
        void SetPrintCompanyLogo(bool printCompanyLogo);
        void SetPrintTableOfContents(bool printTableOfContents);
        void SetPrintEquilibriumCheck(bool printEquilibriumCheck);
        void SetPrintElevations(bool printElevations);
        void SetPrintMaximumElevations(bool printMaximumElevations);
        void SetPrintFloorPlan(bool printFloorPlan);
        void SetFloorPlanOneLoadCombinationPerPage(bool floorPlanOneLoadCombinationPerPage);
        void SetFloorPlanAllLoadCombinationsInOne(bool floorPlanAllLoadCombinationsInOne);
        void SetFloorPlanMaximumLoadCombinationType(bool floorPlanMaximumLoadCombinationType);
        void SetPrintUserInformation(bool printUserInformation);
        void SetPrintToolTipsTip(bool printToolTipsTip);
        void SetIsAllStoreysPrintedInSinglePage(bool isAllStoreysPrintedInSinglePage);
        void SetPrintCalculationChecks(bool printCalculationChecks);
        void SetPrintBeams(bool printBeams);
        void SetPrintColumns(bool printColumns);
        void SetPrintFictitiousBars(bool printFictitiousBars);
        void SetPrintBarsAllLoadCombinations(bool printBarsAllLoadCombinations);
        void SetPrintBarsAbsMaxMin(bool printBarsAbsMaxMin);
        void SetFloorPlanLineLoadStyle(FloorPlanLineLoadStyle floorPlanLineLoadStyle);
        void SetPrintFormat(PrintFormat printFormat);
        void SetPaperOrientationOptimization(PaperOrientation paperOrientationOptimization);
        void SetDrawingPaperSize(PaperSize paperSize);
    }
}
