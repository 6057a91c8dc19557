/*
 * Binds the floor-plan print options: four checkboxes and a line-load style choice. Each value is
 * written to PrintSettingsRepository as soon as it changes. It is then compared with the same
 * setting in PrefabSettingsRepository.PrintSettings, and a save icon shows while the two differ.
 * The save commands copy the current value into PrefabSettingsRepository.PrintSettings and hide
 * the matching icons. OneLoadCombinationPerPage and AllLoadCombinationsInOne exclude each other:
 * turning one on turns the other off, while both may be off.
 */
using Common.ViewModels.Base;
using Domain.UnitOfWork;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Common.ViewModels.ComboBox;
using Domain.DataTransferObject.Enums;
using Domain.Language.Printing;

namespace PrefabPrint.ViewModels.Pages.Print
{
    public class PrintFloorPlanViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Used by every setter and save method; all reads and writes of settings go through this
        /// one unit of work.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        private bool printFloorPlans;
        private bool oneLoadCombinationPerPage;
        private bool allLoadCombinationsInOne;
        private bool maximumLoadCombinationType;
        /// <summary>
        /// Supplies the display names for LineLoadStyleSetting.
        /// </summary>
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        /// <summary>
        /// The icon flags start false and are set here only by the setters and save methods, so an
        /// icon appears only after a value changes through this view model.
        /// </summary>
        private bool isPrintFloorPlansSaveSettingsIconVisible;
        private bool isOneLoadCombinationPerPageSaveSettingsIconVisible;
        private bool isAllLoadCombinationsInOneSaveSettingsIconVisible;
        private bool isMaximumLoadCombinationTypeSaveSettingsIconVisible;
        private bool isLineLoadStyleSaveSettingsIconVisible;
        #endregion

        #region Constructor
        public PrintFloorPlanViewModel(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;

            // Because the fields start false, a stored false hits the setter's early return, while
            // a stored true runs the full setter, writing the value back and computing its icon.
            // Order matters: if both exclusive options are stored true, the
            // AllLoadCombinationsInOne assignment turns OneLoadCombinationPerPage off and writes
            // false for it, so the later one wins.
            PrintFloorPlans = unitOfWork.PrintSettingsRepository.GetPrintFloorPlan();
            OneLoadCombinationPerPage = unitOfWork.PrintSettingsRepository.GetFloorPlanOneLoadCombinationPerPage();
            AllLoadCombinationsInOne = unitOfWork.PrintSettingsRepository.GetFloorPlanAllLoadCombinationsInOne();
            MaximumLoadCombinationType = unitOfWork.PrintSettingsRepository.GetFloorPlanMaximumLoadCombinationType();
        }
        #endregion

        #region Commands
        /// <summary>
        /// Each command property builds a new RelayCommand on every read; the setters raise a
        /// change for it so bindings fetch a fresh one.
        /// </summary>
        public ICommand SavePrintFloorPlansAsDefaultSettingCommand => new RelayCommand(SavePrintFloorPlansAsDefaultSetting);

        public ICommand SaveLoadCombinationAsDefaultSettingCommand => new RelayCommand(SaveLoadCombinationAsDefaultSetting);

        public ICommand SaveMaximumLoadCombinationTypeAsDefaultSettingCommand => new RelayCommand(SaveMaximumLoadCombinationTypeAsDefaultSetting);

        public ICommand SaveSelectedLineLoadStyleSettingAsDefaultCommand => new RelayCommand(SaveSelectedLineLoadStyleAsDefaultSetting);
        #endregion

        #region isVisibleIcon
        public bool IsPrintFloorPlansSaveSettingsIconVisible
        {
            get => isPrintFloorPlansSaveSettingsIconVisible;
            set
            {
                if (isPrintFloorPlansSaveSettingsIconVisible == value)
                    return;
                isPrintFloorPlansSaveSettingsIconVisible = value;
                OnPropertyChanged("IsPrintFloorPlansSaveSettingsIconVisible");
            }
        }

        public bool IsOneLoadCombinationPerPageSaveSettingsIconVisible
        {
            get => isOneLoadCombinationPerPageSaveSettingsIconVisible;
            set
            {
                if (isOneLoadCombinationPerPageSaveSettingsIconVisible == value)
                    return;
                isOneLoadCombinationPerPageSaveSettingsIconVisible = value;
                OnPropertyChanged("IsOneLoadCombinationPerPageSaveSettingsIconVisible");
            }
        }

        public bool IsAllLoadCombinationsInOneSaveSettingsIconVisible
        {
            get => isAllLoadCombinationsInOneSaveSettingsIconVisible;
            set
            {
                if (isAllLoadCombinationsInOneSaveSettingsIconVisible == value)
                    return;
                isAllLoadCombinationsInOneSaveSettingsIconVisible = value;
                OnPropertyChanged("IsAllLoadCombinationsInOneSaveSettingsIconVisible");
            }
        }

        public bool IsMaximumLoadCombinationTypeSaveSettingsIconVisible
        {
            get => isMaximumLoadCombinationTypeSaveSettingsIconVisible;
            set
            {
                if (isMaximumLoadCombinationTypeSaveSettingsIconVisible == value)
                    return;
                isMaximumLoadCombinationTypeSaveSettingsIconVisible = value;
                OnPropertyChanged("IsMaximumLoadCombinationTypeSaveSettingsIconVisible");
            }
        }

        public bool IsLineLoadStyleSaveSettingsIconVisible
        {
            get => isLineLoadStyleSaveSettingsIconVisible;
            set
            {
                if (isLineLoadStyleSaveSettingsIconVisible == value)
                    return;
                isLineLoadStyleSaveSettingsIconVisible = value;
                OnPropertyChanged("IsLineLoadStyleSaveSettingsIconVisible");
            }
        }

        #endregion

        #region CheckBoxes
        public bool PrintFloorPlans
        {
            get => printFloorPlans;
            set
            {
                if (printFloorPlans == value)
                    return;

                printFloorPlans = value;
                OnPropertyChanged("SavePrintFloorPlansAsDefaultSettingCommand");
                OnPropertyChanged("PrintFloorPlans");

                // The value is stored before the comparison below, so the comparison sees the new
                // value.
                unitOfWork.PrintSettingsRepository.SetPrintFloorPlan(value);
                // Visible exactly when the stored value differs from the default. For example,
                // with a default of true, unticking gives false against true and shows the icon;
                // ticking again hides it.
                IsPrintFloorPlansSaveSettingsIconVisible = !(unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintFloorPlan() == unitOfWork.PrintSettingsRepository.GetPrintFloorPlan());
            }
        }

        public bool OneLoadCombinationPerPage
        {
            get => oneLoadCombinationPerPage;
            set
            {
                if (oneLoadCombinationPerPage == value)
                    return;

                oneLoadCombinationPerPage = value;
                OnPropertyChanged("SaveLoadCombinationAsDefaultSettingCommand");
                OnPropertyChanged("OneLoadCombinationPerPage");
                // Setting the other option false runs its setter, which cannot cascade back,
                // because only a true value triggers the exclusion.
                if (oneLoadCombinationPerPage)
                    AllLoadCombinationsInOne = false;

                unitOfWork.PrintSettingsRepository.SetFloorPlanOneLoadCombinationPerPage(value);
                IsOneLoadCombinationPerPageSaveSettingsIconVisible = !(unitOfWork.PrefabSettingsRepository.PrintSettings.GetFloorPlanOneLoadCombinationPerPage() == unitOfWork.PrintSettingsRepository.GetFloorPlanOneLoadCombinationPerPage());
            }
        }

        public bool AllLoadCombinationsInOne
        {
            get => allLoadCombinationsInOne;
            set
            {
                if (allLoadCombinationsInOne == value)
                    return;

                allLoadCombinationsInOne = value;
                OnPropertyChanged("SaveLoadCombinationAsDefaultSettingCommand");
                OnPropertyChanged("AllLoadCombinationsInOne");
                // Mirrors the exclusion in OneLoadCombinationPerPage; the same one-way cascade
                // ends the chain after one step.
                if (allLoadCombinationsInOne)
                    OneLoadCombinationPerPage = false;
                unitOfWork.PrintSettingsRepository.SetFloorPlanAllLoadCombinationsInOne(value);
                IsAllLoadCombinationsInOneSaveSettingsIconVisible = !(unitOfWork.PrefabSettingsRepository.PrintSettings.GetFloorPlanAllLoadCombinationsInOne() == unitOfWork.PrintSettingsRepository.GetFloorPlanAllLoadCombinationsInOne());
            }
        }

        /// <summary>
        /// Independent of the two exclusive options; it is stored and compared on its own.
        /// </summary>
        public bool MaximumLoadCombinationType
        {
            get => maximumLoadCombinationType;
            set
            {
                if (maximumLoadCombinationType == value)
                    return;

                maximumLoadCombinationType = value;
                OnPropertyChanged("SaveMaximumLoadCombinationTypeAsDefaultSettingCommand");
                OnPropertyChanged("MaximumLoadCombinationType");
                unitOfWork.PrintSettingsRepository.SetFloorPlanMaximumLoadCombinationType(value);
                IsMaximumLoadCombinationTypeSaveSettingsIconVisible = !(unitOfWork.PrefabSettingsRepository.PrintSettings.GetFloorPlanMaximumLoadCombinationType() == unitOfWork.PrintSettingsRepository.GetFloorPlanMaximumLoadCombinationType());
            }
        }

        /// <summary>
        /// Saves the field, which holds the same value the setter last wrote to
        /// PrintSettingsRepository.
        /// </summary>
        private void SavePrintFloorPlansAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintFloorPlan(printFloorPlans);
            IsPrintFloorPlansSaveSettingsIconVisible = false;
        }

        /// <summary>
        /// The two exclusive options are saved together, and both icons are hidden even if only one
        /// of them differed.
        /// </summary>
        private void SaveLoadCombinationAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetFloorPlanAllLoadCombinationsInOne(allLoadCombinationsInOne);
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetFloorPlanOneLoadCombinationPerPage(oneLoadCombinationPerPage);
            IsAllLoadCombinationsInOneSaveSettingsIconVisible = false;
            IsOneLoadCombinationPerPageSaveSettingsIconVisible = false;
        }

        private void SaveMaximumLoadCombinationTypeAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetFloorPlanMaximumLoadCombinationType(maximumLoadCombinationType);
            IsMaximumLoadCombinationTypeSaveSettingsIconVisible = false;
        }
        #endregion

        #region Combobox
        /// <summary>
        /// A new list is built on each read, with two entries, Intensity and Graph, named through
        /// PrintingLanguage.
        /// </summary>
        public IEnumerable<ComboBoxEnumViewModel> LineLoadStyleSetting => new List<ComboBoxEnumViewModel>()
        {
            new ComboBoxEnumViewModel()
            {
                Name = printingLanguage.LineLoadIntensitySetting,
                Enum = FloorPlanLineLoadStyle.Intensity
            },
            new ComboBoxEnumViewModel()
            {
                Name = printingLanguage.LineLoadGraphSetting,
                Enum = FloorPlanLineLoadStyle.Graph
            }
        };

        /// <summary>
        /// Has no backing field: the getter reads PrintSettingsRepository each time. Its icon is
        /// not computed at construction, so it stays hidden until the style is changed here.
        /// </summary>
        public FloorPlanLineLoadStyle SelectedLineLoadStyleSetting
        {
            get => unitOfWork.PrintSettingsRepository.GetFloorPlanLineLoadStyle();
            set
            {
                // Compares against the repository's current value, so an unchanged selection
                // writes nothing and raises no notifications.
                if (SelectedLineLoadStyleSetting == value)
                {
                    return;
                }

                unitOfWork.PrintSettingsRepository.SetFloorPlanLineLoadStyle(value);
                // The icon is computed before the notifications are raised, from the value just
                // written.
                IsLineLoadStyleSaveSettingsIconVisible = !(unitOfWork.PrefabSettingsRepository.PrintSettings.GetFloorPlanLineLoadStyle() == unitOfWork.PrintSettingsRepository.GetFloorPlanLineLoadStyle());
                OnPropertyChanged("SaveSelectedLineLoadStyleSettingAsDefaultCommand");
                OnPropertyChanged("SelectedLineLoadStyleSetting");
            }
        }

        /// <summary>
        /// Copies the current style into the default settings, then calls Save on
        /// PrefabSettingsRepository and hides the icon.
        /// </summary>
        private void SaveSelectedLineLoadStyleAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetFloorPlanLineLoadStyle(SelectedLineLoadStyleSetting);
            unitOfWork.PrefabSettingsRepository.Save();
            IsLineLoadStyleSaveSettingsIconVisible = false;
        }
        #endregion
    }
}
