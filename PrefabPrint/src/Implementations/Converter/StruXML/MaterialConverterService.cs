/*
 * Turns the material records of a StruXML database into generic material entries, and builds a
 * detailed concrete, steel or timber property object for each record along the way. Convert must
 * run first. It resets the three property lists and seeds the steel list with a fixed default
 * steel. It then calls GetMaterialProperties for each record, which appends the matching property
 * object to its type's list and returns that object's Guid as the material's MaterialPropertyGuid.
 * The three Get...Materials methods hand back those lists, so they return null before the first
 * Convert, and each later Convert replaces them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Material;
using Domain.DataTransferObject.Material.Types;
using Domain.Converter.StruXML;
using Domain.File.IO;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using PribeDex.Interop.StruXml.Data;
using Concrete = Domain.Models.Dimension.Material.Types.Concrete;
using Steel = Domain.Models.Dimension.Material.Types.Steel;
using Timber = Domain.Models.Dimension.Material.Types.Timber;

namespace PrefabPrint.Implementations.Converter.StruXML
{
    public class MaterialConverterService : IMaterialConverterService
    {
        private readonly IDatabaseStruXML databaseStruXML;
        /// <summary>
        /// The three property lists are filled only as a side effect of Convert. Each entry's Guid
        /// is the MaterialPropertyGuid of one material that Convert returns.
        /// </summary>
        private List<IConcrete> concreteList;
        private List<ISteel> steelList;
        private List<ITimber> timberList;

        public MaterialConverterService(IDatabaseStruXML databaseStruXML)
        {
            this.databaseStruXML = databaseStruXML;
        }

        public IEnumerable<IMaterial> Convert()
        {
            concreteList = new List<IConcrete>();
            // The list is seeded with the default steel because its Guid equals the
            // MaterialPropertyGuid of the hard-coded material added below. Without it, that
            // material would point at no property object.
            steelList = new List<ISteel> {DefaultDeltaBeamSteelMaterial()};
            timberList = new List<ITimber>();

            var materialList = new List<IMaterial>();

            // Default - Delta Beam S335 ocel
            materialList.Add(new Material
            {
                Guid = new Guid("35500000-0000-0000-0000-000000000000"),
                MaterialPropertyGuid = new Guid("35510000-0000-0000-0000-000000000000"),
                Name = "S 335",
                MaterialType = MaterialType.Steel
            });

            // AddRange enumerates the Select at once, so the property lists are complete before
            // Convert returns. GetMaterialType runs twice per record, and its second result picks
            // the branch in GetMaterialProperties. A record of unknown type still becomes a
            // material, but its MaterialPropertyGuid is Guid.Empty. A record Guid string that is
            // not a valid Guid makes new Guid throw and aborts the whole conversion.
            materialList.AddRange(databaseStruXML.GetMaterials().Select(materialType => new Material
            {
                Guid = new Guid(materialType.Guid),
                Name = materialType.Name,
                MaterialType = GetMaterialType(materialType),
                MaterialPropertyGuid = GetMaterialProperties(GetMaterialType(materialType), materialType)
            }));

            return materialList;
        }

        /// <summary>
        /// This returns the same list instance that Convert filled, not a copy.
        /// </summary>
        public IEnumerable<IConcrete> GetConcreteMaterials()
        {
            return concreteList;
        }

        public IEnumerable<ISteel> GetSteelMaterials()
        {
            return steelList;
        }

        public IEnumerable<ITimber> GetTimberMaterials()
        {
            return timberList;
        }

        /// <summary>
        /// The comparisons use exact runtime types, so an Item whose type is a subclass of one of
        /// the three classes falls through to Unknown. A null Item makes GetType throw before any
        /// check runs.
        /// </summary>
        private static MaterialType GetMaterialType(Material_type materialType)
        {
            if (materialType == null) throw new ArgumentNullException();
            
            var type = materialType.Item.GetType();
            if(type == null) throw new ArgumentNullException();
            if (type == typeof(Material_typeConcrete)) return MaterialType.Concrete;
            if (type == typeof(Material_typeTimber)) return MaterialType.Timber;
            if (type == typeof(Material_typeSteel)) return MaterialType.Steel;

            return MaterialType.Unknown;
        }

        /// <summary>
        /// The item arrives as object and is cast to Material_type, so any other argument throws
        /// InvalidCastException. Each call creates a fresh Guid with Guid.NewGuid, so property
        /// Guids differ between Convert runs even for identical input.
        /// </summary>
        private Guid GetMaterialProperties(MaterialType materialType, object item)
        {
            var materialTypeCast = (Material_type)item;

            switch (materialType)
            {
                case MaterialType.Concrete:
                    // This cast cannot fail for records passed in by Convert, because materialType
                    // was derived from this same Item's runtime type.
                    var concreteCast = (Material_typeConcrete)materialTypeCast.Item;

                    // Concrete by STRUXML
                    var concrete = new Concrete
                    {
                        Guid = Guid.NewGuid(),
                        CharacteristicCompressiveCylinderStrength = concreteCast.Fck,
                        DesignCompressiveCylinderStrengthUltimate = concreteCast.Fcd_0,
                        DesignCompressiveCylinderStrengthAccident = concreteCast.Fcd_1,
                        CharacteristicCompressiveCubeStrength = concreteCast.Fck_cube,
                        CharacteristicTensionStrength = concreteCast.Fctk,
                        DesignTensionStrengthUltimate = concreteCast.Fctd_0,
                        DesignTensionStrengthAccident = concreteCast.Fctd_1,
                        MeanTensionStrength = concreteCast.Fctm,
                        YieldStrain2 = concreteCast.Epsc2,
                        UltimateStrain2 = concreteCast.Epscu2,
                        YieldStrain3 = concreteCast.Epsc3,
                        UltimateStrain3 = concreteCast.Epscu3,
                        ElasticityModulus = Math.Min(concreteCast.E_0, Math.Min(concreteCast.E_1, concreteCast.E_2)),
                        MeanElasticityModulus = concreteCast.Ecm,
                        ElasticityModulusDesignUltimate = concreteCast.Ecd_0,
                        ElasticityModulusDesignAccident = concreteCast.Ecd_1,
                        RigidityModulus = Math.Min(concreteCast.G_0, Math.Min(concreteCast.G_1, concreteCast.G_2)),
                        PoissonRatio = Math.Min(concreteCast.Nu, Math.Min(concreteCast.Nu_0, Math.Min(concreteCast.Nu_1, concreteCast.Nu_2))),
                        Alpha = Math.Min(concreteCast.Alfa, Math.Min(concreteCast.Alfa_0, Math.Min(concreteCast.Alfa_1, concreteCast.Alfa_2))),
                        Creep = concreteCast.Creep,
                        CreepSLS = concreteCast.Creep_sls,
                        CreepSLF = concreteCast.Creep_slf,
                        CreepSLC = concreteCast.Creep_slc,
                        Shrinkage = concreteCast.Shrinkage,
                        ModificationDynamicAnalysis = concreteCast.Reduction,
                        StabilityReduction = concreteCast.Stability,
                        PartialCoefficientCompressionConcrete = concreteCast.GammaC_0,
                        PartialServiceAccidentCoefficientCompressionConcrete = concreteCast.GammaC_1,
                        PartialCoefficientReinforcement = concreteCast.GammaS_0,
                        PartialServiceAccidentCoefficientReinforcement = concreteCast.GammaS_1,
                        GammaCe = concreteCast.GammaCE,
                        GammaCfi = concreteCast.GammaCfi,
                        GammaSfi = concreteCast.GammaSfi,
                        AlphaCompression = concreteCast.AlfaCc,
                        AlphaTension = concreteCast.AlfaCt,
                        Environment = concreteCast.Environment,
                        Density = concreteCast.Mass
                    };

                    // Adding the object here is what lets a caller resolve the Guid returned on
                    // the next line through GetConcreteMaterials.
                    concreteList.Add(concrete);

                    return concrete.Guid;

                case MaterialType.Steel:
                    var steelCast = (Material_typeSteel)materialTypeCast.Item;

                    // Steel by STRUXML
                    var steel = new Steel
                    {
                        Guid = Guid.NewGuid(),
                        Fyk16 = steelCast.Fyk16,
                        Fyk40 = steelCast.Fyk40,
                        Fyk63 = steelCast.Fyk63,
                        Fyk80 = steelCast.Fyk80,
                        Fyk100 = steelCast.Fyk100,
                        Fyk150 = steelCast.Fyk150,
                        Fyk200 = steelCast.Fyk200,
                        Fyk250 = steelCast.Fyk250,
                        Fyk400 = steelCast.Fyk400,
                        Fuk3 = steelCast.Fuk3,
                        Fuk40 = steelCast.Fuk40,
                        Fuk100 = steelCast.Fuk100,
                        Fuk150 = steelCast.Fuk150,
                        Fuk250 = steelCast.Fuk250,
                        Fuk400 = steelCast.Fuk400,
                        CharacteristicElasticityModulus = steelCast.Ek,
                        PoissonRatio = steelCast.Nu,
                        Density = steelCast.Mass,
                        Alpha = steelCast.Alfa
                    };

                    steelList.Add(steel);

                    return steel.Guid;

                case MaterialType.Timber:
                    var timberCast = (Material_typeTimber) materialTypeCast.Item;

                    // Unlike every other copied field, the two densities are divided by 1000 on
                    // the way in.
                    var timber = new Timber
                    {
                        Guid = Guid.NewGuid(),
                        BendingParallelToGrainCharacteristic = timberCast.Fmk0,
                        BendingPerpendicularToGrainCharacteristic = timberCast.Fmk90,
                        TensionParallelToGrainCharacteristic = timberCast.Ft0k,
                        TensionPerpendicularToGrainCharacteristic = timberCast.Ft90k,
                        CompressionParallelToGrainCharacteristic = timberCast.Fc0k,
                        CompressionPerpendicularToGrainCharacteristic = timberCast.Fc90k,
                        ShearCharacteristic = timberCast.Fvk,
                        ElasticityModulusMeanParallelToGrainMean = timberCast.E0mean,
                        ElasticityModulusMeanPerpendicularToGrainMean = timberCast.E90mean,
                        ElasticityModulusCharacteristic = timberCast.E005,
                        RigidityModulusMean = timberCast.Gmean,
                        RigidityModulusCharacteristic = timberCast.G005,
                        DensityCharacteristic = timberCast.Rhok / 1000,
                        Density = timberCast.Rhomean / 1000,
                    };

                    timberList.Add(timber);

                    return timber.Guid;

                default:
                    // Unknown types add nothing to any list, so Guid.Empty matches no property
                    // object.
                    return Guid.Empty;
            }
        }

        /// <summary>
        /// This builds a new steel instance on each call with fixed values. Its yield values fall
        /// as the suffix grows, from Fyk16 = 355 down to Fyk400 = 263. Its Guid must stay equal to
        /// the MaterialPropertyGuid of the default material in Convert.
        /// </summary>
        private static Steel DefaultDeltaBeamSteelMaterial()
        {
            return new Steel
            {
                Guid = new Guid("35510000-0000-0000-0000-000000000000"),
                Fyk16 = 355,
                Fyk40 = 345,
                Fyk63 = 335,
                Fyk80 = 325,
                Fyk100 = 315,
                Fyk150 = 295,
                Fyk200 = 285,
                Fyk250 = 275,
                Fyk400 = 263,
                Fuk3 = 510,
                Fuk40 = 470,
                Fuk100 = 470,
                Fuk150 = 450,
                Fuk250 = 450,
                Fuk400 = 450,
                CharacteristicElasticityModulus = 210000,
                PoissonRatio = 0.3,
                Density = 7.85,
                Alpha = 0.000012
            };
        }
    }
}
