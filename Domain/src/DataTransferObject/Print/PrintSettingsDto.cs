/*
 * Flags and enum choices that select which sections and drawings a printed report includes and how
 * its pages are laid out. Every bool defaults to false, so a new instance prints none of the
 * optional parts until flags are set.
 */
using Domain.DataTransferObject.Enums;

namespace Domain.DataTransferObject.Print
{
    public class PrintSettingsDto
    {
        public bool PrintCompanyLogo { get; set; }
        public bool PrintUserInformation { get; set; }
        public bool PrintTableOfContents { get; set; }
        public bool PrintEquilibriumCheck { get; set; }
        public bool PrintToolTipsTip { get; set; }
        public bool IsAllStoreysPrintedInSinglePage { get; set; }
        public bool PrintCalculationChecks { get; set; }

        public bool PrintFloorPlan { get; set; }
        public bool PrintElevations { get; set; }

        public bool PrintMaximumElevations { get; set; }

        public bool PrintFloorPlanLoadCombinationPerPage { get; set; }
        public bool PrintFloorPlanAllLoadCombinationsInOne { get; set; }
        public bool PrintFloorPlanMaximumLoadCombinationType { get; set; }

        /// <summary>
        /// An enum left unset holds the value 0, whichever member that is, so set these explicitly
        /// rather than relying on the default.
        /// </summary>
        public FloorPlanLineLoadStyle FloorPlanLineLoadStyle { get; set; }

        public PrintFormat PrintFormat { get; set; }

        public PaperOrientation PaperOrientationOptimization { get; set; }

        public PaperSize DrawingPaperSize { get; set; }


        public bool PrintBeams { get; set; }
        public bool PrintColumns { get; set; }
        public bool PrintFictitiousBars { get; set; }
        public bool PrintBarsAllLoadCombinations { get; set; }
        public bool PrintBarsAbsMaxMin { get; set; }
    }
}
