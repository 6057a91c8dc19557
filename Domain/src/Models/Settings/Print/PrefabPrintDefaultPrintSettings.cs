/*
 * Holds the print options behind IPrintSettings as plain settable flags and enum choices, with the
 * defaults supplied by property initializers. The two copy methods produce copies that are
 * independent of the source. DeepCopy assigns every property into a fresh instance. ShallowCopy
 * clones the object memberwise.
 */
using Common.FileManagement;

using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Print;

namespace Domain.Models.Settings.Print
{
    /// <summary>
    /// Print options, with tooltips, user information, calculation checks, elevations and the floor
    /// plan on by default, and A3 full-size paper.
    /// </summary>
    public class PrefabPrintDefaultPrintSettings : IPrintSettings
    {
        /// <summary>
        /// Properties without an initializer start as false, so only the five initialized flags are
        /// on in a new instance.
        /// </summary>
        public bool PrintCompanyLogo { get; set; }

        public bool PrintToolTipsTip { get; set; } = true;

        public bool PrintTableOfContents { get; set; }

        public bool PrintEquilibriumCheck { get; set; }

        public bool PrintUserInformation { get; set; } = true;

        public bool PrintCalculationChecks { get; set; } = true;

        public bool PrintBeams { get; set; }

        public bool PrintColumns { get; set; }

        public bool PrintElevations { get; set; } = true;

        public bool PrintFictitiousBars { get; set; }

        public bool PrintBarsAllLoadCombinations { get; set; }

        public bool PrintBarsAbsMaxMin { get; set; }

        public bool PrintFloorPlan { get; set; } = true;

        public bool IsAllStoreysPrintedInSinglePage { get; set; }

        public bool PrintMaximumElevations { get; set; }

        /// <summary>
        /// These three floor-plan load combination flags are separate booleans, and nothing in this
        /// class stops more than one of them from being true.
        /// </summary>
        public bool PrintFloorPlanLoadCombinationPerPage { get; set; }

        public bool PrintFloorPlanAllLoadCombinationsInOne { get; set; }

        public bool PrintFloorPlanMaximumLoadCombinationType { get; set; }

        /// <summary>
        /// Enum defaults are set explicitly here rather than left at the enum's zero value.
        /// </summary>
        public FloorPlanLineLoadStyle FloorPlanLineLoadStyle { get; set; } = FloorPlanLineLoadStyle.Intensity;

        public PrintFormat PrintFormat { get; set; } = PrintFormat.FullSizeFormat;

        /// <summary>
        /// This property takes a PaperOrientation value but is named as an optimization, and it
        /// defaults to BestFittedSmallestPaperSize.
        /// </summary>
        public PaperOrientation PaperOrientationOptimization { get; set; } = PaperOrientation.BestFittedSmallestPaperSize;

        public PaperSize DrawingPaperSize { get; set; } = PaperSize.A3;

        /// <summary>
        /// Builds a new instance from the listed properties only; any property left out of this
        /// list keeps its default value in the copy.
        /// </summary>
        public IPrintSettings DeepCopy()
        {
            // The object initializer runs after the property initializers of the new instance, so
            // each assignment overwrites a default. For example, a source with PrintFloorPlan set
            // to false yields a copy with false, even though the default is true. All 22 declared
            // properties appear in this list, so the copy matches the source field for field.
            return new PrefabPrintDefaultPrintSettings
            {
                PrintCompanyLogo = PrintCompanyLogo,
                PrintToolTipsTip = PrintToolTipsTip,

                PrintTableOfContents = PrintTableOfContents,
                PrintEquilibriumCheck = PrintEquilibriumCheck,
                PrintUserInformation = PrintUserInformation,
                PrintCalculationChecks = PrintCalculationChecks,

                PrintBeams = PrintBeams,
                PrintColumns = PrintColumns,
                PrintElevations = PrintElevations,
                PrintFictitiousBars = PrintFictitiousBars,
                PrintBarsAllLoadCombinations = PrintBarsAllLoadCombinations,
                PrintBarsAbsMaxMin = PrintBarsAbsMaxMin,
                PrintMaximumElevations = PrintMaximumElevations,

                IsAllStoreysPrintedInSinglePage = IsAllStoreysPrintedInSinglePage,
                PrintFloorPlan = PrintFloorPlan,
                PrintFloorPlanLoadCombinationPerPage = PrintFloorPlanLoadCombinationPerPage,
                PrintFloorPlanAllLoadCombinationsInOne = PrintFloorPlanAllLoadCombinationsInOne,
                PrintFloorPlanMaximumLoadCombinationType = PrintFloorPlanMaximumLoadCombinationType,
                FloorPlanLineLoadStyle = FloorPlanLineLoadStyle,

                PrintFormat = PrintFormat,
                PaperOrientationOptimization = PaperOrientationOptimization,
                DrawingPaperSize = DrawingPaperSize
            };
        }

        /// <summary>
        /// All properties are value types, so this copy is independent of the source.
        /// </summary>
        public IPrintSettings ShallowCopy() => (IPrintSettings)MemberwiseClone();
    }
}
