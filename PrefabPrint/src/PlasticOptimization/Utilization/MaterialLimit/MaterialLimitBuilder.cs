/*
 * Builds the pair of plastic limits (shear, tension and compression) that a slab uses for ultimate
 * load combinations and for all other load combinations. GetShellPlasticLimit looks up the slab's
 * material through the unit of work for each set. For concrete, shear and compression come from
 * the concrete design values or from the concrete material repository, scaled by slab thickness,
 * while tension stays at 10^8. Any other material type, and GetUnlimited, get 10^8 for every
 * limit. A private class holds one set of three limits, and PlasticMaterial2D pairs an ultimate
 * set with an other set.
 */
using System;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Material;
using Domain.Services.Material.Concrete;
using Domain.UnitOfWork;
using PrefabPrint.PlasticOptimization.Utilization.Resultant.NormalForce;

namespace PrefabPrint.PlasticOptimization.Utilization.MaterialLimit
{
    /// <summary>
    /// Builds the material limits for a slab, split into ultimate and other load combination sets.
    /// </summary>
    public class MaterialLimitBuilder
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IConcreteDesignValues concreteDesignValues;

        public MaterialLimitBuilder(IUnitOfWork unitOfWork, IConcreteDesignValues concreteDesignValues)
        {
            this.unitOfWork = unitOfWork;
            this.concreteDesignValues = concreteDesignValues;
        }

        /// <summary>
        /// Both sets come from the parameterless constructor, so every limit is 10^8 in the
        /// ultimate and the other combinations alike.
        /// </summary>
        public PlasticMaterial2D GetUnlimited()
        {
            return new PlasticMaterial2D(new LoadCombinationPlasticMaterial2D(), new LoadCombinationPlasticMaterial2D());
        }

        public PlasticMaterial2D GetShellPlasticLimit(ISlabMark slabMark)
        {
            // The ultimate set is built before the other set, and each one fetches the material
            // from the repository itself, so one call looks the material up twice.
            return new PlasticMaterial2D(GetUltimateShellPlasticLimit(slabMark), GetOtherShellPlasticLimit(slabMark));
        }

        private IEdgeForce2D GetUltimateShellPlasticLimit(ISlabMark slabMark)
        {
            var material = unitOfWork.MaterialRepository.Get(slabMark.Material);
            if (material.MaterialType == MaterialType.Concrete)
            {
                // The design values are multiplied by thickness and 1000, turning a stress into a
                // force per unit length.
                var shearLimit = concreteDesignValues.UpperShearLimit(slabMark.Material)
                    * slabMark.Thickness * 1000;
                // For example, a compression zone value of 20 with thickness 0.25 gives 20 * 0.25
                // * 1000 = 5000.
                var compressionZone = concreteDesignValues.DesignCompressionZoneValue(slabMark.Material)
                    * slabMark.Thickness * 1000;

                // Tension is not taken from the material but passed as 10^8, the same value the
                // nested class uses as its default.
                return new LoadCombinationPlasticMaterial2D(
                    shearLimit,
                    Math.Pow(10, 8),
                    compressionZone
                );
            }

            // Non-concrete material gets the default limits of 10^8 in every direction.
            return new LoadCombinationPlasticMaterial2D();
        }

        private IEdgeForce2D GetOtherShellPlasticLimit(ISlabMark slabMark)
        {
            IMaterial material = unitOfWork.MaterialRepository.Get(slabMark.Material);
            // Shear uses the same upper shear limit as the ultimate set, so for concrete the two
            // sets differ only in compression.
            if (material.MaterialType == MaterialType.Concrete)
            {
                var shearLimit = concreteDesignValues.UpperShearLimit(slabMark.Material)
                    * slabMark.Thickness * 1000;
                // Other combinations use the characteristic cylinder strength instead of the
                // design compression zone value for compression.
                var compression = unitOfWork.ConcreteMaterialRepository
                    .Get(material.MaterialPropertyGuid)
                    .CharacteristicCompressiveCylinderStrength
                    * slabMark.Thickness * 1000;

                return new LoadCombinationPlasticMaterial2D(shearLimit, Math.Pow(10, 8), compression);
            }

            // Spells out 10^8 for each limit, which gives the same values as the parameterless
            // constructor.
            return new LoadCombinationPlasticMaterial2D(
                Math.Pow(10, 8),
                Math.Pow(10, 8),
                Math.Pow(10, 8)
            );
        }

        /// <summary>
        /// Its defaults of 10^8 mean unlimited; the parameterless constructor keeps all three.
        /// </summary>
        private class LoadCombinationPlasticMaterial2D : IEdgeForce2D, INormalForce2D
        {
            private readonly double plasticLimitShear = Math.Pow(10, 8);
            private readonly double plasticLimitTension = Math.Pow(10, 8);
            private readonly double plasticLimitCompression = Math.Pow(10, 8);

            public LoadCombinationPlasticMaterial2D()
            {
            }

            /// <summary>
            /// Arguments come in shear, tension, compression order, and every call in this builder
            /// keeps that order.
            /// </summary>
            public LoadCombinationPlasticMaterial2D(double plasticLimitShear,
                double plasticLimitTension,
                double plasticLimitCompression)
            {
                this.plasticLimitShear = plasticLimitShear;
                this.plasticLimitTension = plasticLimitTension;
                this.plasticLimitCompression = plasticLimitCompression;
            }

            public double GetTension()
            {
                return plasticLimitTension;
            }

            public double GetCompression()
            {
                return plasticLimitCompression;
            }

            public double GetShear()
            {
                return plasticLimitShear;
            }
        }
    }

    /// <summary>
    /// Pairs the limits used for ultimate load combinations with those for all other combinations.
    /// </summary>
    public class PlasticMaterial2D
    {
        private readonly IEdgeForce2D ultimate;
        private readonly IEdgeForce2D other;

        /// <summary>
        /// Neither set is checked or copied; the getters return exactly the objects passed here.
        /// </summary>
        public PlasticMaterial2D(IEdgeForce2D ultimate, IEdgeForce2D other)
        {
            this.ultimate = ultimate;
            this.other = other;
        }

        public IEdgeForce2D GetUltimate()
        {
            return ultimate;
        }

        public IEdgeForce2D GetOther()
        {
            return other;
        }
    }
}
