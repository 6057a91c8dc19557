/*
 * Concrete properties stored as flat doubles: compressive and tension strengths, strains,
 * elasticity and rigidity moduli, Poisson ratio, creep, shrinkage, partial and reduction
 * coefficients and density, plus one text field for environment. Nothing here computes one value
 * from another; each is stored as given.
 */
using System;

namespace Domain.DataTransferObject.Material.Types
{
    public class ConcreteDto
    {
        public Guid Guid { get; set; }
        /// <summary>
        /// Strengths come as characteristic values and as design values for two situations,
        /// ultimate and accident, alongside cube and mean values.
        /// </summary>
        public double CharacteristicCompressiveCylinderStrength { get; set; }
        public double DesignCompressiveCylinderStrengthUltimate { get; set; }
        public double DesignCompressiveCylinderStrengthAccident { get; set; }
        public double CharacteristicCompressiveCubeStrength { get; set; }
        public double CharacteristicTensionStrength { get; set; }
        public double DesignTensionStrengthUltimate { get; set; }
        public double DesignTensionStrengthAccident { get; set; }
        public double MeanTensionStrength { get; set; }
        /// <summary>
        /// Yield and ultimate strains come in pairs that carry the suffixes 2 and 3.
        /// </summary>
        public double YieldStrain2 { get; set; }
        public double UltimateStrain2 { get; set; }
        public double YieldStrain3 { get; set; }
        public double UltimateStrain3 { get; set; }
        public double ElasticityModulus { get; set; }
        public double MeanElasticityModulus { get; set; }
        public double ElasticityModulusDesignUltimate { get; set; }
        public double ElasticityModulusDesignAccident { get; set; }
        public double RigidityModulus { get; set; }
        public double PoissonRatio { get; set; }
        public double Alpha { get; set; }
        /// <summary>
        /// Creep has a general value and three variants with suffixes.
        /// </summary>
        public double Creep { get; set; }
        public double CreepSLS { get; set; }
        public double CreepSLF { get; set; }
        public double CreepSLC { get; set; }
        public double Shrinkage { get; set; }
        public double ModificationDynamicAnalysis { get; set; }
        public double StabilityReduction { get; set; }
        /// <summary>
        /// Partial coefficients exist for concrete and for reinforcement, each with a second value
        /// for service and accident situations.
        /// </summary>
        public double PartialCoefficientCompressionConcrete { get; set; }
        public double PartialServiceAccidentCoefficientCompressionConcrete { get; set; }
        public double PartialCoefficientReinforcement { get; set; }
        public double PartialServiceAccidentCoefficientReinforcement { get; set; }
        public double GammaCe { get; set; }
        public double GammaCfi { get; set; }
        public double GammaSfi { get; set; }
        public double AlphaCompression { get; set; }
        public double AlphaTension { get; set; }
        public double Density { get; set; }
        /// <summary>
        /// Environment is the only text field among these properties.
        /// </summary>
        public string Environment { get; set; }
    }
}
