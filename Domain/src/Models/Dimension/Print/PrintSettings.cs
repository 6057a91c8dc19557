/*
 * Keeps a project's print choices in a model that is itself its DTO. It inherits its properties
 * from PrintSettingsDto, so converting to a DTO needs no copy. The DTO constructor copies the
 * listed settings one by one, and DeepCopy reuses that constructor by passing the object itself as
 * the DTO.
 */
using Domain.DataTransferObject.Print;

namespace Domain.Models.Dimension.Print
{
    /// <summary>
    /// The print choices stored with a project.
    /// </summary>
    public class PrintSettings : PrintSettingsDto, IPrintSettings, IDto<PrintSettingsDto>
    {
        public PrintSettings()
        {
        }

        /// <summary>
        /// Only the properties named here are copied. Any property of PrintSettingsDto not listed
        /// keeps its default in an object built this way.
        /// </summary>
        public PrintSettings(PrintSettingsDto dto)
        {
            PrintCompanyLogo = dto.PrintCompanyLogo;
            PrintUserInformation = dto.PrintUserInformation;
            PrintTableOfContents = dto.PrintTableOfContents;
            PrintEquilibriumCheck = dto.PrintEquilibriumCheck;
            PrintToolTipsTip = dto.PrintToolTipsTip;
            IsAllStoreysPrintedInSinglePage = dto.IsAllStoreysPrintedInSinglePage;
            PrintCalculationChecks = dto.PrintCalculationChecks;
            PrintFloorPlan = dto.PrintFloorPlan;
            PrintElevations = dto.PrintElevations;
            PrintMaximumElevations = dto.PrintMaximumElevations;
            PrintFloorPlanLoadCombinationPerPage = dto.PrintFloorPlanLoadCombinationPerPage;
            PrintFloorPlanAllLoadCombinationsInOne = dto.PrintFloorPlanAllLoadCombinationsInOne;
            PrintFloorPlanMaximumLoadCombinationType = dto.PrintFloorPlanMaximumLoadCombinationType;
            FloorPlanLineLoadStyle = dto.FloorPlanLineLoadStyle;
            PrintFormat = dto.PrintFormat;
            PaperOrientationOptimization = dto.PaperOrientationOptimization;
            DrawingPaperSize = dto.DrawingPaperSize;
            PrintBeams = dto.PrintBeams;
            PrintColumns = dto.PrintColumns;
            PrintFictitiousBars = dto.PrintFictitiousBars;
            PrintBarsAllLoadCombinations = dto.PrintBarsAllLoadCombinations;
            PrintBarsAbsMaxMin = dto.PrintBarsAbsMaxMin;
        }

        public IPrintSettings DeepCopy()
        {
            // This works because PrintSettings is a PrintSettingsDto. The result is a new object,
            // so changing its settings leaves this one as it is.
            return new PrintSettings(this);
        }

        public IPrintSettings ShallowCopy()
        {
            // MemberwiseClone gives a second object with the same property values.
            return (IPrintSettings)MemberwiseClone();
        }

        public PrintSettingsDto ConvertToDto()
        {
            // Returns this same instance, not a copy, so a caller that edits the DTO edits these
            // settings.
            return this;
        }
    }
}
