/*
 * Keeps two on/off elevation choices in step with the project's print settings and the default
 * print settings. The constructor loads each choice through its setter, and each setter writes the
 * new value to the project settings and then shows a save icon whenever that value differs from
 * the default. A save command copies the field into the defaults and hides its icon, since both
 * stores then agree.
 */
using System.Windows.Input;
using Common.ViewModels.Base;
using Domain.UnitOfWork;

namespace PrefabPrint.ViewModels.Pages.Print
{
    /// <summary>
    /// View model for the print page's elevation choices. Each switch writes straight to the
    /// project's print settings, and a matching command copies the current value into the default
    /// settings.
    /// </summary>
    public class PrintElevationViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Reaches the project values through PrintSettingsRepository and the defaults through
        /// PrefabSettingsRepository.PrintSettings.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        private bool printElevations;
        private bool printMaximumElevations;

        #endregion

        public PrintElevationViewModel(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;

            // Assigning through the setters: the fields start false, so only a true value passes
            // the equality check, is written back to the project settings and gets its icon worked
            // out.
            PrintElevations = unitOfWork.PrintSettingsRepository.GetPrintElevations();
            PrintMaximumElevations = unitOfWork.PrintSettingsRepository.GetPrintMaximumElevations();
        }

        #region Commands

        public ICommand SavePrintElevationsAsDefaultSettingCommand => new RelayCommand(SavePrintElevationsAsDefaultSetting);

        public ICommand SavePrintMaximumElevationsAsDefaultSettingCommand => new RelayCommand(SavePrintMaximumElevationsAsDefaultSetting);

        #endregion

        #region Properties

        private bool isPrintElevationsSaveSettingsIconVisible;
        public bool IsPrintElevationsSaveSettingsIconVisible
        {
            get => isPrintElevationsSaveSettingsIconVisible;
            set
            {
                if (isPrintElevationsSaveSettingsIconVisible == value)
                    return;
                isPrintElevationsSaveSettingsIconVisible = value;
                OnPropertyChanged();
            }
        }

        private bool isPrintMaximumElevationsSaveSettingsIconVisible;
        public bool IsPrintMaximumElevationsSaveSettingsIconVisible
        {
            get => isPrintMaximumElevationsSaveSettingsIconVisible;
            set
            {
                if (isPrintMaximumElevationsSaveSettingsIconVisible == value)
                    return;
                isPrintMaximumElevationsSaveSettingsIconVisible = value;
                OnPropertyChanged();
            }
        }

        public bool PrintElevations
        {
            get => printElevations;
            set
            {
                if (printElevations == value) return;
                printElevations = value;
                // Raises a change on the command property; each read of it builds a new
                // RelayCommand, so the button is handed a fresh one.
                OnPropertyChanged(nameof(SavePrintElevationsAsDefaultSettingCommand));
                OnPropertyChanged();
                // Written before the comparison below, which reads the project value back from the
                // repository.
                unitOfWork.PrintSettingsRepository.SetPrintElevations(value);
                // Example: default true, the user clears elevations, the project becomes false;
                // false differs from true, so the save icon shows.
                IsPrintElevationsSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintElevations() != unitOfWork.PrintSettingsRepository.GetPrintElevations();
            }
        }

        public bool PrintMaximumElevations
        {
            get => printMaximumElevations;
            set
            {
                if (printMaximumElevations == value) return;
                printMaximumElevations = value;
                OnPropertyChanged(nameof(SavePrintMaximumElevationsAsDefaultSettingCommand));
                OnPropertyChanged();
                unitOfWork.PrintSettingsRepository.SetPrintMaximumElevations(value);
                IsPrintMaximumElevationsSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintMaximumElevations() != unitOfWork.PrintSettingsRepository.GetPrintMaximumElevations();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The field equals the project value here, so after copying it both stores agree and the
        /// icon can be hidden without comparing.
        /// </summary>
        private void SavePrintElevationsAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintElevations(printElevations);
            IsPrintElevationsSaveSettingsIconVisible = false;
        }

        /// <summary>
        /// Same as the elevations save, for the maximum elevations choice.
        /// </summary>
        private void SavePrintMaximumElevationsAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintMaximumElevations(printMaximumElevations);
            IsPrintMaximumElevationsSaveSettingsIconVisible = false;
        }

        #endregion
    }
}
