/*
 * Backs the export page, which writes either a StruXML file or an Excel workbook from the current
 * project. The constructor builds the load-combination list. It shows the StruXML export only when
 * the project information repository reports a plastic-optimized model. Each export command
 * follows the same path: it passes CanPrint, asks for a target path through a save dialog titled
 * with the selected option's display name, and then dispatches on the selected enum to the StruXML
 * converter or the Excel builder. A failed check or an unusable path ends the export without
 * writing anything.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Common.Enum;
using Common.ExtensionMethods;
using Common.FileManagement.SupportedFile;
using Common.Interfaces.Document;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Common.ViewModels.Base;
using Common.ViewModels.ComboBox;
using Common.ViewModels.Dialogs.Save;
using Domain.DataTransferObject.Enums;
using Domain.File.IO;
using Domain.Language.ExportPage;
using Domain.License;
using Domain.Services.Excel;
using Domain.Services.LoadCombinations;
using Domain.Services.StruXML;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using PrefabPrint.ViewModels.Builders.LoadCombination;
using PrefabPrint.ViewModels.LoadCombination;

namespace PrefabPrint.ViewModels.Pages;

public class ExportViewModel : BaseViewModel
{
    private readonly IUnitOfWork unitOfWork;
    private readonly ILoadCombinationService loadCombinationService;
    private readonly IFileLocations fileLocations;
    private readonly IStruXMLConverter struXMLConverter;
    private readonly IExcelBuilder excelBuilder;
    private readonly ILicenseHandlerFlex licenseHandlerFlex;
    private LoadCombinationViewModels               loadCombinationViewModels;
    private bool                                    isStruXMLExportVisible;

    private readonly MechanicsLanguage             mechanicsLanguage = new();
    private readonly ExportPageLanguage            exportPageLanguage = new();
    private readonly GeometryLanguage              geometryLanguage = new();
    private readonly DefaultLanguage               defaultLanguage = new();
    /// <summary>
    /// Default selections. Each value must appear in its matching options list, because the export
    /// methods look up the dialog title there with First, which throws when no entry matches.
    /// </summary>
    private          ExportStruXMLEnum             selectedExportStruXML = ExportStruXMLEnum.Reactions;
    private          ExportExcelEnum               selectedExportExcel = ExportExcelEnum.ShellsEdgeConnectionsResult;

    public ExportViewModel(LoadCombinationViewModelBuilder loadCombinationViewModelBuilder, IUnitOfWork unitOfWork,
        ILoadCombinationService loadCombinationService, IFileLocations fileLocations, IStruXMLConverter struXMLConverter,
        IExcelBuilder excelBuilder, ILicenseHandlerFlex licenseHandlerFlex)
    {
        this.unitOfWork = unitOfWork;
        this.loadCombinationService = loadCombinationService;
        this.fileLocations = fileLocations;
        this.struXMLConverter = struXMLConverter;
        this.excelBuilder = excelBuilder;
        this.licenseHandlerFlex = licenseHandlerFlex;
        // Assigned through the property rather than the field, so PropertyChanged is raised for
        // the bound view.
        LoadCombinationViewModels = loadCombinationViewModelBuilder.Build();
        // Read once here; nothing in this class refreshes it afterwards, so later changes to the
        // project only show on a new instance.
        IsStruXMLExportVisible = unitOfWork.OtherProjectInformationRepository.IsPlasticOptimized();
    }

    /// <summary>
    /// Each read creates a new RelayCommand. The selection setters raise PropertyChanged for these
    /// names, so bound controls fetch a fresh command after a selection changes.
    /// </summary>
    public ICommand ExportStruXMLCommand => new RelayCommand(ExportStruXML);
    public ICommand ExportExcelCommand => new RelayCommand(ExportExcel);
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

    public bool IsStruXMLExportVisible
    {
        get => isStruXMLExportVisible;
        set
        {
            if (isStruXMLExportVisible == value)
            {
                return;
            }

            isStruXMLExportVisible = value;
            OnPropertyChanged(nameof(IsStruXMLExportVisible));
        }
    }

    public ExportStruXMLEnum SelectedExportStruXML
    {
        get => selectedExportStruXML;
        set
        {
            if (selectedExportStruXML == value)
            {
                return;
            }

            selectedExportStruXML = value;
            OnPropertyChanged(nameof(ExportStruXMLCommand));
            OnPropertyChanged(nameof(SelectedExportStruXML));
        }
    }

    public ExportExcelEnum SelectedExportExcel
    {
        get => selectedExportExcel;
        set
        {
            if (selectedExportExcel == value)
            {
                return;
            }

            selectedExportExcel = value;
            OnPropertyChanged(nameof(ExportExcelCommand));
            OnPropertyChanged(nameof(SelectedExportExcel));
        }
    }

    /// <summary>
    /// Rebuilt on every read. The display names here also title the save dialog in ExportStruXML,
    /// so every ExportStruXMLEnum value that can be selected needs an entry.
    /// </summary>
    public IEnumerable<ComboBoxEnumViewModel> ExportStruXMLOptions =>
        new List<ComboBoxEnumViewModel>
        {
            new()
            {
                Name = mechanicsLanguage.Reactions.UppercaseFirst(), Enum = ExportStruXMLEnum.Reactions
            },
            new()
            {
                Name = exportPageLanguage.ShellsEdgeConnectionsResult, Enum = ExportStruXMLEnum.ShellsEdgeConnectionsResult
            }
        };

    /// <summary>
    /// The first entry pairs the results label with ShellsEdgeConnectionsResult. The Excel title
    /// lookup matches by integer value rather than position, so the order here only affects the
    /// combo box.
    /// </summary>
    public IEnumerable<ComboBoxEnumViewModel> ExportExcelOptions =>
        new List<ComboBoxEnumViewModel>
        {
            new()
            {
                Name = defaultLanguage.Results.UppercaseFirst(), Enum = ExportExcelEnum.ShellsEdgeConnectionsResult
            },
            new()
            {
                Name = geometryLanguage.Geometry.UppercaseFirst(), Enum = ExportExcelEnum.ShellGeometry
            }
        };

    /// <summary>
    /// Returns silently when CanPrint fails or the dialog yields no path. The title entry is
    /// matched with object Equals, so both the enum type and the value must agree with
    /// SelectedExportStruXML.
    /// </summary>
    private void ExportStruXML()
    {
        if (!CanPrint())
        {
            return;
        }

        string filePath = IoC.UI.SaveFileDialog(new SaveFileDialogViewModel
        {
            Title = ExportStruXMLOptions.First(x => Equals(x.Enum, SelectedExportStruXML)).Name,
            InitialDirectory = Path.GetDirectoryName(fileLocations.LastFilePath),
            Filters = new List<SupportedFile>
            {
                new()
                {
                    Name = "StruXML", Extensions = new List<string>
                    {
                        "struxml"
                    }
                }
            }
        });

        // Null, empty or whitespace paths end the export before the converter is touched.
        if (string.IsNullOrWhiteSpace(filePath))
        {
            return;
        }

        // Each case starts its chain with SetPath on the same converter, so the chosen path is
        // handed over before the export call runs.
        switch (SelectedExportStruXML)
        {
            case ExportStruXMLEnum.Reactions:
                struXMLConverter.SetPath(filePath).Reactions().AllReactions();
                break;

            case ExportStruXMLEnum.ShellsEdgeConnectionsResult:
                struXMLConverter.SetPath(filePath).ShellsEdgeConnectionsResult().All();
                break;

            default:
                // An unhandled value throws only after the user has already picked a path in the
                // dialog.
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Uses the same guard, dialog and dispatch as ExportStruXML. The title lookup instead converts
    /// each option's Enum to an int and compares it with the selection cast to int. For example,
    /// selecting ShellGeometry matches the second entry, so the dialog is titled with the geometry
    /// label.
    /// </summary>
    private void ExportExcel()
    {
        if (!CanPrint())
        {
            return;
        }

        string filePath = IoC.UI.SaveFileDialog(new SaveFileDialogViewModel
        {
            Title = ExportExcelOptions.First(x => Convert.ToInt32(x.Enum) == (int)SelectedExportExcel).Name,
            InitialDirectory = Path.GetDirectoryName(fileLocations.LastFilePath),
            Filters = new List<SupportedFile>
            {
                new()
                {
                    Name = "Excel", Extensions = new List<string>
                    {
                        "xlsx"
                    }
                }
            }
        });

        if (string.IsNullOrWhiteSpace(filePath))
        {
            return;
        }

        switch (SelectedExportExcel)
        {
            case ExportExcelEnum.ShellGeometry:
                // Both cases pass every element GUID from the element repository; the selection
                // only decides whether geometry or results are built.
                excelBuilder.SetFilePath(filePath).BuildExcelGeometry(unitOfWork.ElementRepository.GetAllGuids());
                break;

            case ExportExcelEnum.ShellsEdgeConnectionsResult:
                excelBuilder.SetFilePath(filePath).BuildExcelResults(unitOfWork.ElementRepository.GetAllGuids());
                break;

            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// The license is checked only after at least one calculated load combination exists to print.
    /// If either check fails, the method returns false and the calling export exits without any
    /// message from this class.
    /// </summary>
    private bool CanPrint()
    {
        if (!loadCombinationService.AnyCalculatedToPrint())
        {
            return false;
        }

        return licenseHandlerFlex.CheckLicense();
    }
}
