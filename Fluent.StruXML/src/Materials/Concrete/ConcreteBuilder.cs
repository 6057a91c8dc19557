/*
 * Sets the properties of one Material_typeConcrete record, passed in by the caller, through a long
 * chain of setters. Each setter writes to the shared record and returns this typed as an
 * interface, so the return types narrow which calls can follow and fix the order of the chain.
 * Several setters copy one value into a group of indexed fields, and SetMass rescales its input.
 * Build does no further work and returns the root object.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Materials.Common;
using Fluent.StruXML.Materials.Concrete.Builders;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Materials.Concrete
{
    public class ConcreteBuilder : IConcrete
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Material_typeConcrete concrete;

        /// <summary>
        /// The record is kept by reference, so every setter mutates the caller's object directly.
        /// </summary>
        public ConcreteBuilder(IFluentStruXML fluentStruXML, Material_typeConcrete concrete)
        {
            this.fluentStruXML = fluentStruXML;
            this.concrete = concrete;

        }

        public IConcreteCharacteristicCompression SetMass(double mass)
        {
            // Stores the input divided by 1000, e.g. SetMass(2500) stores 2.5.
            concrete.Mass = (mass / 1000);
            return this;
        }

        /// <summary>
        /// Returns only the root object, because the record passed to the constructor already holds
        /// every value set through this builder.
        /// </summary>
        public IFluentStruXML Build()
        {
            return fluentStruXML;
        }

        public IConcreteBuilder SetElasticityModulus(double E)
        {
            // The same modulus goes into E_0, E_1 and E_2, so the three entries stay equal. No
            // setter here writes a different value per index.
            concrete.E_0 = E;
            concrete.E_1 = E;
            concrete.E_2 = E;
            return this;
        }

        public IConcreteBuilder SetPoissonsRatio(double nu)
        {
            // Nu and its three indexed copies all receive the same ratio.
            concrete.Nu = nu;
            concrete.Nu_0 = nu;
            concrete.Nu_1 = nu;
            concrete.Nu_2 = nu;
            return this;
        }

        public IConcreteBuilder SetRigidityModulus(double G)
        {
            // As with the modulus of elasticity, one G is copied to all three indexed fields.
            concrete.G_0 = G;
            concrete.G_1 = G;
            concrete.G_2 = G;
            return this;
        }

        public IConcreteBuilder SetCharacteristicCompressiveCubeStrength(double fckCube)
        {
            concrete.Fck_cube = fckCube;
            return this;
        }

        public IConcreteBuilder SetGammaCfi(double gammaCfi)
        {
            concrete.GammaCfi = gammaCfi;
            return this;
        }

        public IConcreteBuilder SetGammaSfi(double gammaSfi)
        {
            concrete.GammaSfi = gammaSfi;
            return this;
        }

        public IConcreteBuilder SetDesignCompressiveCylinderStrengthUltimate(double fcd0)
        {
            concrete.Fcd_0 = fcd0;
            return this;
        }
        
        public IConcreteBuilder SetDesignCompressiveCylinderStrengthAccident(double fcd1)
        {
            concrete.Fcd_1 = fcd1;
            return this;
        }

        public IConcreteBuilder Setfctd0(double fctd0)
        {
            concrete.Fctd_0 = fctd0;
            return this;
        }

        public IConcreteBuilder Setfctd1(double fctd1)
        {
            concrete.Fctd_1 = fctd1;
            return this;
        }

        public IConcreteBuilder SetEcd0(double Ecd0)
        {
            concrete.Ecd_0 = Ecd0;
            return this;
        }

        public IConcreteBuilder SetEcd1(double Ecd1)
        {
            concrete.Ecd_1 = Ecd1;
            return this;
        }

        public IConcreteBuilder SetEpsc2(double Epsc2)
        {
            concrete.Epsc2 = Epsc2;
            return this;
        }

        public IConcreteBuilder SetEpscu2(double Epscu2)
        {
            concrete.Epscu2 = Epscu2;
            return this;
        }

        public IConcreteBuilder SetCreep(double creep)
        {
            concrete.Creep = creep;
            return this;
        }

        public IConcreteBuilder SetCreepSLS(double creepSLS)
        {
            concrete.Creep_sls = creepSLS;
            return this;
        }

        public IConcreteBuilder SetCreepSLF(double creepSLF)
        {
            concrete.Creep_slf = creepSLF;
            return this;
        }

        public IConcreteBuilder SetCreepSLC(double creepSLC)
        {
            concrete.Creep_slc = creepSLC;
            return this;
        }

        public IConcreteBuilder SetShrinkage(double shrinkage)
        {
            concrete.Shrinkage = shrinkage;
            return this;
        }

        /// <summary>
        /// This method and StabilityReduction both take a reduction value, but they store it in
        /// different fields: Reduction here and Stability there.
        /// </summary>
        public IConcreteBuilder ModificationDynamicAnalysis(double reduction)
        {
            concrete.Reduction = reduction;
            return this;
        }

        public IConcreteBuilder StabilityReduction(double reduction)
        {
            concrete.Stability = reduction;
            return this;
        }

        /// <summary>
        /// SetDefault and SetEnvironment both write Environment, so whichever runs last wins.
        /// SetDefault stores the string "0".
        /// </summary>
        public IConcreteBuilder SetDefault()
        {
            concrete.Environment = "0";
            return this;
        }

        public IConcreteBuilder SetEnvironment(string environment)
        {
            concrete.Environment = environment;
            return this;
        }

        /// <summary>
        /// The setters from here on return narrower interfaces instead of IConcreteBuilder. These
        /// return types drive the ordered part of the chain.
        /// </summary>
        public IConcreteAlphaTensionFactor SetAlphaCc(double alphaCc)
        {
            concrete.AlfaCc = alphaCc;
            return this;
        }

        public IConcreteStrain3 SetAlphaCt(double alphaCt)
        {
            concrete.AlfaCt = alphaCt;
            return this;
        }

        public IIConcreteCharacteristicTension SetFck(double fck)
        {
            concrete.Fck = fck;
            return this;
        }

        public IConcreteEnvironment SetCoefficientOfLinearThermalExpansion(double alpha)
        {
            // One expansion coefficient is copied to Alfa and to its three indexed fields.
            concrete.Alfa = alpha;
            concrete.Alfa_0 = alpha;
            concrete.Alfa_1 = alpha;
            concrete.Alfa_2 = alpha;
            return this;
        }

        public IConcreteGammaUltimate SetEcm(double Ecm)
        {
            concrete.Ecm = Ecm;
            return this;
        }

        public IConcreteGammaCE PartialServiceAccidentCoefficientCompressionConcrete(double gammaC1)
        {
            concrete.GammaC_1 = gammaC1;
            return this;
        }

        public IConcreteTensionUltimate SetGammaCE(double gammaCE)
        {
            concrete.GammaCE = gammaCE;
            return this;
        }

        /// <summary>
        /// GammaC_0 and GammaC_1 are set by PartialCoefficientCompressionConcrete and
        /// PartialServiceAccidentCoefficientCompressionConcrete, not by SetGamma-prefixed methods
        /// like the other partial factors.
        /// </summary>
        public IConcreteGammaAccidentService PartialCoefficientCompressionConcrete(double gammaC0)
        {
            concrete.GammaC_0 = gammaC0;
            return this;
        }

        public IConcreteElasticityModulusMean SetFctm(double fctm)
        {
            concrete.Fctm = fctm;
            return this;
        }

        public IConcreteUltimateStrain3 SetEpsc3(double Epsc3)
        {
            concrete.Epsc3 = Epsc3;
            return this;
        }

        public IConcreteAlphaCompressionFactor SetGammaS1(double gammaS1)
        {
            concrete.GammaS_1 = gammaS1;
            return this;
        }

        public IConcreteTensionAccidentService SetGammaS0(double gammaS0)
        {
            concrete.GammaS_0 = gammaS0;
            return this;
        }

        public IConcreteCoefficientOfLinearThermalExpansion SetEpscu3(double Epscu3)
        {
            concrete.Epscu3 = Epscu3;
            return this;
        }

        public IConcreteMeanTension SetFctk(double fctk)
        {
            concrete.Fctk = fctk;
            return this;
        }
    }
}
