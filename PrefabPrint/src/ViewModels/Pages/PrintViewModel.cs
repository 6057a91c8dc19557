/*
 * Backs the print page. It loads print options from the unit of work, writes the user's toggles
 * back through the repositories as they change, and starts printing on command. The constructor
 * reads the stored logo and user-information flags and offers the logo toggle only when a logo
 * path is configured. It also forces all storeys onto a single page. Load combinations are marked
 * visible when dimension results exist, and the model is marked loaded when the project GUID is
 * set. Print needs a valid license and a calculated load combination before it initializes time
 * estimation and starts the printer.
 */
using System.Linq;
using System.Windows.Input;
using Common.InversionOfControl.Base;
using Common.Services.Settings;
using Common.ViewModels.Base;
using Common.ViewModels.ComboBox;
using Domain.Converter.Results;
using Domain.License;
using Domain.Print;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using PrefabPrint.Print.Dialog;
using PrefabPrint.ViewModels.Builders.LoadCombination;
using PrefabPrint.ViewModels.LoadCombination;

namespace PrefabPrint.ViewModels.Pages;

public class PrintViewModel : BaseViewModel
{
    private readonly IPrinter                   printer;
    private readonly IUnitOfWork                unitOfWork;
    private readonly ILoadCombinationService    loadCombinationService;
    private readonly ILicenseHandlerFlex        licenseHandlerFlex;
    private readonly IPrintTimeEstimation       printTimeEstimation;
    private          bool                       printCompanyLogo;
    private          bool                       printUserInformation;
    private          string                     controlledByUser;
    private          bool                       isModelLoaded;
    private          bool                       isPrinting;
    private          bool                       isFilePrinted;
    private          string                     estimatedTimeToFinish;
    private          int                        percentageCompiled;
    private          string                     whatIsBeingPrintedRightNow;
    private          bool                       showCompanyLogoToggle;
    private          bool                       isLoadCombinationsVisible;
    private          LoadCombinationViewModels  loadCombinationViewModels;

    public PrintViewModel(IPrinter printer, IUnitOfWork unitOfWork, 
        ILoadCombinationService loadCombinationService, LoadCombinationViewModelBuilder loadCombinationViewModelBuilder,
        ILicenseHandlerFlex licenseHandlerFlex, IPrintTimeEstimation printTimeEstimation)
    {
        this.printer = printer;
        this.unitOfWork = unitOfWork;
        this.loadCombinationService = loadCombinationService;
        this.licenseHandlerFlex = licenseHandlerFlex;
        this.printTimeEstimation = printTimeEstimation;
        LoadCombinationViewModels = loadCombinationViewModelBuilder.Build();
        // Assigned to the field, not the property, so loading the stored value neither writes it
        // back to the repository nor raises PropertyChanged.
        printCompanyLogo = unitOfWork.PrintSettingsRepository.GetPrintCompanyLogo();
        // The logo can only be printed when the user's settings name one.
        ShowCompanyLogoToggle = !string.IsNullOrEmpty(IoC.Get<IDataServiceSettings>().GetCompanyLogoFilePath());
        printUserInformation = unitOfWork.PrintSettingsRepository.GetPrintUserInformation();
        // Written on every construction, so opening the page always turns single-page storey
        // printing on in the settings.
        unitOfWork.PrintSettingsRepository.SetIsAllStoreysPrintedInSinglePage(true);
        // Another field assignment that skips the setter, which would otherwise write the value
        // straight back to the repository.
        controlledByUser = unitOfWork.OtherProjectInformationRepository.GetControlledByUser();
        // Load combinations are shown only when at least one dimension result exists; otherwise
        // the flag keeps its default of false.
        if (unitOfWork.DimensionResultRepository.GetAll().Any())
        {
            IsLoadCombinationsVisible = true;
        }

        // An empty project GUID counts as no model loaded, and IsModelLoaded then stays false.
        if(unitOfWork.OtherProjectInformationRepository.GetGuid() != System.Guid.Empty)
        {
            IsModelLoaded = true;
        }
       
        // Runs last, after all settings are loaded, so an ongoing print is reflected when the page
        // is reopened.
        SetupPrintOnOpen();
    }

    public ICommand PrintFileCommand => new RelayCommand(Print);

    public bool IsModelLoaded
    {
        get => isModelLoaded;
        set
        {
            if (isModelLoaded == value)
            {
                return;
            }

            isModelLoaded = value;
            OnPropertyChanged(nameof(IsModelLoaded));
        }
    }

    public bool IsPrinting
    {
        get => isPrinting;
        set
        {
            if (isPrinting == value)
            {
                return;
            }

            isPrinting = value;
            OnPropertyChanged(nameof(IsPrinting));
        }
    }

    public bool IsFilePrinted
    {
        get => isFilePrinted;
        set
        {
            if (isFilePrinted == value)
            {
                return;
            }

            isFilePrinted = value;
            OnPropertyChanged(nameof(IsFilePrinted));
        }
    }

    public string EstimatedTimeToFinish
    {
        get => estimatedTimeToFinish;
        set
        {
            // Ordinal comparison, so any exact character change raises PropertyChanged and an
            // identical string is ignored.
            if (string.Equals(estimatedTimeToFinish, value, System.StringComparison.Ordinal))
            {
                return;
            }

            estimatedTimeToFinish = value;
            OnPropertyChanged(nameof(EstimatedTimeToFinish));
        }
    }

    public int PercentageCompiled
    {
        get => percentageCompiled;
        set
        {
            if (percentageCompiled == value)
            {
                return;
            }

            percentageCompiled = value;
            OnPropertyChanged(nameof(PercentageCompiled));
        }
    }

    public string WhatIsBeingPrintedRightNow
    {
        get => whatIsBeingPrintedRightNow;
        set
        {
            if (string.Equals(whatIsBeingPrintedRightNow, value, System.StringComparison.Ordinal))
            {
                return;
            }

            whatIsBeingPrintedRightNow = value;
            OnPropertyChanged(nameof(WhatIsBeingPrintedRightNow));
        }
    }
    
    public bool PrintCompanyLogo
    {
        get => printCompanyLogo;
        set
        {
            if (printCompanyLogo == value)
            {
                return;
            }

            // The repository is written before the field and the notification.
            // PrintUserInformation and ControlledByUser use the same order, so the stored setting
            // already holds the new value when the view is notified.
            unitOfWork.PrintSettingsRepository.SetPrintCompanyLogo(value);
            printCompanyLogo = value;
            OnPropertyChanged(nameof(PrintCompanyLogo));
        }
    }
    
    public bool ShowCompanyLogoToggle
    {
        get => showCompanyLogoToggle;
        set
        {
            if (showCompanyLogoToggle == value)
            {
                return;
            }

            showCompanyLogoToggle = value;
            OnPropertyChanged(nameof(ShowCompanyLogoToggle));
        }
    }

    public bool PrintUserInformation
    {
        get => printUserInformation;
        set
        {
            if (printUserInformation == value)
            {
                return;
            }

            unitOfWork.PrintSettingsRepository.SetPrintUserInformation(value);
            printUserInformation = value;
            OnPropertyChanged(nameof(PrintUserInformation));
        }
    }

    public string ControlledByUser
    {
        get => controlledByUser;
        set
        {
            if (string.Equals(controlledByUser, value, System.StringComparison.Ordinal))
            {
                return;
            }

            // Each distinct edit goes straight to the project information repository. A null value
            // compares equal only to a null field, so setting null twice writes once.
            unitOfWork.OtherProjectInformationRepository.SetControlledByUser(value);
            controlledByUser = value;
            OnPropertyChanged(nameof(ControlledByUser));
        }
    }

    public bool IsLoadCombinationsVisible
    {
        get => isLoadCombinationsVisible;
        set
        {
            if (isLoadCombinationsVisible == value)
            {
                return;
            }

            isLoadCombinationsVisible = value;
            OnPropertyChanged(nameof(IsLoadCombinationsVisible));
        }
    }

    public LoadCombinationViewModels LoadCombinationViewModels
    {
        get => loadCombinationViewModels;
        set
        {
            if (Equals(loadCombinationViewModels, value))
            {
                return;
            }

            loadCombinationViewModels = value;
            OnPropertyChanged(nameof(LoadCombinationViewModels));
        }
    }

    /// <summary>
    /// Only switches IsPrinting on when the printer reports an active job; this method never sets
    /// it back to false.
    /// </summary>
    private void SetupPrintOnOpen()
    {
        if (!printer.IsPrinting())
        {
            return;
        }
        
        IsPrinting = true;
    }

    /// <summary>
    /// Checks the license before the calculation state, which is the reverse of the order in the
    /// export page's CanPrint. Either failed check returns without feedback from this method. Time
    /// estimation is initialized immediately before the printer is started on the current thread.
    /// </summary>
    private void Print()
    {
        if (!licenseHandlerFlex.CheckLicense())
        {
            return;
        }

        if (!loadCombinationService.AnyCalculatedToPrint())
        {
            return;
        }

        printTimeEstimation.Initialize();
        printer.CurrentThreadPrintFile();
    }
}
