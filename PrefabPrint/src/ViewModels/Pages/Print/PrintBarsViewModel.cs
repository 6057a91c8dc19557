/*
 * Keeps five on/off print choices for bars in step with two stores: the project's print settings
 * and the default print settings. The constructor loads each choice from the project settings
 * through its own setter. Every setter writes the new value to the project settings, then shows
 * that choice's save icon whenever the project value differs from the default. The matching save
 * command copies the field into the defaults and hides the icon, since both stores then hold the
 * same value.
 */
using System.Windows.Input;
using Common.ViewModels.Base;
using Domain.UnitOfWork;

namespace PrefabPrint.ViewModels.Pages.Print
{
    /// <summary>
    /// View model for the print page's bar choices: which bars get result charts (beams, columns,
    /// fictitious bars) and how (every load combination, maximum and minimum). Each switch writes
    /// straight to the project's print settings, and a matching command copies the current value
    /// into the default settings.
    /// </summary>
    public class PrintBarsViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Reaches both stores: PrintSettingsRepository holds this project's values and
        /// PrefabSettingsRepository.PrintSettings holds the defaults.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        /// <summary>
        /// Backing fields read by the getters and by the save methods; the setters keep each one
        /// equal to the project settings value.
        /// </summary>
        private bool printBeams;
        private bool printColumns;
        private bool printFictitiousBars;
        private bool printBarsAllLoadCombinations;
        private bool printBarsAbsMaxMin;

        #endregion

        public PrintBarsViewModel(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;

            // Each assignment runs the property's setter. The fields start false, so only a true
            // value gets past the equality check; it is then written back, unchanged, to the
            // project settings and its save icon is worked out against the default.
            PrintBeams = unitOfWork.PrintSettingsRepository.GetPrintBeams();
            PrintColumns = unitOfWork.PrintSettingsRepository.GetPrintColumns();
            PrintFictitiousBars = unitOfWork.PrintSettingsRepository.GetPrintFictitiousBars();
            PrintBarsAllLoadCombinations = unitOfWork.PrintSettingsRepository.GetPrintBarsAllLoadCombinations();
            PrintBarsAbsMaxMin = unitOfWork.PrintSettingsRepository.GetPrintBarsAbsMaxMin();
        }

        #region Commands

        /// <summary>
        /// Each read builds a new RelayCommand, so raising a change on one of these properties
        /// makes the bound button fetch a fresh command.
        /// </summary>
        public ICommand SavePrintBeamsAsDefaultSettingCommand => new RelayCommand(SavePrintBeamsAsDefaultSetting);

        public ICommand SavePrintColumnsAsDefaultSettingCommand => new RelayCommand(SavePrintColumnsAsDefaultSetting);

        public ICommand SavePrintFictitiousBarsAsDefaultSettingCommand => new RelayCommand(SavePrintFictitiousBarsAsDefaultSetting);

        public ICommand SavePrintBarsAllLoadCombinationsAsDefaultSettingCommand => new RelayCommand(SavePrintBarsAllLoadCombinationsAsDefaultSetting);

        public ICommand SavePrintBarsAbsMaxMinAsDefaultSettingCommand => new RelayCommand(SavePrintBarsAbsMaxMinAsDefaultSetting);

        #endregion

        #region Properties

        /// <summary>
        /// True while the project's PrintBeams differs from the default; the view binds the save
        /// icon's visibility to it.
        /// </summary>
        private bool isPrintBeamsSaveSettingsIconVisible;
        public bool IsPrintBeamsSaveSettingsIconVisible
        {
            get => isPrintBeamsSaveSettingsIconVisible;
            set
            {
                // Returning on an equal value keeps repeated assignments, such as the save
                // method's false, from raising a change.
                if (isPrintBeamsSaveSettingsIconVisible == value)
                    return;
                isPrintBeamsSaveSettingsIconVisible = value;
                OnPropertyChanged();
            }
        }

        private bool isPrintColumnsSaveSettingsIconVisible;
        public bool IsPrintColumnsSaveSettingsIconVisible
        {
            get => isPrintColumnsSaveSettingsIconVisible;
            set
            {
                if (isPrintColumnsSaveSettingsIconVisible == value)
                    return;
                isPrintColumnsSaveSettingsIconVisible = value;
                OnPropertyChanged();
            }
        }

        private bool isPrintFictitiousBarsSaveSettingsIconVisible;
        public bool IsPrintFictitiousBarsSaveSettingsIconVisible
        {
            get => isPrintFictitiousBarsSaveSettingsIconVisible;
            set
            {
                if (isPrintFictitiousBarsSaveSettingsIconVisible == value)
                    return;
                isPrintFictitiousBarsSaveSettingsIconVisible = value;
                OnPropertyChanged();
            }
        }

        private bool isPrintBarsAllLoadCombinationsSaveSettingsIconVisible;
        public bool IsPrintBarsAllLoadCombinationsSaveSettingsIconVisible
        {
            get => isPrintBarsAllLoadCombinationsSaveSettingsIconVisible;
            set
            {
                if (isPrintBarsAllLoadCombinationsSaveSettingsIconVisible == value)
                    return;
                isPrintBarsAllLoadCombinationsSaveSettingsIconVisible = value;
                OnPropertyChanged();
            }
        }

        private bool isPrintBarsAbsMaxMinSaveSettingsIconVisible;
        public bool IsPrintBarsAbsMaxMinSaveSettingsIconVisible
        {
            get => isPrintBarsAbsMaxMinSaveSettingsIconVisible;
            set
            {
                if (isPrintBarsAbsMaxMinSaveSettingsIconVisible == value)
                    return;
                isPrintBarsAbsMaxMinSaveSettingsIconVisible = value;
                OnPropertyChanged();
            }
        }

        public bool PrintBeams
        {
            get => printBeams;
            set
            {
                // Returning on an equal value skips the write to the project settings and every
                // notification below.
                if (printBeams == value) return;
                printBeams = value;
                // Raises a change on the command property so the button's binding reads it again,
                // which hands it a new command.
                OnPropertyChanged(nameof(SavePrintBeamsAsDefaultSettingCommand));
                OnPropertyChanged();
                // The write comes before the comparison because the comparison reads the project
                // value back from the repository.
                unitOfWork.PrintSettingsRepository.SetPrintBeams(value);
                // Example: default false, the user ticks beams, the project becomes true; true
                // differs from false, so the icon shows. Unticking makes both false and hides it
                // again.
                IsPrintBeamsSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintBeams() != unitOfWork.PrintSettingsRepository.GetPrintBeams();
            }
        }

        public bool PrintColumns
        {
            get => printColumns;
            set
            {
                // Same steps as PrintBeams, for columns: write to the project settings, then show
                // the icon if the default differs.
                if (printColumns == value) return;
                printColumns = value;
                OnPropertyChanged(nameof(SavePrintColumnsAsDefaultSettingCommand));
                OnPropertyChanged();
                unitOfWork.PrintSettingsRepository.SetPrintColumns(value);
                IsPrintColumnsSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintColumns() != unitOfWork.PrintSettingsRepository.GetPrintColumns();
            }
        }

        public bool PrintFictitiousBars
        {
            get => printFictitiousBars;
            set
            {
                // Same steps as PrintBeams, for fictitious bars.
                if (printFictitiousBars == value) return;
                printFictitiousBars = value;
                OnPropertyChanged(nameof(SavePrintFictitiousBarsAsDefaultSettingCommand));
                OnPropertyChanged();
                unitOfWork.PrintSettingsRepository.SetPrintFictitiousBars(value);
                IsPrintFictitiousBarsSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintFictitiousBars() != unitOfWork.PrintSettingsRepository.GetPrintFictitiousBars();
            }
        }

        public bool PrintBarsAllLoadCombinations
        {
            get => printBarsAllLoadCombinations;
            set
            {
                // Same steps as PrintBeams, for the choice of charting every load combination.
                if (printBarsAllLoadCombinations == value) return;
                printBarsAllLoadCombinations = value;
                OnPropertyChanged(nameof(SavePrintBarsAllLoadCombinationsAsDefaultSettingCommand));
                OnPropertyChanged();
                unitOfWork.PrintSettingsRepository.SetPrintBarsAllLoadCombinations(value);
                IsPrintBarsAllLoadCombinationsSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintBarsAllLoadCombinations() != unitOfWork.PrintSettingsRepository.GetPrintBarsAllLoadCombinations();
            }
        }

        public bool PrintBarsAbsMaxMin
        {
            get => printBarsAbsMaxMin;
            set
            {
                // Same steps as PrintBeams, for the maximum and minimum charts.
                if (printBarsAbsMaxMin == value) return;
                printBarsAbsMaxMin = value;
                OnPropertyChanged(nameof(SavePrintBarsAbsMaxMinAsDefaultSettingCommand));
                OnPropertyChanged();
                unitOfWork.PrintSettingsRepository.SetPrintBarsAbsMaxMin(value);
                IsPrintBarsAbsMaxMinSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintBarsAbsMaxMin() != unitOfWork.PrintSettingsRepository.GetPrintBarsAbsMaxMin();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies the field, which the setter keeps equal to the project value, into the defaults;
        /// both stores then agree, so the icon is hidden without comparing them.
        /// </summary>
        private void SavePrintBeamsAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintBeams(printBeams);
            IsPrintBeamsSaveSettingsIconVisible = false;
        }

        /// <summary>
        /// Same as the beams save, for columns.
        /// </summary>
        private void SavePrintColumnsAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintColumns(printColumns);
            IsPrintColumnsSaveSettingsIconVisible = false;
        }

        /// <summary>
        /// Same as the beams save, for fictitious bars.
        /// </summary>
        private void SavePrintFictitiousBarsAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintFictitiousBars(printFictitiousBars);
            IsPrintFictitiousBarsSaveSettingsIconVisible = false;
        }

        /// <summary>
        /// Same as the beams save, for the every-load-combination choice.
        /// </summary>
        private void SavePrintBarsAllLoadCombinationsAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintBarsAllLoadCombinations(printBarsAllLoadCombinations);
            IsPrintBarsAllLoadCombinationsSaveSettingsIconVisible = false;
        }

        /// <summary>
        /// Same as the beams save, for the maximum and minimum choice.
        /// </summary>
        private void SavePrintBarsAbsMaxMinAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintBarsAbsMaxMin(printBarsAbsMaxMin);
            IsPrintBarsAbsMaxMinSaveSettingsIconVisible = false;
        }

        #endregion
    }
}
