/*
 * Exports concrete materials to StruXML through a fluent writer passed in by the caller. For each
 * input material of concrete type, it reads the matching concrete property record from the unit of
 * work by the material's property Guid. It then writes the name, Guid and all design values in one
 * builder chain that ends in Build. Other material types produce no output. Both collaborators
 * come from the constructor and are reused on every call.
 */
using System.Collections.Generic;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using Domain.UnitOfWork;
using Fluent.StruXML;

namespace PrefabPrint.StruXML.Materials
{
   /// <summary>
   /// Writes concrete materials with their design properties.
   /// </summary>
   public class MaterialStruXMLBuilder
   {
      /// <summary>
      /// Writer that each exported material is added to. It is supplied from outside and held for
      /// the builder's lifetime, not created here.
      /// </summary>
      private readonly IFluentStruXML fluentStruXML;

      /// <summary>
      /// Source of concrete properties; only its concrete material repository is read.
      /// </summary>
      private readonly IUnitOfWork unitOfWork;


      public MaterialStruXMLBuilder(IFluentStruXML fluentStruXML, IUnitOfWork unitOfWork)
      {
         this.fluentStruXML = fluentStruXML;
         this.unitOfWork = unitOfWork;
      }

      /// <summary>
      /// Materials are written in the order they are enumerated, and the sequence is enumerated
      /// once. An empty sequence writes nothing.
      /// </summary>
      public void AddMaterials(IEnumerable<IMaterial> materials)
      {
         foreach (var material in materials)
         {
            // Only concrete materials are exported; any other material type is skipped.
            if (material.MaterialType != MaterialType.Concrete)
            {
               continue;
            }

            // Concrete properties live in a separate repository, keyed by the material's property
            // Guid.
            var concrete = unitOfWork.ConcreteMaterialRepository.Get(material.MaterialPropertyGuid);

            // Density is multiplied by 1000 before it is set as mass, so a density of 2.4 is
            // written as 2400. The concrete setters follow Concrete() in the chain, and Build()
            // closes this material before the loop moves on to the next one.
            fluentStruXML
               .AddMaterial()
               .SetName(material.Name)
               .SetGuid(material.Guid)
               .Concrete()
               .SetMass(concrete.Density * 1000)
               .SetFck(concrete.CharacteristicCompressiveCylinderStrength)
               .SetFctk(concrete.CharacteristicTensionStrength)
               .SetFctm(concrete.MeanTensionStrength)
               .SetEcm(concrete.MeanElasticityModulus)
               .PartialCoefficientCompressionConcrete(concrete.PartialCoefficientCompressionConcrete)
               .PartialServiceAccidentCoefficientCompressionConcrete(concrete.PartialServiceAccidentCoefficientCompressionConcrete)
               .SetGammaCE(concrete.GammaCe)
               .SetGammaS0(concrete.PartialCoefficientReinforcement)
               .SetGammaS1(concrete.PartialServiceAccidentCoefficientReinforcement)
               .SetAlphaCc(concrete.AlphaCompression)
               .SetAlphaCt(concrete.AlphaTension)
               .SetEpsc3(concrete.YieldStrain3)
               .SetEpscu3(concrete.UltimateStrain3)
               .SetCoefficientOfLinearThermalExpansion(concrete.Alpha)
               .SetDefault()
               .SetCreep(concrete.Creep)
               .SetCreepSLC(concrete.CreepSLC)
               .SetCreepSLF(concrete.CreepSLF)
               .SetCreepSLS(concrete.CreepSLS)
               .SetEcd0(concrete.ElasticityModulusDesignUltimate)
               .SetEcd1(concrete.ElasticityModulusDesignAccident)
               .SetElasticityModulus(concrete.ElasticityModulus)
               .SetRigidityModulus(concrete.RigidityModulus)
               .SetEpsc2(concrete.YieldStrain2)
               .SetEpscu2(concrete.UltimateStrain2)
               .SetCharacteristicCompressiveCubeStrength(concrete.CharacteristicCompressiveCubeStrength)
               .SetGammaCfi(concrete.GammaCfi)
               .SetGammaSfi(concrete.GammaSfi)
               .SetPoissonsRatio(concrete.PoissonRatio)
               .SetShrinkage(concrete.Shrinkage)
               .SetDesignCompressiveCylinderStrengthUltimate(concrete.DesignCompressiveCylinderStrengthUltimate)
               .SetDesignCompressiveCylinderStrengthAccident(concrete.DesignCompressiveCylinderStrengthAccident)
               .Setfctd0(concrete.DesignTensionStrengthUltimate)
               .Setfctd1(concrete.DesignTensionStrengthAccident)
               .ModificationDynamicAnalysis(concrete.ModificationDynamicAnalysis)
               .StabilityReduction(concrete.StabilityReduction)
               .Build();
         }
      }
   }
}
