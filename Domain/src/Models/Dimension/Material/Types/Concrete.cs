/*
 * Concrete material whose class is also its own DTO. The constructor copies each property from a
 * ConcreteDto, and ConvertToDto returns this same instance. GetDesignCompressiveCylinderStrength
 * derives a design strength from the characteristic cylinder strength, AlphaCompression and the
 * partial coefficient for the chosen load combination.
 */
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Material.Types;

namespace Domain.Models.Dimension.Material.Types;

/// <summary>
/// Represents a type of material called concrete.
/// </summary>
public class Concrete : ConcreteDto, IConcrete, IDto<ConcreteDto>
{
    public Concrete()
    {
        // Default constructor
    }

    /// <summary>
    /// Copies values one by one, so a property added to ConcreteDto stays at its default here until
    /// a matching line is added.
    /// </summary>
    public Concrete(ConcreteDto dto)
    {
        Guid = dto.Guid;
        CharacteristicCompressiveCylinderStrength = dto.CharacteristicCompressiveCylinderStrength;
        DesignCompressiveCylinderStrengthUltimate = dto.DesignCompressiveCylinderStrengthUltimate;
        DesignCompressiveCylinderStrengthAccident = dto.DesignCompressiveCylinderStrengthAccident;
        CharacteristicCompressiveCubeStrength = dto.CharacteristicCompressiveCubeStrength;
        CharacteristicTensionStrength = dto.CharacteristicTensionStrength;
        DesignTensionStrengthUltimate = dto.DesignTensionStrengthUltimate;
        DesignTensionStrengthAccident = dto.DesignTensionStrengthAccident;
        MeanTensionStrength = dto.MeanTensionStrength;
        YieldStrain2 = dto.YieldStrain2;
        UltimateStrain2 = dto.UltimateStrain2;
        YieldStrain3 = dto.YieldStrain3;
        UltimateStrain3 = dto.UltimateStrain3;
        ElasticityModulus = dto.ElasticityModulus;
        MeanElasticityModulus = dto.MeanElasticityModulus;
        ElasticityModulusDesignUltimate = dto.ElasticityModulusDesignUltimate;
        ElasticityModulusDesignAccident = dto.ElasticityModulusDesignAccident;
        RigidityModulus = dto.RigidityModulus;
        PoissonRatio = dto.PoissonRatio;
        Alpha = dto.Alpha;
        Creep = dto.Creep;
        CreepSLS = dto.CreepSLS;
        CreepSLF = dto.CreepSLF;
        CreepSLC = dto.CreepSLC;
        Shrinkage = dto.Shrinkage;
        ModificationDynamicAnalysis = dto.ModificationDynamicAnalysis;
        StabilityReduction = dto.StabilityReduction;
        PartialCoefficientCompressionConcrete = dto.PartialCoefficientCompressionConcrete;
        PartialServiceAccidentCoefficientCompressionConcrete = dto.PartialServiceAccidentCoefficientCompressionConcrete;
        PartialCoefficientReinforcement = dto.PartialCoefficientReinforcement;
        PartialServiceAccidentCoefficientReinforcement = dto.PartialServiceAccidentCoefficientReinforcement;
        GammaCe = dto.GammaCe;
        GammaCfi = dto.GammaCfi;
        GammaSfi = dto.GammaSfi;
        AlphaCompression = dto.AlphaCompression;
        AlphaTension = dto.AlphaTension;
        Environment = dto.Environment;
        Density = dto.Density;
    }

    /// <summary>
    /// Computes the value from stored factors instead of returning the stored design strength
    /// fields. For example, AlphaCompression 1, a characteristic strength of 30 and a partial
    /// coefficient of 1.5 give 20 for Ultimate.
    /// </summary>
    public double GetDesignCompressiveCylinderStrength(LoadCombinationType loadCombinationType)
    {
        if (loadCombinationType == LoadCombinationType.Ultimate)
        {
            // These are double divisions, so a zero partial coefficient yields infinity or NaN
            // rather than an exception.
            return AlphaCompression * CharacteristicCompressiveCylinderStrength / PartialCoefficientCompressionConcrete;
        }
        else if (loadCombinationType == LoadCombinationType.Accident || loadCombinationType == LoadCombinationType.AccidentSeismic)
        {
            return AlphaCompression * CharacteristicCompressiveCylinderStrength / PartialServiceAccidentCoefficientCompressionConcrete;
        }
        // Any other combination type gets the characteristic strength with neither
        // AlphaCompression nor a partial coefficient applied.
        return CharacteristicCompressiveCylinderStrength;
    }

    /// <summary>
    /// No copy is made, so edits made through the returned DTO change this material.
    /// </summary>
    public ConcreteDto ConvertToDto()
    {
        return this;
    }
}
