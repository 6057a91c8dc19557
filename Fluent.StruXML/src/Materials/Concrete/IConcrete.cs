using Fluent.StruXML.Materials.Common;
using Fluent.StruXML.Materials.Concrete.Builders;

namespace Fluent.StruXML.Materials.Concrete
{
    /// <summary>
    /// Every step of the concrete chain, from the mass to the optional values of IConcreteBuilder.
    /// </summary>
    public interface IConcrete :
        IMassBuilder<IConcreteCharacteristicCompression>,
        IConcreteCharacteristicCompression,
        IIConcreteCharacteristicTension,
        IConcreteMeanTension,
        IConcreteElasticityModulusMean,
        IConcreteGammaUltimate,
        IConcreteGammaAccidentService,
        IConcreteGammaCE,
        IConcreteTensionUltimate,
        IConcreteTensionAccidentService,
        IConcreteAlphaCompressionFactor,
        IConcreteAlphaTensionFactor,
        IConcreteStrain3,
        IConcreteUltimateStrain3,
        IConcreteCoefficientOfLinearThermalExpansion,
        IConcreteEnvironment,
        IConcreteBuilder
    {
    }
}
