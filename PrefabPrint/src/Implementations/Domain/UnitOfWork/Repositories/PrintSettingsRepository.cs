/*
 * Keeps the report print settings in protected fields that start from the initializers below.
 * SetAllPrintSettings overwrites almost all of them in one pass from a settings object, and
 * GetAllPrintSettings copies them back out into a new one. The single getters and setters read and
 * write the same fields, so a later bulk load discards earlier single changes. The one exception
 * is paper orientation: neither bulk method touches it, and only its own setter changes it.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Print;
using Domain.UnitOfWork.Repository;
using Domain.UnitOfWork.Repository.Print;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories
{
    /// <summary>
    /// Holds the print settings for the calculation report. It serves as both the current and the
    /// default settings store through two interfaces.
    /// </summary>
    public class PrintSettingsRepository : IPrintSettingsRepository, IDefaultPrintSettingsRepository
    {
        /// <summary>
        /// The field initializers are the defaults until SetAllPrintSettings first runs: company
        /// logo, user information, tool tips, calculation checks and single page storeys on, PDF,
        /// portrait, A3. Every other flag starts off.
        /// </summary>
        protected bool PrintCompanyLogo = true;

        /// <summary>
        /// Fields with no initializer start false and stay false until a load or their setter
        /// changes them.
        /// </summary>
        protected bool PrintTableOfContents;
        protected bool PrintEquilibriumCheck;

        protected bool PrintElevations;
        protected bool PrintMaximumElevations;

        /// <summary>
        /// The three layout flags below are separate booleans. No code here keeps them mutually
        /// exclusive, so any combination can be on at once.
        /// </summary>
        protected bool PrintFloorPlan;
        protected bool FloorPlanOneLoadCombinationPerPage;
        protected bool FloorPlanAllLoadCombinationsInOne;
        protected bool FloorPlanMaximumLoadCombinationType;

        protected bool PrintUserInformation = true;
        protected bool PrintToolTipsTip = true;
        protected bool PrintCalculationChecks = true;

        protected bool IsAllStoreysPrintedInSinglePage = true;

        /// <summary>
        /// Graph lasts only until the first load that does not pass isSameFile. After that, the
        /// value comes from the settings object, or from a new PrintSettings when null is passed.
        /// </summary>
        protected FloorPlanLineLoadStyle FloorPlanLineLoadStyle = FloorPlanLineLoadStyle.Graph;

        protected PrintFormat PrintFormat = PrintFormat.FullSizeFormat;

        /// <summary>
        /// Portrait lasts for the life of the repository unless SetPaperOrientationOptimization is
        /// called, because both bulk methods skip this field.
        /// </summary>
        protected PaperOrientation PaperOrientation = PaperOrientation.Portrait;

        protected PaperSize DrawingPaperSize = PaperSize.A3;

        /// <summary>
        /// The beam, column and bar flags all start off and are loaded and exported as a group.
        /// </summary>
        protected bool PrintBeams;
        protected bool PrintColumns;
        protected bool PrintFictitiousBars;
        protected bool PrintBarsAllLoadCombinations;
        protected bool PrintBarsAbsMaxMin;

        /// <summary>
        /// isSameFile returns before anything is read, so reopening the same file keeps the
        /// settings the user changed in this session.
        /// </summary>
        public void SetAllPrintSettings(IPrintSettings printSettings, bool isSameFile = false)
        {
            // isSameFile wins over the argument: even a non-null printSettings is ignored, and no
            // field changes.
            if (isSameFile)
            {
                return;
            }

            if (printSettings == null)
            {
                // Null resets every field copied below to the defaults of a new PrintSettings,
                // which may differ from the field initializers above.
                printSettings = new PrintSettings();
            }

            // Each assignment overwrites a field, so a load discards single setter calls made
            // before it. Example: SetPrintBeams(true) followed by a load whose PrintBeams is false
            // leaves GetPrintBeams returning false.
            PrintCompanyLogo = printSettings.PrintCompanyLogo;

            PrintUserInformation = printSettings.PrintUserInformation;
            PrintTableOfContents = printSettings.PrintTableOfContents;
            PrintEquilibriumCheck = printSettings.PrintEquilibriumCheck;

            // PrintFloorPlan is copied on its own, apart from the layout flags further down. A
            // settings object with PrintFloorPlan false but a layout flag true still makes
            // AnyPrintFloorPlan return true.
            PrintFloorPlan = printSettings.PrintFloorPlan;

            PrintBeams = printSettings.PrintBeams;
            PrintColumns = printSettings.PrintColumns;
            PrintFictitiousBars = printSettings.PrintFictitiousBars;
            PrintBarsAllLoadCombinations = printSettings.PrintBarsAllLoadCombinations;
            PrintBarsAbsMaxMin = printSettings.PrintBarsAbsMaxMin;

            // The DTO names carry a Print prefix and PerPage wording that the field names drop;
            // keep the pairs matched when renaming.
            FloorPlanMaximumLoadCombinationType = printSettings.PrintFloorPlanMaximumLoadCombinationType;
            // Each layout flag is matched to one DTO property with the same pairing that
            // GetAllPrintSettings uses. Swapping two pairs in only one method would mix up the
            // layouts on a round trip.
            FloorPlanOneLoadCombinationPerPage = printSettings.PrintFloorPlanLoadCombinationPerPage;
            FloorPlanAllLoadCombinationsInOne = printSettings.PrintFloorPlanAllLoadCombinationsInOne;

            PrintElevations = printSettings.PrintElevations;
            PrintMaximumElevations = printSettings.PrintMaximumElevations;

            PrintToolTipsTip = printSettings.PrintToolTipsTip;
            PrintCalculationChecks = printSettings.PrintCalculationChecks;

            // Its initializer is true, but after a load it holds whatever the DTO carries.
            IsAllStoreysPrintedInSinglePage = printSettings.IsAllStoreysPrintedInSinglePage;

            FloorPlanLineLoadStyle = printSettings.FloorPlanLineLoadStyle;

            // PaperOrientation is not read from the DTO. Only SetPaperOrientationOptimization
            // changes it, so it keeps its current value across loads.
            PrintFormat = printSettings.PrintFormat;
            // The DTO's DrawingPaperSize feeds the field of the same name. GetDrawingPaperSize and
            // SetDrawingPaperSize work on it between loads.
            DrawingPaperSize = printSettings.DrawingPaperSize;
        }

        /// <summary>
        /// Builds a new PrintSettings on each call, so changing the result does not affect the
        /// repository until it is passed back through SetAllPrintSettings. Such a round trip
        /// restores every field copied here and leaves the stored orientation as it was, because
        /// neither direction touches it.
        /// </summary>
        public IPrintSettings GetAllPrintSettings()
        {
            // Paper orientation is not copied.
            // It keeps whatever a new PrintSettings starts with, so a round trip through
            // SetAllPrintSettings does not keep it.
            return new PrintSettings
            {
                PrintFormat = PrintFormat,
                DrawingPaperSize = DrawingPaperSize,

                PrintUserInformation = PrintUserInformation,

                PrintTableOfContents = PrintTableOfContents,
                PrintEquilibriumCheck = PrintEquilibriumCheck,
                PrintFloorPlan = PrintFloorPlan,
                PrintCompanyLogo = PrintCompanyLogo,
                PrintToolTipsTip = PrintToolTipsTip,
                PrintCalculationChecks = PrintCalculationChecks,

                PrintElevations = PrintElevations,
                PrintMaximumElevations = PrintMaximumElevations,

                IsAllStoreysPrintedInSinglePage = IsAllStoreysPrintedInSinglePage,

                PrintFloorPlanMaximumLoadCombinationType = FloorPlanMaximumLoadCombinationType,
                PrintFloorPlanLoadCombinationPerPage = FloorPlanOneLoadCombinationPerPage,
                PrintFloorPlanAllLoadCombinationsInOne = FloorPlanAllLoadCombinationsInOne,
                FloorPlanLineLoadStyle = FloorPlanLineLoadStyle,

                PrintBeams = PrintBeams,
                PrintColumns = PrintColumns,
                PrintFictitiousBars = PrintFictitiousBars,
                PrintBarsAllLoadCombinations = PrintBarsAllLoadCombinations,
                PrintBarsAbsMaxMin = PrintBarsAbsMaxMin
            };
        }

        /// <summary>
        /// Each getter returns its field directly, so it shows the latest setter call or load,
        /// whichever came last.
        /// </summary>
        public bool GetPrintCompanyLogo()
        {
            return PrintCompanyLogo;
        }

        public bool GetPrintTableOfContents()
        {
            return PrintTableOfContents;
        }

        public bool GetPrintEquilibriumCheck()
        {
            return PrintEquilibriumCheck;
        }

        public bool GetPrintElevations()
        {
            return PrintElevations;
        }

        public bool GetPrintMaximumElevations()
        {
            return PrintMaximumElevations;
        }

        /// <summary>
        /// True when PrintFloorPlan or any of the three floor plan layout options is on. A layout
        /// option alone is enough to need floor plan output even with PrintFloorPlan off.
        /// </summary>
        public bool AnyPrintFloorPlan()
        {
            // The checks stop at the first flag that is on, and their order does not change the
            // result. Example: with PrintFloorPlan and OneLoadCombinationPerPage off and
            // AllLoadCombinationsInOne on, the third check returns true.
            if (PrintFloorPlan)
            {
                return true;
            }

            if (FloorPlanOneLoadCombinationPerPage)
            {
                return true;
            }

            if (FloorPlanAllLoadCombinationsInOne)
            {
                return true;
            }

            if (FloorPlanMaximumLoadCombinationType)
            {
                return true;
            }

            // Reached only when PrintFloorPlan and all three layout flags are off.
            return false;
        }

        public bool GetPrintFloorPlan()
        {
            return PrintFloorPlan;
        }

        public bool GetFloorPlanOneLoadCombinationPerPage()
        {
            return FloorPlanOneLoadCombinationPerPage;
        }

        public bool GetFloorPlanAllLoadCombinationsInOne()
        {
            return FloorPlanAllLoadCombinationsInOne;
        }

        public bool GetFloorPlanMaximumLoadCombinationType()
        {
            return FloorPlanMaximumLoadCombinationType;
        }

        public bool GetPrintUserInformation()
        {
            return PrintUserInformation;
        }

        public bool GetPrintToolTipsTip()
        {
            return PrintToolTipsTip;
        }

        public bool GetIsAllStoreysPrintedInSinglePage()
        {
            return IsAllStoreysPrintedInSinglePage;
        }

        public bool GetPrintCalculationChecks()
        {
            return PrintCalculationChecks;
        }

        public bool GetPrintBeams()
        {
            return PrintBeams;
        }

        public bool GetPrintColumns()
        {
            return PrintColumns;
        }

        public bool GetPrintFictitiousBars()
        {
            return PrintFictitiousBars;
        }

        public bool GetPrintBarsAllLoadCombinations()
        {
            return PrintBarsAllLoadCombinations;
        }

        public bool GetPrintBarsAbsMaxMin()
        {
            return PrintBarsAbsMaxMin;
        }

        public FloorPlanLineLoadStyle GetFloorPlanLineLoadStyle()
        {
            return FloorPlanLineLoadStyle;
        }

        public PrintFormat GetPrintFormat()
        {
            return PrintFormat;
        }

        /// <summary>
        /// Returns the orientation field; the Optimization suffix belongs only to the accessor
        /// names.
        /// </summary>
        public PaperOrientation GetPaperOrientationOptimization()
        {
            return PaperOrientation;
        }

        public PaperSize GetDrawingPaperSize()
        {
            return DrawingPaperSize;
        }

        /// <summary>
        /// Setters store the value as given, with no checks. It holds until the next setter call or
        /// a load that does not pass isSameFile.
        /// </summary>
        public void SetPrintCompanyLogo(bool printCompanyLogo)
        {
            PrintCompanyLogo = printCompanyLogo;
        }

        public void SetPrintTableOfContents(bool printTableOfContents)
        {
            PrintTableOfContents = printTableOfContents;
        }

        public void SetPrintEquilibriumCheck(bool printEquilibriumCheck)
        {
            PrintEquilibriumCheck = printEquilibriumCheck;
        }

        public void SetPrintElevations(bool printElevations)
        {
            PrintElevations = printElevations;
        }

        public void SetPrintMaximumElevations(bool printMaximumElevations)
        {
            PrintMaximumElevations = printMaximumElevations;
        }

        /// <summary>
        /// Setting this false does not turn off floor plan output on its own: AnyPrintFloorPlan
        /// still returns true while any layout flag is on.
        /// </summary>
        public void SetPrintFloorPlan(bool printFloorPlan)
        {
            PrintFloorPlan = printFloorPlan;
        }

        /// <summary>
        /// Turning one layout flag on does not clear the other two. Callers that need only one
        /// layout must turn the others off themselves.
        /// </summary>
        public void SetFloorPlanOneLoadCombinationPerPage(bool floorPlanOneLoadCombinationPerPage)
        {
            FloorPlanOneLoadCombinationPerPage = floorPlanOneLoadCombinationPerPage;
        }

        public void SetFloorPlanAllLoadCombinationsInOne(bool floorPlanAllLoadCombinationsInOne)
        {
            FloorPlanAllLoadCombinationsInOne = floorPlanAllLoadCombinationsInOne;
        }

        public void SetFloorPlanMaximumLoadCombinationType(bool floorPlanMaximumLoadCombinationType)
        {
            FloorPlanMaximumLoadCombinationType = floorPlanMaximumLoadCombinationType;
        }

        public void SetPrintUserInformation(bool printUserInformation)
        {
            PrintUserInformation = printUserInformation;
        }

        public void SetPrintToolTipsTip(bool printToolTipsTip)
        {
            PrintToolTipsTip = printToolTipsTip;
        }

        public void SetIsAllStoreysPrintedInSinglePage(bool isAllStoreysPrintedInSinglePage)
        {
            IsAllStoreysPrintedInSinglePage = isAllStoreysPrintedInSinglePage;
        }

        public void SetPrintCalculationChecks(bool printCalculationChecks)
        {
            PrintCalculationChecks = printCalculationChecks;
        }

        public void SetPrintBeams(bool printBeams)
        {
            PrintBeams = printBeams;
        }

        public void SetPrintColumns(bool printColumns)
        {
            PrintColumns = printColumns;
        }

        public void SetPrintFictitiousBars(bool printFictitiousBars)
        {
            PrintFictitiousBars = printFictitiousBars;
        }

        public void SetPrintBarsAllLoadCombinations(bool printBarsAllLoadCombinations)
        {
            PrintBarsAllLoadCombinations = printBarsAllLoadCombinations;
        }

        public void SetPrintBarsAbsMaxMin(bool printBarsAbsMaxMin)
        {
            PrintBarsAbsMaxMin = printBarsAbsMaxMin;
        }

        /// <summary>
        /// The enum setters assign any value, including one outside the declared members, and pass
        /// it to GetAllPrintSettings unchanged.
        /// </summary>
        public void SetFloorPlanLineLoadStyle(FloorPlanLineLoadStyle floorPlanLineLoadStyle)
        {
            FloorPlanLineLoadStyle = floorPlanLineLoadStyle;
        }

        public void SetPrintFormat(PrintFormat printFormat)
        {
            PrintFormat = printFormat;
        }

        /// <summary>
        /// This is the only place the orientation changes, because SetAllPrintSettings never
        /// touches it.
        /// </summary>
        public void SetPaperOrientationOptimization(PaperOrientation paperOrientationOptimization)
        {
            PaperOrientation = paperOrientationOptimization;
        }

        /// <summary>
        /// GetDrawingPaperSize reads this field back, and GetAllPrintSettings exports it as
        /// DrawingPaperSize.
        /// </summary>
        public void SetDrawingPaperSize(PaperSize paperSize)
        {
            DrawingPaperSize = paperSize;
        }
    }
}
