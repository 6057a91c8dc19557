using System;
using Common.InversionOfControl.Base;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Material.Types;
using Domain.Services.Material;
using Domain.Services.Material.Concrete;
using Domain.UnitOfWork;

namespace PrefabPrint.Services.Material
{
    /// <summary>
    /// Contains the design values of the concrete
    /// </summary>
    public class ConcreteDesignValues : IConcreteDesignValues
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IMaterialService materialService;
        private readonly IConcretePartialCoefficient concretePartialCoefficient;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConcreteDesignValues"/> class.
        /// </summary>
        /// <param name="unitOfWork">The unit of work.</param>
        /// <param name="materialService">The material.</param>
        /// <param name="concretePartialCoefficient">The concrete partial coefficient.</param>
        public ConcreteDesignValues(
            IUnitOfWork unitOfWork,
            IMaterialService materialService,
            IConcretePartialCoefficient concretePartialCoefficient)
        {
            this.unitOfWork = unitOfWork;
            this.materialService = materialService;
            this.concretePartialCoefficient = concretePartialCoefficient;
        }

        /// <summary>
        /// Gets the design compression zone value.
        /// </summary>
        /// <param name="materialGuid">The material guid.</param>
        /// <returns></returns>
        public double DesignCompressionZoneValue(Guid materialGuid)
        {
            var material = unitOfWork.MaterialRepository.Get(materialGuid);
            // Non-concrete materials return 0 rather than throwing, so callers get a zero
            // strength.
            if (material.MaterialType != MaterialType.Concrete)
            {
                IoC.Logger.Warn("Shell material not supported");
                return 0;
            }
            var concrete = materialService.GetConcrete(material);
            var characteristicCompressiveCylinderStrength = concrete.CharacteristicCompressiveCylinderStrength;

            // Design compressive strength alpha * fck / gamma, e.g. 1.0 * 30 / 1.5 = 20. The
            // partial coefficient here is always the concrete's own ultimate value, whatever the
            // load combination.
            return concrete.AlphaCompression * characteristicCompressiveCylinderStrength / concrete.PartialCoefficientCompressionConcrete;
        }

        /// <summary>
        /// Gets the design compression zone value.
        /// </summary>
        /// <param name="loadCombinationGuid">The load combination guid.</param>
        /// <param name="materialGuid"></param>
        /// <returns></returns>
        public double DesignCompressionZoneValue(Guid materialGuid, Guid loadCombinationGuid)
        {
            var material = unitOfWork.MaterialRepository.Get(materialGuid);
            if (material.MaterialType != MaterialType.Concrete)
            {
                IoC.Logger.Warn("Shell material not supported");
                return 0;
            }
            var concrete = materialService.GetConcrete(material);

            var characteristicCompressiveCylinderStrength = concrete.CharacteristicCompressiveCylinderStrength;
            // The coefficient depends on the load combination type. Ultimate or unknown
            // combinations use the ultimate factor; others use the service/accident factor.
            var coefficient = concretePartialCoefficient.ConcreteCompression(concrete, loadCombinationGuid);

            // Unlike the overload without a load combination, no alpha factor is applied here. The
            // result is fck / gamma.
            return characteristicCompressiveCylinderStrength / coefficient;
        }

        /// <summary>
        /// In cl. 6.2.2 of EC2
        /// </summary>
        public double EffectivenessFactor(Guid materialGuid)
        {
            var material = unitOfWork.MaterialRepository.Get(materialGuid);
            if (material.MaterialType != MaterialType.Concrete)
            {
                IoC.Logger.Warn("Shell material not supported");
                return 0;
            }
            var fck = materialService.GetConcrete(material).CharacteristicCompressiveCylinderStrength;
            var nationalAnnex = unitOfWork.OtherProjectInformationRepository.GetNationalAnnex();
            // The strength reduction factor nu depends on the project's national annex. Annexes
            // without their own rule fall back to the default formula.
            switch (nationalAnnex)
            {
                case Common.Enum.NationalAnnexEnum.Norway:
                case Common.Enum.NationalAnnexEnum.Common:
                case Common.Enum.NationalAnnexEnum.Sweden:
                    // For example, fck = 30 gives 0.6 * (1 - 30/250) = 0.528.
                    return 0.6 * (1 - fck / 250);
                // The Danish annex has the floored formula, as ConcreteMaterialMaterialRepository
                // gives it; the Norwegian annex has the default one.
                case Common.Enum.NationalAnnexEnum.Denmark:
                    // The result is floored at 0.45. fck = 30 gives 0.55, while fck = 60 would
                    // give 0.40 and is raised to 0.45.
                    return Math.Max(0.7 - fck / 200, 0.45);
                default:
                    return 0.6 * (1 - fck / 250);
            }
        }

        /// <summary>
        /// Upper limit for shear of a material
        /// </summary>
        /// <param name="materialGuid">The material.</param>
        /// <returns></returns>
        public double UpperShearLimit(Guid materialGuid)
        {
            var material = unitOfWork.MaterialRepository.Get(materialGuid);
            if(material == null)
            {
                // With no material there is no limit, so a very large value (1e9) is returned for
                // callers that take the minimum.
                return Math.Pow(10, 9);
            }
            var strengthFactor = EffectivenessFactor(materialGuid);
            var concrete = materialService.GetConcrete(material);
            // Non-concrete materials likewise return the 1e9 cap. EffectivenessFactor above has
            // already logged a warning for them.
            if (material.MaterialType != MaterialType.Concrete)
            {
                return Math.Pow(10, 9);
            }
            var fck = concrete.CharacteristicCompressiveCylinderStrength;
            // 0.5 * nu * fck / gamma. For example, 0.5 * 0.528 * 30 / 1.5 = 5.28.
            return 0.5 * strengthFactor * fck / concrete.PartialCoefficientCompressionConcrete;
        }
    }
}
