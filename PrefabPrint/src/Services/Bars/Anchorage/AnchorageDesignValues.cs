/*
 * Computes the design compression and tension capacities of anchorage rebars as the lower of a
 * yield-based capacity and the plastic limit stored on the truss mark for the load combination
 * type. The yield-based capacity takes the characteristic yield strength of the first material in
 * the truss start section, divides it by the larger reinforcement partial coefficient of the two
 * connected elements, and multiplies it by the minimum section area and by 10^3, with an extra 0.8
 * for compression. Overloads that take a load combination GUID resolve it to its type first, and
 * the list overloads evaluate each distinct type in the repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Bars.Truss;
using Domain.Models.Dimension.Material;
using Domain.Services.Bar;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.Material;
using Domain.Services.Material.Concrete;
using Domain.UnitOfWork;

namespace PrefabPrint.Services.Bars.Anchorage
{
    public class AnchorageDesignValues : IAnchorageDesignValues
    {
        // Services
        private readonly IUnitOfWork unitOfWork;
        private readonly IMaterialService materialService;
        private readonly IConcretePartialCoefficient concretePartialCoefficient;
        private readonly IBarSectionService barSectionService;
        private readonly IElementService elementService;
        public AnchorageDesignValues(IUnitOfWork unitOfWork, IMaterialService materialService, IConcretePartialCoefficient concretePartialCoefficient, IBarSectionService barSectionService, IElementService elementService)
        {
            this.unitOfWork = unitOfWork;
            this.materialService = materialService;
            this.concretePartialCoefficient = concretePartialCoefficient;
            this.barSectionService = barSectionService;
            this.elementService = elementService;
        }

        /// <summary>
        /// ToHashSet collapses duplicate types, so two combinations of the same type produce one
        /// entry; an empty repository produces an empty list.
        /// </summary>
        public IList<ITrussPlasticLimit> GetDesignCompressionForce(IAnchorage anchorage)
        {
            return unitOfWork.LoadCombinationRepository.GetAll().Select(x => x.LoadCombinationType).ToHashSet().ToList().Select(
                loadCombinationType => new TrussPlasticLimit
                {
                    LoadCombinationType = loadCombinationType,
                    PlasticLimit = this.GetDesignCompressionForce(anchorage, loadCombinationType)
                }).Cast<ITrussPlasticLimit>().ToList();
        }

        public IList<ITrussPlasticLimit> GetDesignTensionForce(IAnchorage anchorage)
        {
            return unitOfWork.LoadCombinationRepository.GetAll().Select(x => x.LoadCombinationType).ToHashSet().ToList().Select(
                loadCombinationType => new TrussPlasticLimit
                {
                    LoadCombinationType = loadCombinationType,
                    PlasticLimit = this.GetDesignTensionForce(anchorage, loadCombinationType)
                }).Cast<ITrussPlasticLimit>().ToList();
        }

        /// <summary>
        /// The GUID must exist in the repository, because its LoadCombinationType is read directly
        /// from the returned combination.
        /// </summary>
        public double GetDesignCompressionForce(IAnchorage anchorage, Guid loadCombinationGuid)
        {
            LoadCombinationType loadCombinationType = unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid).LoadCombinationType;
            return this.GetDesignCompressionForce(anchorage, loadCombinationType);
        }

        public double GetDesignTensionForce(IAnchorage anchorage, Guid loadCombinationGuid)
        {
            LoadCombinationType loadCombinationType = unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid).LoadCombinationType;
            return this.GetDesignTensionForce(anchorage, loadCombinationType);

        }

        //According EC2 page 159, and CIA for tension (rebar strut ties)

        public double GetDesignCompressionForce(IAnchorage anchorage, LoadCombinationType loadCombinationType)
        {
            // Uses the smallest section area of the mark, so the capacity follows the weakest
            // cross section.
            double minArea = barSectionService.GetMinimumSectionArea(anchorage.Truss.Element.MarkGuid);
            ITrussPlasticLimit material =
            anchorage.Truss.Mark.CompressionLimit.First(x =>
                x.LoadCombinationType == loadCombinationType); // Compression rebar in concrete are Class 3
            // Example: area 0.0002, strength 500 and coefficient 1.15 give 0.0002*500/1.15 =
            // 0.08696, then *0.8 = 0.06957, then *1000 = 69.57, and the result is Math.Min(69.57,
            // PlasticLimit). A coefficient of 0 with a positive numerator divides to positive
            // infinity, so the plastic limit is returned.
            return Math.Min(minArea * GetCharacteristicYieldStrength(anchorage) / GetPartialCoefficient(anchorage, loadCombinationType) * 0.8 * Math.Pow(10, 3), material.PlasticLimit);
        }

        //According EC2 page 159, and CIA for tension (rebar strut ties)

        public double GetDesignTensionForce(IAnchorage anchorage, LoadCombinationType loadCombinationType)
        {
            double minimumArea = barSectionService.GetMinimumSectionArea(anchorage.Truss.Element.MarkGuid);
            ITrussPlasticLimit material =
            anchorage.Truss.Mark.TensionLimit.First(x =>
                x.LoadCombinationType == loadCombinationType);
            // Same as compression but without the 0.8 factor; the same inputs give 86.96 before
            // comparison with the tension plastic limit.
            return Math.Min(minimumArea * GetCharacteristicYieldStrength(anchorage) / GetPartialCoefficient(anchorage, loadCombinationType) * Math.Pow(10, 3), material.PlasticLimit);
        }

        public double GetPartialCoefficient(IAnchorage anchorage, Guid loadCombinationGuid)
        {
            double startConnectedPartialCoefficient = GetConcreteReinforcementPartialCoefficient(anchorage.StartConnectedElementGuid, loadCombinationGuid);
            double endConnectedPartialCoefficient = GetConcreteReinforcementPartialCoefficient(anchorage.EndConnectedElementGuid, loadCombinationGuid);
            // Max keeps the stricter coefficient. An end with an empty GUID or no material
            // contributes 0 and never lowers the result; for example, 1.15 at the start and a
            // missing end give 1.15.
            return Math.Max(startConnectedPartialCoefficient, endConnectedPartialCoefficient);
        }

        public double GetPartialCoefficient(IAnchorage anchorage, LoadCombinationType loadCombinationType)
        {
            double startConnectedPartialCoefficient = GetConcreteReinforcementPartialCoefficient(anchorage.StartConnectedElementGuid, loadCombinationType);
            double endConnectedPartialCoefficient = GetConcreteReinforcementPartialCoefficient(anchorage.EndConnectedElementGuid, loadCombinationType);
            return Math.Max(startConnectedPartialCoefficient, endConnectedPartialCoefficient);
        }

        public double GetCharacteristicYieldStrength(IBarMark truss)
        {
            // Only the first material of the start section decides the strength; First throws when
            // the section lists no materials.
            IEnumerable<Guid> materialGuids = unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(truss.StartSection);
            IMaterial material = unitOfWork.MaterialRepository.Get(materialGuids.First());
            switch (material.MaterialType)
            {
                case MaterialType.Steel:
                case MaterialType.SteelRolled:
                case MaterialType.SteelColdWorked:
                case MaterialType.SteelWelded:
                    break;
                // For a non-steel material, the user sees a thread-safe message box and a warning
                // is logged. Returning 0 makes the yield-based capacity 0 whenever the partial
                // coefficient is positive.
                default:
                    var messageBoxViewModel = new Common.ViewModels.Dialogs.MessageBox.MessageBoxDialogViewModel() { CancelText = "OK", Title = "Material not supported for anchoring" };
                    messageBoxViewModel.MessageStringBuilder.Append("We are working on supporting anchorage of other types than steel.");
                    Common.InversionOfControl.Base.IoC.UI.ShowMessageThreadSafe(messageBoxViewModel);
                    Common.InversionOfControl.Base.IoC.Logger.Warn("Rebar anchorage of type other than steel not supported");
                    return 0;
            }
            return materialService.GetSteel(material).GetMinimumYieldStrength(); // already in MPa
        }
        public double GetCharacteristicYieldStrength(IAnchorage anchorage)
        {
            return GetCharacteristicYieldStrength(anchorage.Truss.Mark);
        }

        public double GetYieldStrength(IAnchorage anchorage, Guid loadCombinationGuid)
        {
            // Uses the GUID overload of the partial coefficient; for example, 500 / 1.15 gives
            // about 434.8.
            return GetCharacteristicYieldStrength(anchorage.Truss.Mark) / GetPartialCoefficient(anchorage, loadCombinationGuid);
        }

        /// <summary>
        /// Gets partial coefficient >0
        /// </summary>
        private double GetConcreteReinforcementPartialCoefficient(Guid elementGuid, Guid loadCombinationGuid)
        {
            // Returns 0 for an unconnected end or when no material is found, so
            // GetPartialCoefficient's Max ignores that end.
            if (elementGuid == Guid.Empty)
                return 0;
            IMaterial element = elementService.GetMaterial(elementGuid);
            if (element != null)
            {
                return concretePartialCoefficient.Reinforcement(element.Guid, loadCombinationGuid);
            }
            return 0;
        }
        /// <summary>
        /// Same lookup as the GUID version, but keyed by load combination type instead of a
        /// specific combination.
        /// </summary>
        private double GetConcreteReinforcementPartialCoefficient(Guid elementGuid, LoadCombinationType loadCombinationType)
        {
            if (elementGuid == Guid.Empty)
                return 0;
            IMaterial element = elementService.GetMaterial(elementGuid);
            if (element != null)
            {
                return concretePartialCoefficient.Reinforcement(element.Guid, loadCombinationType);
            }
            return 0;
        }
    }
}
