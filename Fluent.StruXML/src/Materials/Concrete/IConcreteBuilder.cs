/*
 * Optional concrete values, set after the required chain ends at IConcreteEnvironment. Each setter
 * returns IConcreteBuilder itself, so these can be called in any order or skipped, and finishing
 * goes through the inherited IBuilder<IFluentStruXML> step.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials.Concrete
{
    public interface IConcreteBuilder : IBuilder<IFluentStruXML>
    {
        IConcreteBuilder SetElasticityModulus(double E);
        IConcreteBuilder SetPoissonsRatio(double nu);
        IConcreteBuilder SetRigidityModulus(double G);

        /// <summary>
        /// Cube strength is optional here, unlike fck, which the required chain demands.
        /// </summary>
        IConcreteBuilder SetCharacteristicCompressiveCubeStrength(double fckCube);
        IConcreteBuilder SetGammaCfi(double gammaCfi);
        IConcreteBuilder SetGammaSfi(double gammaSfi);
        IConcreteBuilder SetDesignCompressiveCylinderStrengthUltimate(double fcd0);
        IConcreteBuilder SetDesignCompressiveCylinderStrengthAccident(double fcd1);

        IConcreteBuilder Setfctd0(double fctd0);
        IConcreteBuilder Setfctd1(double fctd1);

        IConcreteBuilder SetEcd0(double Ecd0);
        IConcreteBuilder SetEcd1(double Ecd1);
        IConcreteBuilder SetEpsc2(double Epsc2);
        IConcreteBuilder SetEpscu2(double Epscu2);
        IConcreteBuilder SetCreep(double creep);
        IConcreteBuilder SetCreepSLS(double creepSLS);
        IConcreteBuilder SetCreepSLF(double creepSLF);
        IConcreteBuilder SetCreepSLC(double creepSLC);
        IConcreteBuilder SetShrinkage(double shrinkage);
        /// <summary>
        /// Both reductions share this builder and each takes a plain double.
        /// </summary>
        IConcreteBuilder ModificationDynamicAnalysis(double reduction);
        IConcreteBuilder StabilityReduction(double reduction);
    }
}
