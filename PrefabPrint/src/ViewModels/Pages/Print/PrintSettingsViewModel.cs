/*
 * Backs a print settings page with four on/off options: tooltips tip, calculation checks, table of
 * contents and equilibrium check. Each option is loaded from the project's PrintSettingsRepository
 * when the view model is built, and every change is written straight back to it. After each
 * change, the project value is compared with the stored default in
 * PrefabSettingsRepository.PrintSettings, and a per-option flag shows a save icon while the two
 * differ. Each save command copies the current value into the defaults and hides that icon.
 */
using System.Windows.Input;
using Common.ViewModels.Base;
using Domain.DataTransferObject.Enums;
using Domain.UnitOfWork;

namespace PrefabPrint.ViewModels.Pages.Print
{
    public class PrintSettingsViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Gives access to both the project print settings and the stored defaults that the save
        /// icons compare against.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        private bool printToolTipsTip;
        private bool printCalculationChecks;
        private bool printTableOfContents;
        private bool printEquilibriumCheck;

        #endregion


        public PrintSettingsViewModel(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;

            // The equilibrium option is shown only when redistribution is not FEMDesign and the
            // compression zone is PlasticityClass. For example, a FEMDesign project hides it
            // whatever the compression zone is.
            IsPrintEquilibriumCheckVisible = unitOfWork.OtherProjectInformationRepository.GetRedistributionType() != RedistributionTypeEnum.FEMDesign && unitOfWork.OtherProjectInformationRepository.GetCompressionZoneEnum() == CompressionZoneEnum.PlasticityClass;

            // This must run before the values are read below, so a hidden equilibrium option is
            // always loaded as false rather than as a stale stored true.
            if (!IsPrintEquilibriumCheckVisible)
            {
                unitOfWork.PrintSettingsRepository.SetPrintEquilibriumCheck(false);
            }

            // Assigning through the properties runs their setters, which write each loaded value
            // back and compute its save icon flag. The setter's equality guard skips all of this
            // when the loaded value is false, because false is the field's initial value.
            PrintToolTipsTip = unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip();
            PrintCalculationChecks = unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks();
            PrintTableOfContents = unitOfWork.PrintSettingsRepository.GetPrintTableOfContents();
            PrintEquilibriumCheck = unitOfWork.PrintSettingsRepository.GetPrintEquilibriumCheck();
        }

        #region Commands

        /// <summary>
        /// The getter builds a new RelayCommand on every read. The property setters raise change
        /// notifications for these command names, which makes bindings read them again.
        /// </summary>
        public ICommand SavePrintToolTipsTipAsDefaultSettingCommand => new RelayCommand(SavePrintToolTipsTipAsDefaultSetting);

        public ICommand SavePrintCalculationChecksAsDefaultSettingCommand => new RelayCommand(SavePrintCalculationChecksAsDefaultSetting);

        public ICommand SavePrintTableOfContentsAsDefaultSettingCommand => new RelayCommand(SavePrintTableOfContentsAsDefaultSetting);

        public ICommand SavePrintEquilibriumCheckAsDefaultSettingCommand => new RelayCommand(SavePrintEquilibriumCheckAsDefaultSetting);

        #endregion

        #region Properties

        /// <summary>
        /// Set only in the constructor, from the project's redistribution and compression zone
        /// settings.
        /// </summary>
        private bool isPrintEquilibriumCheckVisible;
        public bool IsPrintEquilibriumCheckVisible
        {
            get => isPrintEquilibriumCheckVisible;
            set
            {
                if (isPrintEquilibriumCheckVisible == value)
                    return;
                isPrintEquilibriumCheckVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each save icon flag is true while the project value differs from the stored default. The
        /// matching property setter sets it, and the matching save method clears it.
        /// </summary>
        private bool isPrintToolTipsTipSaveSettingsIconVisible;
        public bool IsPrintToolTipsTipSaveSettingsIconVisible
        {
            get => isPrintToolTipsTipSaveSettingsIconVisible;
            set
            {
                if (isPrintToolTipsTipSaveSettingsIconVisible == value)
                    return;
                isPrintToolTipsTipSaveSettingsIconVisible = value;
                OnPropertyChanged();
            }
        }

        private bool isPrintCalculationChecksSaveSettingsIconVisible;
        public bool IsPrintCalculationChecksSaveSettingsIconVisible
        {
            get => isPrintCalculationChecksSaveSettingsIconVisible;
            set
            {
                if (isPrintCalculationChecksSaveSettingsIconVisible == value)
                    return;
                isPrintCalculationChecksSaveSettingsIconVisible = value;
                OnPropertyChanged();
            }
        }

        private bool isPrintTableOfContentsSaveSettingsIconVisible;
        public bool IsPrintTableOfContentsSaveSettingsIconVisible
        {
            get => isPrintTableOfContentsSaveSettingsIconVisible;
            set
            {
                if (isPrintTableOfContentsSaveSettingsIconVisible == value)
                    return;
                isPrintTableOfContentsSaveSettingsIconVisible = value;
                OnPropertyChanged();
            }
        }

        private bool isPrintEquilibriumCheckSaveSettingsIconVisible;
        public bool IsPrintEquilibriumCheckSaveSettingsIconVisible
        {
            get => isPrintEquilibriumCheckSaveSettingsIconVisible;
            set
            {
                if (isPrintEquilibriumCheckSaveSettingsIconVisible == value)
                    return;
                isPrintEquilibriumCheckSaveSettingsIconVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The order in this setter matters: the field is updated and notified first, then the
        /// value is persisted, then the icon flag is recomputed from the repository value that was
        /// just written. For example, if the default is true and the user unchecks the box, the
        /// project becomes false and the icon appears; checking the box again makes the values
        /// match and hides the icon.
        /// </summary>
        public bool PrintToolTipsTip
        {
            get => printToolTipsTip;
            set
            {
                if (printToolTipsTip == value) return;
                printToolTipsTip = value;
                OnPropertyChanged(nameof(SavePrintToolTipsTipAsDefaultSettingCommand));
                OnPropertyChanged();
                unitOfWork.PrintSettingsRepository.SetPrintToolTipsTip(value);
                IsPrintToolTipsTipSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintToolTipsTip() != unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip();
            }
        }

        /// <summary>
        /// Follows the same persist-then-compare order as PrintToolTipsTip, using the calculation
        /// checks values.
        /// </summary>
        public bool PrintCalculationChecks
        {
            get => printCalculationChecks;
            set
            {
                if (printCalculationChecks == value) return;
                printCalculationChecks = value;
                OnPropertyChanged(nameof(SavePrintCalculationChecksAsDefaultSettingCommand));
                OnPropertyChanged();
                unitOfWork.PrintSettingsRepository.SetPrintCalculationChecks(value);
                IsPrintCalculationChecksSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintCalculationChecks() != unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks();
            }
        }

        /// <summary>
        /// Follows the same persist-then-compare order as PrintToolTipsTip, using the table of
        /// contents values.
        /// </summary>
        public bool PrintTableOfContents
        {
            get => printTableOfContents;
            set
            {
                if (printTableOfContents == value) return;
                printTableOfContents = value;
                OnPropertyChanged(nameof(SavePrintTableOfContentsAsDefaultSettingCommand));
                OnPropertyChanged();
                unitOfWork.PrintSettingsRepository.SetPrintTableOfContents(value);
                IsPrintTableOfContentsSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintTableOfContents() != unitOfWork.PrintSettingsRepository.GetPrintTableOfContents();
            }
        }

        /// <summary>
        /// Follows the same pattern, but when the option is hidden the constructor has already
        /// stored false, so this starts as false.
        /// </summary>
        public bool PrintEquilibriumCheck
        {
            get => printEquilibriumCheck;
            set
            {
                if (printEquilibriumCheck == value) return;
                printEquilibriumCheck = value;
                OnPropertyChanged(nameof(SavePrintEquilibriumCheckAsDefaultSettingCommand));
                OnPropertyChanged();
                unitOfWork.PrintSettingsRepository.SetPrintEquilibriumCheck(value);
                IsPrintEquilibriumCheckSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintEquilibriumCheck() != unitOfWork.PrintSettingsRepository.GetPrintEquilibriumCheck();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Saves the backing field, which the setter keeps equal to the project value. The project
        /// value and the default then match, so the icon is hidden without comparing them again.
        /// </summary>
        private void SavePrintToolTipsTipAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintToolTipsTip(printToolTipsTip);
            IsPrintToolTipsTipSaveSettingsIconVisible = false;
        }

        private void SavePrintCalculationChecksAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintCalculationChecks(printCalculationChecks);
            IsPrintCalculationChecksSaveSettingsIconVisible = false;
        }

        private void SavePrintTableOfContentsAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintTableOfContents(printTableOfContents);
            IsPrintTableOfContentsSaveSettingsIconVisible = false;
        }

        /// <summary>
        /// Saves the current equilibrium value as the default even when the option is hidden, in
        /// which case the value is false.
        /// </summary>
        private void SavePrintEquilibriumCheckAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintEquilibriumCheck(printEquilibriumCheck);
            IsPrintEquilibriumCheckSaveSettingsIconVisible = false;
        }

        #endregion
    }
}
