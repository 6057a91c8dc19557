/*
 * A cloneable set of report print options: mostly on/off flags for parts of the printout, plus
 * enum choices for line load style, print format, paper orientation and paper size.
 */
using Domain.DataTransferObject.Enums;
using Common.FileManagement;

namespace Domain.Models.Dimension.Print
{
    public interface IPrintSettings : ICloneable<IPrintSettings>
    {
        #region Properties

        bool PrintCompanyLogo { get; set; }
        bool PrintTableOfContents { get; set; }
        bool PrintEquilibriumCheck { get; set; }
        bool PrintFloorPlan { get; set; }
        bool PrintElevations { get; set; }
        bool PrintMaximumElevations { get; set; }
        /// <summary>
        /// The three floor plan load combination flags are independent booleans, so nothing here
        /// stops more than one from being set at once.
        /// </summary>
        bool PrintFloorPlanLoadCombinationPerPage { get; set; }
        bool PrintFloorPlanAllLoadCombinationsInOne { get; set; }
        bool PrintFloorPlanMaximumLoadCombinationType { get; set; }
        bool PrintUserInformation { get; set; }
        bool PrintToolTipsTip { get; set; }
        bool IsAllStoreysPrintedInSinglePage { get; set; }
        bool PrintCalculationChecks { get; set; }
        
        FloorPlanLineLoadStyle FloorPlanLineLoadStyle { get; set; }
        PrintFormat PrintFormat { get; set; }
        PaperOrientation PaperOrientationOptimization { get; set; }
        PaperSize DrawingPaperSize { get; set; }
        bool PrintBeams { get; set; }
        bool PrintColumns { get; set; }
        bool PrintFictitiousBars { get; set; }
        bool PrintBarsAllLoadCombinations { get; set; }
        bool PrintBarsAbsMaxMin { get; set; }
        #endregion
    }
}
