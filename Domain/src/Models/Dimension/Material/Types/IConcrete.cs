/*
 * Concrete material data. It covers characteristic, design and mean strengths, strains, elasticity
 * and rigidity moduli, creep, shrinkage and other factors, and partial coefficients. Every
 * property is a settable double except Environment, which is a string. Design strengths come in
 * separate ultimate and accident variants. GetDesignCompressiveCylinderStrength returns a single
 * double for a given LoadCombinationType.
 */
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services;
using System;

namespace Domain.Models.Dimension.Material.Types
{
    public interface IConcrete : IMaterialType
    {
        #region Properties
        double CharacteristicCompressiveCylinderStrength { get; set; }
        /// <summary>
        /// The ultimate and accident design values are stored next to the characteristic ones, and
        /// nothing here derives one from another, so keeping them consistent is up to whoever sets
        /// them.
        /// </summary>
        double DesignCompressiveCylinderStrengthUltimate { get; set; }
        double DesignCompressiveCylinderStrengthAccident { get; set; }
        double CharacteristicCompressiveCubeStrength { get; set; }
        double CharacteristicTensionStrength { get; set; }
        double DesignTensionStrengthUltimate { get; set; }
        double DesignTensionStrengthAccident { get; set; }
        double MeanTensionStrength { get; set; }
        /// <summary>
        /// The strains come in pairs numbered 2 and 3, and no units or signs are fixed here.
        /// </summary>
        double YieldStrain2 { get; set; }
        double UltimateStrain2 { get; set; }
        double YieldStrain3 { get; set; }
        double UltimateStrain3 { get; set; }
        double ElasticityModulus { get; set; }
        double MeanElasticityModulus { get; set; }
        double ElasticityModulusDesignUltimate { get; set; }
        double ElasticityModulusDesignAccident { get; set; }
        double RigidityModulus { get; set; }
        double PoissonRatio { get; set; }
        double Alpha { get; set; }
        double Creep { get; set; }
        double CreepSLS { get; set; }
        double CreepSLF { get; set; }
        double CreepSLC { get; set; }
        double Shrinkage { get; set; }
        double ModificationDynamicAnalysis { get; set; }
        double StabilityReduction { get; set; }
        double PartialCoefficientCompressionConcrete { get; set; }
        double PartialServiceAccidentCoefficientCompressionConcrete { get; set; }
        double PartialCoefficientReinforcement { get; set; }
        double PartialServiceAccidentCoefficientReinforcement { get; set; }
        double GammaCe { get; set; }
        double GammaCfi { get; set; }
        double GammaSfi { get; set; }
        double AlphaCompression { get; set; }
        double AlphaTension { get; set; }
        string Environment { get; set; }

        #endregion
        #region Methods
        double GetDesignCompressiveCylinderStrength(DataStructureDimension.Enums.LoadCombinationType loadCombinationType);

        #endregion
    }
}
