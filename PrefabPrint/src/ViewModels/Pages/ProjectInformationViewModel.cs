/*
 * Backs the project information page, where the compression zone, the plastic optimization type
 * and the national annex are chosen. These three selections are not cached: each getter reads the
 * project information repository and each setter writes to it. Each setter then compares the
 * project value with the stored default in the prefab settings repository and shows a save icon
 * when they differ. The save commands copy the project value into the prefab settings, save them
 * and hide the icon. IsPlasticOptimizationTypeVisible decides whether the optimization choice is
 * offered, and it resets the project to FEMDesign when the choice is not offered.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Common.Enum;
using Common.ExtensionMethods;
using Common.Implementations;
using Common.InversionOfControl.Base;
using Common.Language.Mechanics;
using Common.ViewModels.Base;
using Common.ViewModels.ComboBox;
using Domain.Converter.Results;
using Domain.DataStructures;
using Domain.DataTransferObject.Enums;
using Domain.Language.ProjectInformationPage;
using Domain.Services.Element;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;

namespace PrefabPrint.ViewModels.Pages;

public class ProjectInformationViewModel : BaseViewModel
{
    private readonly IUnitOfWork                unitOfWork;
    private readonly IElementService            elementService;
    private bool                                isCompressionZoneSaveSettingsIconVisible;
    private bool                                isNationalAnnexSaveSettingsIconVisible;
    private bool                                isPlasticOptimizationSaveSettingsIconVisible;
    private bool                                isPlasticOptimizationVisible;

    private readonly MechanicsLanguage                      mechanicsLanguage = new();
    private readonly ProjectInformationPageLanguage         projectInformationPageLanguage = new();
    
    public ProjectInformationViewModel(IUnitOfWork unitOfWork, IElementService elementService)
    {
        this.unitOfWork = unitOfWork;
        this.elementService = elementService;
        // Runs during construction. It can reset the project's redistribution type to FEMDesign as
        // a side effect.
        IsPlasticOptimizationVisible = IsPlasticOptimizationTypeVisible();
        // Built once from the national annex at construction. The list is get-only and is not
        // rebuilt when SelectedNationalAnnex changes.
        NationalAnnexes = new NationalAnnexEurocode(unitOfWork.OtherProjectInformationRepository.GetNationalAnnex()).GetAllNationalAxes();
    }

    public ICommand SaveSelectedCompressionZoneAsDefaultCommand => new RelayCommand(SaveCompressionZoneAsDefaultSetting);
    public ICommand SaveSelectedNationalAnnexAsDefaultCommand => new RelayCommand(SaveNationalAnnexAsDefaultSetting);
    public ICommand SaveSelectedPlasticOptimizationTypeAsDefaultCommand => new RelayCommand(SaveSelectedPlasticOptimizationTypeAsDefaultSetting);

    public bool IsCompressionZoneSaveSettingsIconVisible
    {
        get => isCompressionZoneSaveSettingsIconVisible;
        set
        {
            if (isCompressionZoneSaveSettingsIconVisible == value)
            {
                return;
            }

            isCompressionZoneSaveSettingsIconVisible = value;
            OnPropertyChanged(nameof(IsCompressionZoneSaveSettingsIconVisible));
        }
    }

    public bool IsNationalAnnexSaveSettingsIconVisible
    {
        get => isNationalAnnexSaveSettingsIconVisible;
        set
        {
            if (isNationalAnnexSaveSettingsIconVisible == value)
            {
                return;
            }

            isNationalAnnexSaveSettingsIconVisible = value;
            OnPropertyChanged(nameof(IsNationalAnnexSaveSettingsIconVisible));
        }
    }
    public bool IsPlasticOptimizationSaveSettingsIconVisible
    {
        get => isPlasticOptimizationSaveSettingsIconVisible;
        set
        {
            if (isPlasticOptimizationSaveSettingsIconVisible == value)
            {
                return;
            }

            isPlasticOptimizationSaveSettingsIconVisible = value;
            OnPropertyChanged(nameof(IsPlasticOptimizationSaveSettingsIconVisible));
        }
    }

    public bool IsPlasticOptimizationVisible
    {
        get => isPlasticOptimizationVisible;
        set
        {
            if (isPlasticOptimizationVisible == value)
            {
                return;
            }

            isPlasticOptimizationVisible = value;
            OnPropertyChanged(nameof(IsPlasticOptimizationVisible));
        }
    }

    /// <summary>
    /// The getter reads the repository on each call, so the guard compares against the stored
    /// project value, not a cached field.
    /// </summary>
    public CompressionZoneEnum SelectedCompressionZone
    {
        get => unitOfWork.OtherProjectInformationRepository.GetCompressionZoneEnum();
        set
        {
            if (SelectedCompressionZone == value)
            {
                return;
            }

            unitOfWork.OtherProjectInformationRepository.SetCompressionZone(value);
            // The save icon is shown whenever the project value now differs from the stored
            // default.
            IsCompressionZoneSaveSettingsIconVisible = !(unitOfWork.PrefabSettingsRepository.GetCompressionZone() == unitOfWork.OtherProjectInformationRepository.GetCompressionZoneEnum());
            // Must run after SetCompressionZone, because the visibility check reads the new zone;
            // if the check returns false, it also resets the type to FEMDesign.
            IsPlasticOptimizationVisible = IsPlasticOptimizationTypeVisible();
            // For a plastic zone on an eligible model, the project takes the stored default type.
            // The assignment goes through the SelectedPlasticOptimizationType setter, whose guard
            // returns early when the repository returns the value just set, so that setter's own
            // recalculation and icon update are skipped. Otherwise equilibrium-check printing is
            // switched off.
            if (SelectedCompressionZone == CompressionZoneEnum.PlasticityClass && IsPlasticOptimizationTypeVisible())
            {
                unitOfWork.OtherProjectInformationRepository.SetRedistributionType(unitOfWork.PrefabSettingsRepository.GetRedistributionType());
                SelectedPlasticOptimizationType = unitOfWork.OtherProjectInformationRepository.GetRedistributionType();
            }
            else
            {
                unitOfWork.PrintSettingsRepository.SetPrintEquilibriumCheck(false);
            }
            // Recalculates on every compression zone change before the notifications go out. The
            // view then re-reads SelectedPlasticOptimizationType, which may have been reset to
            // FEMDesign above.
            Recalculate();
            OnPropertyChanged(nameof(SelectedPlasticOptimizationType));
            OnPropertyChanged(nameof(SaveSelectedCompressionZoneAsDefaultCommand));
            OnPropertyChanged(nameof(SelectedCompressionZone));
        }
    }

    public RedistributionTypeEnum SelectedPlasticOptimizationType
    {
        get => unitOfWork.OtherProjectInformationRepository.GetRedistributionType();
        set
        {
            if (SelectedPlasticOptimizationType == value)
            {
                return;
            }

            unitOfWork.OtherProjectInformationRepository.SetRedistributionType(value);
            IsPlasticOptimizationSaveSettingsIconVisible = !(unitOfWork.PrefabSettingsRepository.GetRedistributionType() == unitOfWork.OtherProjectInformationRepository.GetRedistributionType());

            // A Size of zero skips the recalculation and the equilibrium-check reset; the project
            // type and the save icon are still updated.
            if (unitOfWork.Size != 0)
            {
                Recalculate();
                // The equilibrium-check print option stays on only for PlasticOptimized.
                if (SelectedPlasticOptimizationType != RedistributionTypeEnum.PlasticOptimized)
                {
                    unitOfWork.PrintSettingsRepository.SetPrintEquilibriumCheck(false);
                }
            }

            OnPropertyChanged(nameof(SaveSelectedPlasticOptimizationTypeAsDefaultCommand));
            OnPropertyChanged(nameof(SelectedPlasticOptimizationType));
        }
    }

    public NationalAnnexEnum SelectedNationalAnnex
    {
        get => unitOfWork.OtherProjectInformationRepository.GetNationalAnnex();
        set
        {
            if (SelectedNationalAnnex == value)
            {
                return;
            }

            unitOfWork.OtherProjectInformationRepository.SetNationalAnnex(value);
            // Only the icon and notifications follow a national annex change; unlike the other two
            // selections, nothing is recalculated here.
            IsNationalAnnexSaveSettingsIconVisible = !(unitOfWork.PrefabSettingsRepository.GetNationalAnnex() == unitOfWork.OtherProjectInformationRepository.GetNationalAnnex());

            OnPropertyChanged(nameof(SaveSelectedNationalAnnexAsDefaultCommand));
            OnPropertyChanged(nameof(SelectedNationalAnnex));
        }
    }

    public IEnumerable<ComboBoxEnumViewModel> CompressionZones =>
        new List<ComboBoxEnumViewModel>
        {
            new()
            {
                Name = mechanicsLanguage.Elastic.UppercaseFirst(), Enum = CompressionZoneEnum.ElasticityClass
            },
            new()
            {
                Name = mechanicsLanguage.Plastic.UppercaseFirst(), Enum = CompressionZoneEnum.PlasticityClass
            },
        };

    public IEnumerable<ComboBoxEnumViewModel> PlasticOptimizationTypes =>
        new List<ComboBoxEnumViewModel>
        {
            new()
            {
                Name = projectInformationPageLanguage.FEMDesign, Enum = RedistributionTypeEnum.FEMDesign
            },
            new()
            {
                Name = projectInformationPageLanguage.PlasticOptimized, Enum = RedistributionTypeEnum.PlasticOptimized
            },
            new()
            {
                Name = projectInformationPageLanguage.PlasticOptimizedStoreyMode, Enum = RedistributionTypeEnum.PlasticOptimizedStoreyMode
            }
        };

    public IEnumerable<ComboBoxEnumViewModel> NationalAnnexes { get; }

    /// <summary>
    /// Copies the current project value into the defaults and saves them. Because the two now
    /// match, the icon is hidden without comparing them again.
    /// </summary>
    private void SaveCompressionZoneAsDefaultSetting()
    {
        unitOfWork.PrefabSettingsRepository.SetCompressionZone(SelectedCompressionZone);
        unitOfWork.PrefabSettingsRepository.Save();
        IsCompressionZoneSaveSettingsIconVisible = false;
    }

    private void SaveNationalAnnexAsDefaultSetting()
    {
        unitOfWork.PrefabSettingsRepository.SetNationalAnnex(SelectedNationalAnnex);
        unitOfWork.PrefabSettingsRepository.Save();
        IsNationalAnnexSaveSettingsIconVisible = false;
    }

    private void SaveSelectedPlasticOptimizationTypeAsDefaultSetting()
    {
        unitOfWork.PrefabSettingsRepository.SetRedistributionType(SelectedPlasticOptimizationType);
        unitOfWork.PrefabSettingsRepository.Save();
        IsPlasticOptimizationSaveSettingsIconVisible = false;
    }

    /// <summary>
    /// Returns true only when every unique plane with physical elements is vertical, no bar other
    /// than a truss exists, and the compression zone is plastic. In every other case it writes
    /// FEMDesign as the project's redistribution type before returning false, so callers that use
    /// it as a query also change project data. With no planes, All returns true, so a model with
    /// only truss bars and a plastic zone qualifies.
    /// </summary>
    private bool IsPlasticOptimizationTypeVisible()
    {
        if (elementService.GetUniquePlanesWithPhysicalElements().All(plane => plane.IsVerticalPlane())
            && !unitOfWork.BarRepository.GetAllWhichIsNotTrusses().Any() &&
            unitOfWork.OtherProjectInformationRepository.GetCompressionZoneEnum() == CompressionZoneEnum.PlasticityClass)
        {
            return true;
        }

        unitOfWork.OtherProjectInformationRepository.SetRedistributionType(RedistributionTypeEnum.FEMDesign);
        return false;
    }

    /// <summary>
    /// Resolves the dimension results service and calls GetSelectedSolutionType, discarding the
    /// returned value; any recalculation comes from that call's own effects.
    /// </summary>
    private static void Recalculate()
    {
        IoC.Get<IDimensionResults>().GetSelectedSolutionType();
    }
}
