/*
 * Exposes the print options of the prefab settings as getter and setter pairs over one settings
 * object, read from the settings database when the repository is built. Getters return the cached
 * values directly. Each setter compares the new value with the stored one and returns early when
 * nothing changes; otherwise it writes the field and calls Save, which asks the database for its
 * settings and saves them. AnyPrintFloorPlan combines four floor plan flags into one answer.
 * Several getter and setter names differ from the fields they touch, so go by the field named in
 * each body.
 */
using Domain.DataTransferObject.Enums;
using Domain.File.IO;
using Domain.Models.Settings.Print;
using Domain.UnitOfWork.Repository.PrefabSettings.Print;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.PrefabSettings.Print
{
    public class PrefabDefaultPrintSettingsRepositoryRepository : IPrefabDefaultPrintSettingsRepositoryRepository
    {
        /// <summary>
        /// Kept so that Save can still reach the settings store after construction.
        /// </summary>
        private readonly IDatabasePrefabSettings database;
        /// <summary>
        /// The PrintSettings part is read once in the constructor, and every getter and setter
        /// works on this same object instead of reading the database again.
        /// </summary>
        private readonly PrefabPrintDefaultPrintSettings settings;

        public PrefabDefaultPrintSettingsRepositoryRepository(IDatabasePrefabSettings database)
        {
            this.database = database;
            // GetSettings is called only once here. If the database later hands out a different
            // settings object, the getters keep returning the values of the object cached here.
            settings = database.GetSettings().PrintSettings;
        }

        public bool GetPrintToolTipsTip()
        {
            return settings.PrintToolTipsTip;
        }

        /// <summary>
        /// Reads one of the four flags that AnyPrintFloorPlan checks, even though its name lacks
        /// the Print prefix of the field.
        /// </summary>
        public bool GetFloorPlanMaximumLoadCombinationType()
        {
            return settings.PrintFloorPlanMaximumLoadCombinationType;
        }

        public bool GetPrintUserInformation()
        {
            return settings.PrintUserInformation;
        }

        public bool GetIsAllStoreysPrintedInSinglePage()
        {
            return settings.IsAllStoreysPrintedInSinglePage;
        }

        public bool GetPrintCalculationChecks()
        {
            return settings.PrintCalculationChecks;
        }

        public bool GetPrintBeams()
        {
            return settings.PrintBeams;
        }

        public bool GetPrintColumns()
        {
            return settings.PrintColumns;
        }

        public bool GetPrintFictitiousBars()
        {
            return settings.PrintFictitiousBars;
        }

        public bool GetPrintBarsAllLoadCombinations()
        {
            return settings.PrintBarsAllLoadCombinations;
        }

        public bool GetPrintBarsAbsMaxMin()
        {
            return settings.PrintBarsAbsMaxMin;
        }

        /// <summary>
        /// The line load style is an enum value, not a flag, and is returned as stored.
        /// </summary>
        public FloorPlanLineLoadStyle GetFloorPlanLineLoadStyle()
        {
            return settings.FloorPlanLineLoadStyle;
        }
        public bool GetPrintCompanyLogo()
        {
            return settings.PrintCompanyLogo;
        }

        public bool GetPrintTableOfContents()
        {
            return settings.PrintTableOfContents;
        }

        public bool GetPrintEquilibriumCheck()
        {
            return settings.PrintEquilibriumCheck;
        }

        public bool GetPrintElevations()
        {
            return settings.PrintElevations;
        }

        public bool GetPrintMaximumElevations()
        {
            return settings.PrintMaximumElevations;
        }
        /// <summary>
        /// Returns true as soon as any one floor plan mode is on: the plain floor plan, one load
        /// combination per page, all combinations in one, or the maximum load combination type.
        /// With all four false it returns false. For example, if only
        /// PrintFloorPlanAllLoadCombinationsInOne is set, the method returns true at the third
        /// check.
        /// </summary>
        public bool AnyPrintFloorPlan()
        {
            if (settings.PrintFloorPlan)
            {
                return true;
            }

            if (settings.PrintFloorPlanLoadCombinationPerPage)
            {
                return true;
            }

            if (settings.PrintFloorPlanAllLoadCombinationsInOne)
            {
                return true;
            }

            if (settings.PrintFloorPlanMaximumLoadCombinationType)
            {
                return true;
            }

            return false;
        }

        public bool GetPrintFloorPlan()
        {
            return settings.PrintFloorPlan;
        }

        /// <summary>
        /// Maps to the field PrintFloorPlanLoadCombinationPerPage, which has no "One" in its name.
        /// </summary>
        public bool GetFloorPlanOneLoadCombinationPerPage()
        {
            return settings.PrintFloorPlanLoadCombinationPerPage;
        }

        public bool GetFloorPlanAllLoadCombinationsInOne()
        {
            return settings.PrintFloorPlanAllLoadCombinationsInOne;
        }
        /// <summary>
        /// Print format, paper orientation and drawing paper size are enum-valued settings, like
        /// the line load style; all other getters return booleans.
        /// </summary>
        public PrintFormat GetPrintFormat()
        {
            return settings.PrintFormat;
        }

        public PaperOrientation GetPaperOrientationOptimization()
        {
            return settings.PaperOrientationOptimization;
        }

        public PaperSize GetDrawingPaperSize()
        {
            return settings.DrawingPaperSize;
        }

        public void SetPrintCompanyLogo(bool printCompanyLogo)
        {
            // An equal value returns before Save, so setting a flag to its current state costs no
            // database write. For example, SetPrintCompanyLogo(true) while PrintCompanyLogo is
            // already true leaves the store untouched.
            if (settings.PrintCompanyLogo==printCompanyLogo)
            {
                return;
            }
            settings.PrintCompanyLogo = printCompanyLogo;
            Save();
        }
        /// <summary>
        /// Pairs with GetPrintToolTipsTip over the PrintToolTipsTip field.
        /// </summary>
        public void SetPrintToolTipsTip(bool printToolTipsTip)
        {
            if (settings.PrintToolTipsTip==printToolTipsTip)
            {
                return;
            }
            settings.PrintToolTipsTip = printToolTipsTip;
            Save();
        }



        public void SetIsAllStoreysPrintedInSinglePage(bool isAllStoreysPrintedInSinglePage)
        {
            if (settings.IsAllStoreysPrintedInSinglePage == isAllStoreysPrintedInSinglePage)
            {
                return;
            }
            settings.IsAllStoreysPrintedInSinglePage = isAllStoreysPrintedInSinglePage;
                Save();
            }

        public void SetPrintCalculationChecks(bool printCalculationChecks)
        {
            if (settings.PrintCalculationChecks == printCalculationChecks)
            {
                return;
            }
            settings.PrintCalculationChecks = printCalculationChecks;
                Save();
            }

        /// <summary>
        /// Beams, columns and fictitious bars each have their own flag and setter, so changing one
        /// leaves the other two as they are.
        /// </summary>
        public void SetPrintBeams(bool printBeams)
        {
            if (settings.PrintBeams == printBeams)
            {
                return;
            }
            settings.PrintBeams = printBeams;
                Save();
            }

        public void SetPrintColumns(bool printColumns)
        {
            if (settings.PrintColumns == printColumns)
            {
                return;
            }
            settings.PrintColumns = printColumns;
                Save();
            }

        public void SetPrintFictitiousBars(bool printFictitiousBars)
        {
            if (settings.PrintFictitiousBars == printFictitiousBars)
            {
                return;
            }
            settings.PrintFictitiousBars = printFictitiousBars;
                Save();
            }

        /// <summary>
        /// PrintBarsAllLoadCombinations and PrintBarsAbsMaxMin are independent flags, and setting
        /// one does not clear the other.
        /// </summary>
        public void SetPrintBarsAllLoadCombinations(bool printBarsAllLoadCombinations)
        {
            if (settings.PrintBarsAllLoadCombinations == printBarsAllLoadCombinations)
            {
                return;
            }
            settings.PrintBarsAllLoadCombinations = printBarsAllLoadCombinations;
                Save();
            }

        public void SetPrintBarsAbsMaxMin(bool printBarsAbsMaxMin)
        {
            if (settings.PrintBarsAbsMaxMin==printBarsAbsMaxMin)
            {
                return;
            }
            settings.PrintBarsAbsMaxMin = printBarsAbsMaxMin;
                Save();
            }

        /// <summary>
        /// The comparison is a plain enum comparison, so setting the style already in use skips the
        /// save.
        /// </summary>
        public void SetFloorPlanLineLoadStyle(FloorPlanLineLoadStyle floorPlanLineLoadStyle)
        {
            if (settings.FloorPlanLineLoadStyle==floorPlanLineLoadStyle)
            {
                return;
            }
            settings.FloorPlanLineLoadStyle = floorPlanLineLoadStyle;
            Save();
        }

        public void SetPrintFormat(PrintFormat printFormat)
        {
            if (settings.PrintFormat==printFormat)
            {
                return;
            }
            settings.PrintFormat = printFormat;
            Save();
        }
        /// <summary>
        /// Takes a PaperSize but writes DrawingPaperSize, the field that GetDrawingPaperSize reads.
        /// </summary>
        public void SetDrawingPaperSize(PaperSize paperSize)
        {
            if (settings.DrawingPaperSize == paperSize)
            {
                return;
            }
            settings.DrawingPaperSize = paperSize;
            Save();
        }

        /// <summary>
        /// Pairs with GetPaperOrientationOptimization: a new orientation is written and saved,
        /// while an identical one is ignored.
        /// </summary>
        public void SetPaperOrientationOptimization(PaperOrientation paperOrientationOptimization)
        {
            if (settings.PaperOrientationOptimization == paperOrientationOptimization)
            {
                return;
            }
            settings.PaperOrientationOptimization = paperOrientationOptimization;
            Save();
        }

        public void SetPrintTableOfContents(bool printTableOfContents)
        {
            if (settings.PrintTableOfContents==printTableOfContents)
            {
                return;
            }
            settings.PrintTableOfContents = printTableOfContents;
            Save();
        }

        public void SetPrintEquilibriumCheck(bool printEquilibriumCheck)
        {
            if (settings.PrintEquilibriumCheck==printEquilibriumCheck)
            {
                return;
            }
            settings.PrintEquilibriumCheck = printEquilibriumCheck;
            Save();
        }

        public void SetPrintElevations(bool printElevations)
        {
            if (settings.PrintElevations==printElevations)
            {
                return;
            }
            settings.PrintElevations = printElevations;
            Save();
        }

        public void SetPrintMaximumElevations(bool printMaximumElevations)
        {
            if (settings.PrintMaximumElevations==printMaximumElevations)
            {
                return;
            }
            settings.PrintMaximumElevations = printMaximumElevations;
            Save();
        }

        /// <summary>
        /// Turning this flag off does not make AnyPrintFloorPlan false while any of the other three
        /// floor plan flags stays on.
        /// </summary>
        public void SetPrintFloorPlan(bool printFloorPlan)
        {
            if (settings.PrintFloorPlan == printFloorPlan)
            {
                return;
            }
            settings.PrintFloorPlan = printFloorPlan;
                Save();
            }

        /// <summary>
        /// Writes PrintFloorPlanLoadCombinationPerPage, one of the flags that AnyPrintFloorPlan
        /// tests.
        /// </summary>
        public void SetFloorPlanOneLoadCombinationPerPage(bool floorPlanOneLoadCombinationPerPage)
        {
            if (settings.PrintFloorPlanLoadCombinationPerPage == floorPlanOneLoadCombinationPerPage)
            {
                return;
            }
            settings.PrintFloorPlanLoadCombinationPerPage = floorPlanOneLoadCombinationPerPage;
                Save();
            }

        public void SetFloorPlanAllLoadCombinationsInOne(bool floorPlanAllLoadCombinationsInOne)
        {
            if (settings.PrintFloorPlanAllLoadCombinationsInOne == floorPlanAllLoadCombinationsInOne)
            {
                return;
            }
            settings.PrintFloorPlanAllLoadCombinationsInOne = floorPlanAllLoadCombinationsInOne;
                Save();
            }

        /// <summary>
        /// Also changes what GetFloorPlanMaximumLoadCombinationType and AnyPrintFloorPlan return,
        /// since both read this field.
        /// </summary>
        public void SetFloorPlanMaximumLoadCombinationType(bool floorPlanMaximumLoadCombinationType)
        {
            if (settings.PrintFloorPlanMaximumLoadCombinationType == floorPlanMaximumLoadCombinationType)
            {
                return;
            }
            settings.PrintFloorPlanMaximumLoadCombinationType = floorPlanMaximumLoadCombinationType;
                Save();
            }

        /// <summary>
        /// Like every other setter, it saves only when the value actually changes, so repeated
        /// calls with the same value issue a single save.
        /// </summary>
        public void SetPrintUserInformation(bool printUserInformation)
        {
            if (settings.PrintUserInformation == printUserInformation)
            {
                return;
            }
            settings.PrintUserInformation = printUserInformation;
                Save();
        }

        /// <summary>
        /// Saves whatever database.GetSettings() returns at call time, not the cached field. A
        /// setter's change is therefore stored only if GetSettings returns the object whose
        /// PrintSettings the constructor cached.
        /// </summary>
        private void Save()
        {
            database.Save(database.GetSettings());
        }
    }
}
