/*
 * Required steps for defining a concrete material, one interface per value, each returning the
 * next so every value must be given in a fixed order. The interfaces are declared alphabetically,
 * not in call order; the chain runs fck, fctk, fctm, Ecm, gammaC0, gammaC1, gammaCE, gammaS0,
 * gammaS1, alphaCc, alphaCt, Epsc3, Epscu3, thermal expansion, then environment. The environment
 * step is the exit into the optional IConcreteBuilder.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials.Concrete.Builders
{
    /// <summary>
    /// Reached from SetGammaS1 and leads to the alpha for tension.
    /// </summary>
    public interface IConcreteAlphaCompressionFactor : IFluentInterface
    {
        IConcreteAlphaTensionFactor SetAlphaCc(double alphaCc);
    }

    public interface IConcreteAlphaTensionFactor : IFluentInterface
    {
        IConcreteStrain3 SetAlphaCt(double alphaCt);
    }

    /// <summary>
    /// First step after mass, reached through
    /// IMassBuilder&lt;IConcreteCharacteristicCompression&gt;.
    /// </summary>
    public interface IConcreteCharacteristicCompression : IFluentInterface
    {
        IIConcreteCharacteristicTension SetFck(double fck);
    }

    public interface IConcreteCoefficientOfLinearThermalExpansion : IFluentInterface
    {
        IConcreteEnvironment SetCoefficientOfLinearThermalExpansion(double alpha);
    }

    public interface IConcreteElasticityModulusMean : IFluentInterface
    {
        IConcreteGammaUltimate SetEcm(double Ecm);
    }

    /// <summary>
    /// Both methods end the required chain: SetDefault takes no environment value, while
    /// SetEnvironment passes one as a string; either yields IConcreteBuilder.
    /// </summary>
    public interface IConcreteEnvironment : IFluentInterface
    {
        IConcreteBuilder SetDefault();
        IConcreteBuilder SetEnvironment(string environment);
    }

    public interface IConcreteGammaAccidentService : IFluentInterface
    {
        IConcreteGammaCE PartialServiceAccidentCoefficientCompressionConcrete(double gammaC1);
    }

    public interface IConcreteGammaCE : IFluentInterface
    {
        IConcreteTensionUltimate SetGammaCE(double gammaCE);
    }

    public interface IConcreteGammaUltimate : IFluentInterface
    {
        IConcreteGammaAccidentService PartialCoefficientCompressionConcrete(double gammaC0);
    }

    public interface IConcreteMeanTension : IFluentInterface
    {
        IConcreteElasticityModulusMean SetFctm(double fctm);
    }

    public interface IConcreteStrain3 : IFluentInterface
    {
        IConcreteUltimateStrain3 SetEpsc3(double Epsc3);
    }

    public interface IConcreteTensionAccidentService : IFluentInterface
    {
        IConcreteAlphaCompressionFactor SetGammaS1(double gammaS1);
    }

    public interface IConcreteTensionUltimate : IFluentInterface
    {
        IConcreteTensionAccidentService SetGammaS0(double gammaS0);
    }

    public interface IConcreteUltimateStrain3 : IFluentInterface
    {
        IConcreteCoefficientOfLinearThermalExpansion SetEpscu3(double Epscu3);
    }

    public interface IIConcreteCharacteristicTension : IFluentInterface
    {
        IConcreteMeanTension SetFctk(double fctk);
    }
}
