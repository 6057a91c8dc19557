/*
 * Offers three choices for printing: the report format, the drawings' paper orientation and their
 * paper size. None of them has a backing field; each getter reads the project's print settings,
 * and each setter writes there and then shows a save icon while the project value differs from the
 * default print settings. A save command reads the current project value through the getter,
 * copies it into the defaults and hides its icon. The combo box lists are rebuilt on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Common.ViewModels.Base;
using Common.ViewModels.ComboBox;
using Domain.DataTransferObject.Enums;
using Domain.Language.Printing;
using Domain.UnitOfWork;

namespace PrefabPrint.ViewModels.Pages.Print
{
    /// <summary>
    /// View model for the print page's format choices: the report's format, and the orientation
    /// and paper size of its drawings. Each choice writes straight to the project's print
    /// settings, and a matching command copies the current value into the default settings.
    /// </summary>
    public class PrintFormatViewModel : BaseViewModel
    {
        #region Fields

        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Gives the display text for the format and orientation entries in the combo boxes.
        /// </summary>
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

        #endregion

        public PrintFormatViewModel(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        #region Commands

        public ICommand SaveSelectedPrintFormatSettingAsDefaultCommand => new RelayCommand(SaveSelectedPrintFormatAsDefaultSetting);

        public ICommand SaveSelectedPaperOrientationSettingAsDefaultCommand => new RelayCommand(SaveSelectedPaperOrientationAsDefaultSetting);

        public ICommand SaveSelectedDrawingPaperSizeSettingAsDefaultCommand => new RelayCommand(SaveSelectedDrawingPaperSizeAsDefaultSetting);

        #endregion

        #region isVisibleIcon

        private bool isPrintFormatSaveSettingsIconVisible;
        public bool IsPrintFormatSaveSettingsIconVisible
        {
            get => isPrintFormatSaveSettingsIconVisible;
            set
            {
                if (isPrintFormatSaveSettingsIconVisible == value)
                    return;
                isPrintFormatSaveSettingsIconVisible = value;
                OnPropertyChanged();
            }
        }

        private bool isPaperOrientationSaveSettingsIconVisible;
        public bool IsPaperOrientationSaveSettingsIconVisible
        {
            get => isPaperOrientationSaveSettingsIconVisible;
            set
            {
                if (isPaperOrientationSaveSettingsIconVisible == value)
                    return;
                isPaperOrientationSaveSettingsIconVisible = value;
                OnPropertyChanged();
            }
        }

        private bool isDrawingPaperSizeSaveSettingsIconVisible;
        public bool IsDrawingPaperSizeSaveSettingsIconVisible
        {
            get => isDrawingPaperSizeSaveSettingsIconVisible;
            set
            {
                if (isDrawingPaperSizeSaveSettingsIconVisible == value)
                    return;
                isDrawingPaperSizeSaveSettingsIconVisible = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Combobox

        /// <summary>
        /// The print-friendly label maps to PrintFormat.A4Format, so choosing it stores the A4
        /// value.
        /// </summary>
        public IEnumerable<ComboBoxEnumViewModel> PrintFormatSetting => new List<ComboBoxEnumViewModel>()
        {
            new ComboBoxEnumViewModel()
            {
                Name = printingLanguage.FullSizeFormat,
                Enum = PrintFormat.FullSizeFormat
            },
            new ComboBoxEnumViewModel()
            {
                Name = printingLanguage.PrintFriendlyFormat,
                Enum = PrintFormat.A4Format
            }
        };

        /// <summary>
        /// With no backing field, the combo box always shows what the project settings hold and the
        /// constructor has nothing to load.
        /// </summary>
        public PrintFormat SelectedPrintFormatSetting
        {
            get => unitOfWork.PrintSettingsRepository.GetPrintFormat();
            set
            {
                // Compares with the stored value through the getter; an equal value leaves the
                // settings, the icon and the notifications alone.
                if (SelectedPrintFormatSetting == value)
                {
                    return;
                }

                // Written first, because the next line reads the project value back from the
                // repository to compare it with the default.
                unitOfWork.PrintSettingsRepository.SetPrintFormat(value);
                // Example: default FullSizeFormat, the user picks A4Format; the two differ, so the
                // icon shows. Picking FullSizeFormat again makes them equal and hides it.
                IsPrintFormatSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintFormat() != unitOfWork.PrintSettingsRepository.GetPrintFormat();
                // Raises a change on the command property so the button re-reads it and gets a new
                // RelayCommand.
                OnPropertyChanged(nameof(SaveSelectedPrintFormatSettingAsDefaultCommand));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Reads the value back from the project settings through the getter; the defaults then
        /// match it, so the icon is hidden without comparing.
        /// </summary>
        private void SaveSelectedPrintFormatAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintFormat(SelectedPrintFormatSetting);
            IsPrintFormatSaveSettingsIconVisible = false;
        }

        /// <summary>
        /// Four entries: two kinds of best fit, then a fixed landscape or portrait.
        /// </summary>
        public IEnumerable<ComboBoxEnumViewModel> PaperOrientationSetting => new List<ComboBoxEnumViewModel>()
        {
            new ComboBoxEnumViewModel()
            {
                Name = printingLanguage.BestFittedSmallestPaperSize,
                Enum = PaperOrientation.BestFittedSmallestPaperSize
            },
            new ComboBoxEnumViewModel()
            {
                Name = printingLanguage.PaperOrientationBestFitted,
                Enum = PaperOrientation.PaperOrientationBestFitted
            },
            new ComboBoxEnumViewModel()
            {
                Name = printingLanguage.PaperOrientationLandscape,
                Enum = PaperOrientation.Landscape
            },
            new ComboBoxEnumViewModel()
            {
                Name = printingLanguage.PaperOrientationPortrait,
                Enum = PaperOrientation.Portrait
            }
        };

        /// <summary>
        /// Stored in the project settings under PaperOrientationOptimization; the getter reads it
        /// each time, like the format.
        /// </summary>
        public PaperOrientation SelectedPaperOrientationSetting
        {
            get => unitOfWork.PrintSettingsRepository.GetPaperOrientationOptimization();
            set
            {
                if (SelectedPaperOrientationSetting == value)
                {
                    return;
                }

                // Written before the comparison, which reads the project value back from the
                // repository.
                unitOfWork.PrintSettingsRepository.SetPaperOrientationOptimization(value);
                // Example: default Portrait, the user picks Landscape; they differ, so the icon
                // shows.
                IsPaperOrientationSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPaperOrientationOptimization() != unitOfWork.PrintSettingsRepository.GetPaperOrientationOptimization();
                OnPropertyChanged(nameof(SaveSelectedPaperOrientationSettingAsDefaultCommand));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Copies the current project orientation into the defaults, after which both agree and the
        /// icon is hidden.
        /// </summary>
        private void SaveSelectedPaperOrientationAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPaperOrientationOptimization(SelectedPaperOrientationSetting);
            IsPaperOrientationSaveSettingsIconVisible = false;
        }

        /// <summary>
        /// The paper sizes are named as the enum names them (A5 to A0).
        /// </summary>
        public IEnumerable<ComboBoxEnumViewModel> DrawingPaperSizeSetting => Enum.GetValues(typeof(PaperSize)).Cast<PaperSize>()
            .Select(x => new ComboBoxEnumViewModel() { Name = x.ToString(), Enum = x }).ToList();

        /// <summary>
        /// Read from the project settings on every get; the list above offers every PaperSize
        /// value.
        /// </summary>
        public PaperSize SelectedDrawingPaperSizeSetting
        {
            get => unitOfWork.PrintSettingsRepository.GetDrawingPaperSize();
            set
            {
                if (SelectedDrawingPaperSizeSetting == value)
                {
                    return;
                }

                // Written first, so the comparison below sees the new size in the project
                // settings.
                unitOfWork.PrintSettingsRepository.SetDrawingPaperSize(value);
                // Example: default A4, the user picks A3; they differ, so the icon shows until it
                // is saved or set back to A4.
                IsDrawingPaperSizeSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetDrawingPaperSize() != unitOfWork.PrintSettingsRepository.GetDrawingPaperSize();
                OnPropertyChanged(nameof(SaveSelectedDrawingPaperSizeSettingAsDefaultCommand));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Copies the current project paper size into the defaults and hides the icon, since both
        /// now match.
        /// </summary>
        private void SaveSelectedDrawingPaperSizeAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetDrawingPaperSize(SelectedDrawingPaperSizeSetting);
            IsDrawingPaperSizeSaveSettingsIconVisible = false;
        }

        #endregion
    }
}
