/*
 * Drives the material section of a properties panel from the current selection of elements.
 * SelectionChanged clears every display value, gathers material guids from physical plates and
 * from the start section of each physical bar, loads those materials and builds a shortened name
 * label with the full list as tooltip. When every loaded material has the same material type, one
 * of SetSteel, SetConcrete or SetTimber loads the matching property records and fills only the
 * values on which all records agree. It finds agreement by counting distinct values. Each property
 * setter raises a change notification only on a real change, and MaterialIsVisible is set last
 * from whether the name label holds text. The expanded state is read from and written back to the
 * settings repository that the unit of work exposes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Common.Builders.Math;
using Common.InversionOfControl.Base;
using Common.Language.MaterialProperties;
using Common.ViewModels.Base;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Material.Types;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.UnitOfWork;

namespace PribeDex.Eyeshot_src.ViewModels.Properties
{
    /// <summary>
    /// View model for the material section of the properties panel. Every value is a display string
    /// that is set only when all selected materials agree on it, and is left null otherwise.
    /// </summary>
    public class MaterialPropertiesViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Source of every repository used here: prefab settings, section materials, materials, and
        /// the concrete, steel and timber property stores. It is set once in the constructor and
        /// read by the MaterialIsExpanded setter and by every fill method.
        /// </summary>
        readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Backing value for the expander state. Unlike the other fields, a change to it is
        /// persisted through the settings repository in the property setter.
        /// </summary>
        bool materialIsExpanded;
        /// <summary>
        /// Recomputed on each SelectionChanged path that reaches the end or an early return after
        /// the names are built, from whether MaterialNames holds text.
        /// </summary>
        bool materialIsVisible;
        /// <summary>
        /// Display string for steel or concrete density in kg/m³, filled only by SetDensity. Like
        /// the other value fields below, it stays null when the selection has no single agreed
        /// value.
        /// </summary>
        string density;
        /// <summary>
        /// Concrete display strings. They are filled only by SetConcrete when the selection is all
        /// concrete.
        /// </summary>
        string characteristicCompressiveCylinderStrength;
        string partialCoefficientCompressionConcrete;
        string partialCoefficientReinforcement;
        /// <summary>
        /// Yield strength of the matched rebars and their safety factors. They are filled only in
        /// the rebar branch of SetSteel.
        /// </summary>
        string characteristicReinforcementStrength;
        string partialCoefficientRebar;
        /// <summary>
        /// Shortened label of the joined material names. Its companion tooltip field holds the
        /// untruncated list.
        /// </summary>
        string materialNames;
        string materialNamesToolTip;
        /// <summary>
        /// Steel display strings. The modulus is filled whenever the selection is all steel, and
        /// the rest only by SetRegularSteel when no anchorage matches.
        /// </summary>
        string modulusOfElasticity;
        string poissonsRatio;
        string characteristicSteelYieldStrength;
        string characteristicSteelYieldStrengthToolTip;
        string characteristicSteelUltimateStrength;
        string characteristicSteelUltimateStrengthToolTip;
        /// <summary>
        /// Timber strength and stiffness display strings, each built with MathTextBuilder and an
        /// MPa unit by SetTimber.
        /// </summary>
        string bendingParallelToGrainCharacteristic;
        string bendingPerpendicularToGrainCharacteristic;
        string tensionParallelToGrainCharacteristic;
        string tensionPerpendicularToGrainCharacteristic;
        string compressionParallelToGrainCharacteristic;
        string compressionPerpendicularToGrainCharacteristic;
        string shearCharacteristic;
        string elasticityModulusMeanParallelToGrainMean;
        /// <summary>
        /// The VariableName fields hold symbol labels built once in the constructor.
        /// SelectionChanged never resets them, unlike the value fields next to them.
        /// </summary>
        string elasticityModulusMeanParallelToGrainMeanVariableName;
        string elasticityModulusMeanPerpendicularToGrainMean;
        string elasticityModulusMeanPerpendicularToGrainMeanVariableName;
        string elasticityModulusCharacteristic;
        string rigidityModulusMean;
        string rigidityModulusMeanVariableName;
        string rigidityModulusCharacteristic;
        /// <summary>
        /// Timber densities in kg/m³, kept apart from the shared Density field that steel and
        /// concrete use.
        /// </summary>
        string densityTimberCharacteristic;
        string densityTimberMean;
        string densityTimberMeanVariableName;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Creates the view model with its unit of work, restores the saved expanded state and
        /// builds the fixed symbol labels. The unit of work must not be null, because the
        /// constructor reads the settings repository through it straight away.
        /// </summary>
        public MaterialPropertiesViewModel(IUnitOfWork unitOfWork)
        {
            // Assigned before MaterialIsExpanded is set, because that setter calls through this
            // field to persist the value.
            this.unitOfWork = unitOfWork;
            // Restore the persisted expanded state when the panel is created.
            MaterialIsExpanded = unitOfWork.PrefabSettingsRepository.GetIsMaterialExpandedEyeshot();

            // Language resources are resolved from the container and used only for the localized
            // subscript text of the symbol labels.
            var materialPropertiesLanguage = IoC.Get<MaterialPropertiesLanguage>();

            // The symbol labels are built once here, since they depend only on the language
            // resources.
            DensityTimberMeanVariableName = new MathTextBuilder()
                .Append("ρ")
                .AppendSubScript(materialPropertiesLanguage.Mean)
                .Build();

            // Builds E with the subscript "0," followed by the localized word for mean. The
            // perpendicular label below differs only in using "90," for the subscript.
            ElasticityModulusMeanParallelToGrainMeanVariableName = new MathTextBuilder()
                .Append("E")
                .AppendSubScript("0,")
                .AppendSubScript(materialPropertiesLanguage.Mean)
                .Build();

            ElasticityModulusMeanPerpendicularToGrainMeanVariableName = new MathTextBuilder()
                .Append("E")
                .AppendSubScript("90,")
                .AppendSubScript(materialPropertiesLanguage.Mean)
                .Build();

            // Builds G with the localized mean subscript, the label shown next to
            // RigidityModulusMean.
            RigidityModulusMeanVariableName = new MathTextBuilder()
                .Append("G")
                .AppendSubScript(materialPropertiesLanguage.Mean)
                .Build();

            DensityTimberMeanVariableName = new MathTextBuilder()
                .Append("ρ")
                .AppendSubScript(materialPropertiesLanguage.Mean)
                .Build();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Bound to the expander of the material section. A stored true value differs from the
        /// field's default false, so the constructor's assignment also writes it back once.
        /// </summary>
        public bool MaterialIsExpanded
        {
            get => materialIsExpanded;

            set
            {
                // Returning on an equal value keeps the repository from being written when a
                // binding repeats the current state.
                if (materialIsExpanded == value)
                    return;

                materialIsExpanded = value;
                OnPropertyChanged();
                // The state is persisted on every real change. Setting an unchanged value returns
                // early and writes nothing.
                unitOfWork.PrefabSettingsRepository.SetIsMaterialExpandedEyeshot(materialIsExpanded);
            }
        }

        /// <summary>
        /// Controls whether the material section is shown. It is not persisted, because
        /// SelectionChanged derives it again for each selection.
        /// </summary>
        public bool MaterialIsVisible
        {
            get => materialIsVisible;

            set
            {
                if (materialIsVisible == value)
                    return;

                materialIsVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The string properties from here on share one pattern: an ordinal comparison skips
        /// unchanged values and only real changes raise a notification.
        /// </summary>
        public string Density
        {
            get => density;

            set
            {
                // string.Equals treats two nulls as equal, so resetting an already null value in
                // SelectionChanged raises no notification.
                if (string.Equals(density, value, StringComparison.Ordinal))
                    return;

                density = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Concrete cylinder strength with an MPa unit. SetConcrete appends it as stored, without
        /// rounding.
        /// </summary>
        public string CharacteristicCompressiveCylinderStrength
        {
            get => characteristicCompressiveCylinderStrength;

            set
            {
                if (string.Equals(characteristicCompressiveCylinderStrength, value, StringComparison.Ordinal))
                    return;

                characteristicCompressiveCylinderStrength = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Concrete compression factor pair. It is filled only when both the design factor and the
        /// service or accidental factor are unique across the selection.
        /// </summary>
        public string PartialCoefficientCompressionConcrete
        {
            get => partialCoefficientCompressionConcrete;

            set
            {
                if (string.Equals(partialCoefficientCompressionConcrete, value, StringComparison.Ordinal))
                    return;

                partialCoefficientCompressionConcrete = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Reinforcement factor pair stored on the concrete material itself. It differs from
        /// PartialCoefficientRebar, which is taken from shells connected to anchorages.
        /// </summary>
        public string PartialCoefficientReinforcement
        {
            get => partialCoefficientReinforcement;

            set
            {
                if (string.Equals(partialCoefficientReinforcement, value, StringComparison.Ordinal))
                    return;

                partialCoefficientReinforcement = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set to a bare number without a unit, rounded to two decimals and formatted with the
        /// current culture.
        /// </summary>
        public string CharacteristicReinforcementStrength
        {
            get => characteristicReinforcementStrength;

            set
            {
                if (string.Equals(characteristicReinforcementStrength, value, StringComparison.Ordinal))
                    return;

                characteristicReinforcementStrength = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Rebar factor pair derived in SetPartialCoefficientRebar from the concrete at each
        /// anchorage end.
        /// </summary>
        public string PartialCoefficientRebar
        {
            get => partialCoefficientRebar;

            set
            {
                if (string.Equals(partialCoefficientRebar, value, StringComparison.Ordinal))
                    return;

                partialCoefficientRebar = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Label text never longer than 22 characters: at most 19 name characters plus the
        /// three-dot suffix.
        /// </summary>
        public string MaterialNames
        {
            get => materialNames;

            set
            {
                if (string.Equals(materialNames, value, StringComparison.Ordinal))
                    return;

                materialNames = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Full comma-separated list of names, shown as the tooltip when the label is cut short.
        /// </summary>
        public string MaterialNamesToolTip
        {
            get => materialNamesToolTip;

            set
            {
                if (string.Equals(materialNamesToolTip, value, StringComparison.Ordinal))
                    return;

                materialNamesToolTip = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Steel modulus rounded to whole MPa. SetSteel fills it before the rebar check, so it
        /// appears with or without rebars.
        /// </summary>
        public string ModulusOfElasticity
        {
            get => modulusOfElasticity;

            set
            {
                if (string.Equals(modulusOfElasticity, value, StringComparison.Ordinal))
                    return;

                modulusOfElasticity = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Formatted with the current culture and without a unit.
        /// </summary>
        public string PoissonsRatio
        {
            get => poissonsRatio;

            set
            {
                if (string.Equals(poissonsRatio, value, StringComparison.Ordinal))
                    return;

                poissonsRatio = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Either one strength or a min to max range in MPa, depending on how far the thickness
        /// bands differ.
        /// </summary>
        public string CharacteristicSteelYieldStrength
        {
            get => characteristicSteelYieldStrength;

            set
            {
                if (string.Equals(characteristicSteelYieldStrength, value, StringComparison.Ordinal))
                    return;

                characteristicSteelYieldStrength = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Either the same text as the yield strength or a multi-line list of the thickness bands.
        /// </summary>
        public string CharacteristicSteelYieldStrengthToolTip
        {
            get => characteristicSteelYieldStrengthToolTip;

            set
            {
                if (string.Equals(characteristicSteelYieldStrengthToolTip, value, StringComparison.Ordinal))
                    return;

                characteristicSteelYieldStrengthToolTip = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Ultimate strength, following the same single value or range rule as the yield strength.
        /// </summary>
        public string CharacteristicSteelUltimateStrength
        {
            get => characteristicSteelUltimateStrength;

            set
            {
                if (string.Equals(characteristicSteelUltimateStrength, value, StringComparison.Ordinal))
                    return;

                characteristicSteelUltimateStrength = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Either a copy of the ultimate strength text or the list of ultimate strength bands by
        /// thickness.
        /// </summary>
        public string CharacteristicSteelUltimateStrengthToolTip
        {
            get => characteristicSteelUltimateStrengthToolTip;

            set
            {
                if (string.Equals(characteristicSteelUltimateStrengthToolTip, value, StringComparison.Ordinal))
                    return;

                characteristicSteelUltimateStrengthToolTip = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Timber values from here to ShearCharacteristic are strengths, each rounded to two
        /// decimals by SetTimber.
        /// </summary>
        public string BendingParallelToGrainCharacteristic
        {
            get => bendingParallelToGrainCharacteristic;

            set
            {
                if (string.Equals(bendingParallelToGrainCharacteristic, value, StringComparison.Ordinal))
                    return;

                bendingParallelToGrainCharacteristic = value;
                OnPropertyChanged();
            }
        }

        public string BendingPerpendicularToGrainCharacteristic
        {
            get => bendingPerpendicularToGrainCharacteristic;

            set
            {
                if (string.Equals(bendingPerpendicularToGrainCharacteristic, value, StringComparison.Ordinal))
                    return;

                bendingPerpendicularToGrainCharacteristic = value;
                OnPropertyChanged();
            }
        }

        public string TensionParallelToGrainCharacteristic
        {
            get => tensionParallelToGrainCharacteristic;

            set
            {
                if (string.Equals(tensionParallelToGrainCharacteristic, value, StringComparison.Ordinal))
                    return;

                tensionParallelToGrainCharacteristic = value;
                OnPropertyChanged();
            }
        }

        public string TensionPerpendicularToGrainCharacteristic
        {
            get => tensionPerpendicularToGrainCharacteristic;

            set
            {
                if (string.Equals(tensionPerpendicularToGrainCharacteristic, value, StringComparison.Ordinal))
                    return;

                tensionPerpendicularToGrainCharacteristic = value;
                OnPropertyChanged();
            }
        }

        public string CompressionParallelToGrainCharacteristic
        {
            get => compressionParallelToGrainCharacteristic;

            set
            {
                if (string.Equals(compressionParallelToGrainCharacteristic, value, StringComparison.Ordinal))
                    return;

                compressionParallelToGrainCharacteristic = value;
                OnPropertyChanged();
            }
        }

        public string CompressionPerpendicularToGrainCharacteristic
        {
            get => compressionPerpendicularToGrainCharacteristic;

            set
            {
                if (string.Equals(compressionPerpendicularToGrainCharacteristic, value, StringComparison.Ordinal))
                    return;

                compressionPerpendicularToGrainCharacteristic = value;
                OnPropertyChanged();
            }
        }

        public string ShearCharacteristic
        {
            get => shearCharacteristic;

            set
            {
                if (string.Equals(shearCharacteristic, value, StringComparison.Ordinal))
                    return;

                shearCharacteristic = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Mean modulus parallel to the grain, rounded to whole MPa. It is shown beside the symbol
        /// label from the constructor.
        /// </summary>
        public string ElasticityModulusMeanParallelToGrainMean
        {
            get => elasticityModulusMeanParallelToGrainMean;

            set
            {
                if (string.Equals(elasticityModulusMeanParallelToGrainMean, value, StringComparison.Ordinal))
                    return;

                elasticityModulusMeanParallelToGrainMean = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Symbol label, set in the constructor. It has a public setter, but nothing in this class
        /// changes it afterwards.
        /// </summary>
        public string ElasticityModulusMeanParallelToGrainMeanVariableName
        {
            get => elasticityModulusMeanParallelToGrainMeanVariableName;

            set
            {
                if (string.Equals(elasticityModulusMeanParallelToGrainMeanVariableName, value, StringComparison.Ordinal))
                    return;

                elasticityModulusMeanParallelToGrainMeanVariableName = value;
                OnPropertyChanged();
            }
        }

        public string ElasticityModulusMeanPerpendicularToGrainMean
        {
            get => elasticityModulusMeanPerpendicularToGrainMean;

            set
            {
                if (string.Equals(elasticityModulusMeanPerpendicularToGrainMean, value, StringComparison.Ordinal))
                    return;

                elasticityModulusMeanPerpendicularToGrainMean = value;
                OnPropertyChanged();
            }
        }

        public string ElasticityModulusMeanPerpendicularToGrainMeanVariableName
        {
            get => elasticityModulusMeanPerpendicularToGrainMeanVariableName;

            set
            {
                if (string.Equals(elasticityModulusMeanPerpendicularToGrainMeanVariableName, value, StringComparison.Ordinal))
                    return;

                elasticityModulusMeanPerpendicularToGrainMeanVariableName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Characteristic timber modulus, rounded to whole MPa.
        /// </summary>
        public string ElasticityModulusCharacteristic
        {
            get => elasticityModulusCharacteristic;

            set
            {
                if (string.Equals(elasticityModulusCharacteristic, value, StringComparison.Ordinal))
                    return;

                elasticityModulusCharacteristic = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Mean shear modulus of timber, rounded to whole MPa.
        /// </summary>
        public string RigidityModulusMean
        {
            get => rigidityModulusMean;

            set
            {
                if (string.Equals(rigidityModulusMean, value, StringComparison.Ordinal))
                    return;

                rigidityModulusMean = value;
                OnPropertyChanged();
            }
        }

        public string RigidityModulusMeanVariableName
        {
            get => rigidityModulusMeanVariableName;

            set
            {
                if (string.Equals(rigidityModulusMeanVariableName, value, StringComparison.Ordinal))
                    return;

                rigidityModulusMeanVariableName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Characteristic shear modulus. SetTimber never assigns it, so after each reset it stays
        /// null.
        /// </summary>
        public string RigidityModulusCharacteristic
        {
            get => rigidityModulusCharacteristic;

            set
            {
                if (string.Equals(rigidityModulusCharacteristic, value, StringComparison.Ordinal))
                    return;

                rigidityModulusCharacteristic = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Characteristic timber density after the ×1000 scaling in SetTimber.
        /// </summary>
        public string DensityTimberCharacteristic
        {
            get => densityTimberCharacteristic;

            set
            {
                if (string.Equals(densityTimberCharacteristic, value, StringComparison.Ordinal))
                    return;

                densityTimberCharacteristic = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Mean timber density, taken from the timber record's Density field.
        /// </summary>
        public string DensityTimberMean
        {
            get => densityTimberMean;

            set
            {
                if (string.Equals(densityTimberMean, value, StringComparison.Ordinal))
                    return;

                densityTimberMean = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Symbol label for the mean density, built in the constructor.
        /// </summary>
        public string DensityTimberMeanVariableName
        {
            get => densityTimberMeanVariableName;

            set
            {
                if (string.Equals(densityTimberMeanVariableName, value, StringComparison.Ordinal))
                    return;

                densityTimberMeanVariableName = value;
                OnPropertyChanged();
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Entry point for a new selection. The rebars argument is enumerated only in the steel
        /// branch, where a null value would throw.
        /// </summary>
        public void SelectionChanged(List<IElementDefinition<Domain.Models.Dimension.Mark.IElementMark>> elementSelection, IEnumerable<IAnchorage> rebars)
        {
            // Clear every value first so that nothing from the previous selection remains. A field
            // that is not set again below stays null, for example when the selected materials
            // disagree on that value.
            MaterialNames = null;
            Density = null;
            CharacteristicCompressiveCylinderStrength = null;
            PartialCoefficientCompressionConcrete = null;
            PartialCoefficientReinforcement = null;
            PartialCoefficientRebar = null;
            CharacteristicReinforcementStrength = null;
            ModulusOfElasticity = null;
            PoissonsRatio = null;
            CharacteristicSteelYieldStrength = null;
            CharacteristicSteelYieldStrengthToolTip = null;
            CharacteristicSteelUltimateStrength = null;
            CharacteristicSteelUltimateStrengthToolTip = null;
            BendingParallelToGrainCharacteristic = null;
            BendingPerpendicularToGrainCharacteristic = null;
            TensionParallelToGrainCharacteristic = null;
            TensionPerpendicularToGrainCharacteristic = null;
            CompressionParallelToGrainCharacteristic = null;
            CompressionPerpendicularToGrainCharacteristic = null;
            ShearCharacteristic = null;
            ElasticityModulusMeanParallelToGrainMean = null;
            ElasticityModulusMeanPerpendicularToGrainMean = null;
            ElasticityModulusCharacteristic = null;
            RigidityModulusMean = null;
            RigidityModulusCharacteristic = null;
            DensityTimberCharacteristic = null;
            DensityTimberMean = null;

            // A null selection returns right after the reset, so every value field is left null.
            if (elementSelection == null)
                return;

            // Plates contribute their single material guid.
            var plateMaterials = elementSelection
                .Where(x => x.Mark.IsPhysicalPlane())
                .Select(x => x.CastMark<Domain.Models.Dimension.Mark.Slabs.ISlabMark>().Material);

            // Bars contribute every material found in their start section, so a composite section
            // adds several guids.
            var beamMaterials = elementSelection
                .Where(x => x.Mark.IsPhysicalBar())
                .Select(x => x.CastMark<IBarMark>())
                .SelectMany(x => unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(x.StartSection));

            // The deferred plate and bar queries run during these AddRange calls, so the section
            // repository is queried once per physical bar here.
            var materialGuids = new List<Guid>();
            materialGuids.AddRange(plateMaterials);
            materialGuids.AddRange(beamMaterials);

            // The material type is counted after loading, so duplicates of one type still count as
            // a single type.
            var materials = unitOfWork.MaterialRepository.Get(materialGuids).ToList();
            // This count is zero only when no material loaded. The empty-builder check below
            // handles that case before the count is used.
            int materialTypeCount = materials
                .Select(x => x.MaterialType)
                .Distinct()
                .Count();

            // Each name is followed by ", ", so even a material with an empty name adds two
            // characters. The builder is therefore empty only when no material was loaded.
            var sb = new StringBuilder();
            foreach (var material in materials)
                sb.Append(material.Name).Append(", ");

            // An empty builder means no materials were found. MaterialNames was reset to null
            // above, so this hides the panel.
            if (sb.Length < 1)
            {
                MaterialIsVisible = !string.IsNullOrEmpty(MaterialNames);
                return;
            }

            // Drop the trailing ", " that the loop appends after the last name. The full list is
            // kept as the tooltip.
            MaterialNamesToolTip = sb.Remove(sb.Length - 2, 2).ToString();
            // Names longer than 18 characters are cut to their first 19 characters with "..."
            // appended. For example, a 30-character list shows as 19 characters plus "..." (22 in
            // all). Shorter lists show unchanged.
            MaterialNames = MaterialNamesToolTip.Substring(0, 18 < MaterialNamesToolTip.Length ? Math.Min(MaterialNamesToolTip.Length, 19) : MaterialNamesToolTip.Length) + (18 < MaterialNamesToolTip.Length ? "..." : "");

            // If the selection mixes material types, only the names are shown, because no single
            // property set applies.
            if (materialTypeCount != 1)
            {
                MaterialIsVisible = !string.IsNullOrEmpty(MaterialNames);
                return;
            }

            // Every material has this type at this point, so the first one stands for the whole
            // group.
            var materialType = materials.First().MaterialType;
            // Deferred projection. Each Set method enumerates it once, when it loads the matching
            // property records.
            var materialsPropertyGuids = materials.Select(x => x.MaterialPropertyGuid);
            // The four steel variants share one branch, because each loads from the steel property
            // repository.
            switch (materialType)
            {
                case Domain.DataTransferObject.Enums.MaterialType.Steel:
                case Domain.DataTransferObject.Enums.MaterialType.SteelRolled:
                case Domain.DataTransferObject.Enums.MaterialType.SteelColdWorked:
                case Domain.DataTransferObject.Enums.MaterialType.SteelWelded:
                    // Steel also receives the selection and the anchorages, because the rebar
                    // values depend on which selected elements carry anchorages.
                    SetSteel(materialsPropertyGuids, elementSelection, rebars);
                    break;

                case Domain.DataTransferObject.Enums.MaterialType.Concrete:
                    // Concrete needs only the property guids; its reinforcement factors come from
                    // the concrete records themselves.
                    SetConcrete(materialsPropertyGuids);
                    break;

                case Domain.DataTransferObject.Enums.MaterialType.Timber:
                    // Timber also needs only the property guids, and fills none of the shared
                    // steel or concrete fields.
                    SetTimber(materialsPropertyGuids);
                    break;

                case Domain.DataTransferObject.Enums.MaterialType.Unknown:
                default:
                    // MaterialType.Unknown and any unlisted type throw, so a new enum member must get
                    // a case here.
                    throw new ArgumentOutOfRangeException();
            }

            // Reached only for a single material type. The panel is shown when the joined names
            // are not empty.
            MaterialIsVisible = !string.IsNullOrEmpty(MaterialNames);
        }

        /// <summary>
        /// Fills the concrete fields. Each field is set only if the selected concretes share that
        /// value.
        /// </summary>
        void SetConcrete(IEnumerable<Guid> materialsPropertyGuids)
        {
            // Loads one concrete record per property guid. Distinct then collapses equal values,
            // so several identical concretes count as one.
            var concreteMaterial = unitOfWork.ConcreteMaterialRepository.Get(materialsPropertyGuids).ToList();

            // Passed on as a deferred distinct query, which SetDensity enumerates once.
            var density = concreteMaterial.Select(x => x.Density).Distinct();
            SetDensity(density);

            // Agreement is decided by exact double equality. For example, 30 and 30.0001 give two
            // values and leave the field null.
            var characteristicCompressiveCylinderStrength = concreteMaterial.Select(x => x.CharacteristicCompressiveCylinderStrength).Distinct().ToList();
            if (characteristicCompressiveCylinderStrength.Count == 1)
                CharacteristicCompressiveCylinderStrength = new MathTextBuilder().Append(characteristicCompressiveCylinderStrength.First()).AppendUnit(" MPa").Build();

            var partialCoefficientCompressionConcrete = concreteMaterial.Select(x => x.PartialCoefficientCompressionConcrete).Distinct().ToList();
            var partialServiceAccidentCoefficientCompressionConcrete =
                concreteMaterial.Select(x => x.PartialServiceAccidentCoefficientCompressionConcrete).Distinct().ToList();

            // Both the design factor and the service/accidental factor must be unique. They are
            // shown as a pair, for example "1.50 | 1.20".
            if (partialCoefficientCompressionConcrete.Count == 1 && partialServiceAccidentCoefficientCompressionConcrete.Count == 1)
                PartialCoefficientCompressionConcrete = string.Format("{0:0.00} | {1:0.00}", partialCoefficientCompressionConcrete.First(), partialServiceAccidentCoefficientCompressionConcrete.First());

            // Same pairing rule as the compression factors, applied to the reinforcement factors
            // stored on the concrete.
            var partialCoefficientReinforcement = concreteMaterial.Select(x => x.PartialCoefficientReinforcement).Distinct().ToList();
            var partialServiceAccidentCoefficientReinforcement = concreteMaterial.Select(x => x.PartialServiceAccidentCoefficientReinforcement).Distinct().ToList();
            if (partialCoefficientReinforcement.Count == 1 && partialServiceAccidentCoefficientReinforcement.Count == 1)
                PartialCoefficientReinforcement = string.Format("{0:0.00} | {1:0.00}", partialCoefficientReinforcement.First(), partialServiceAccidentCoefficientReinforcement.First());
        }

        /// <summary>
        /// Fills the steel fields. When the selected elements carry rebars, rebar data is shown
        /// instead of the plain steel strengths.
        /// </summary>
        void SetSteel(IEnumerable<Guid> materialsPropertyGuids, IReadOnlyCollection<IElementDefinition<Domain.Models.Dimension.Mark.IElementMark>> elements, IEnumerable<IAnchorage> rebars)
        {
            // Loads the steel property records. They feed density and modulus here, and the
            // Poisson's ratio and strengths only when no anchorage matches.
            var steelMaterials = unitOfWork.SteelMaterialRepositoryRepository.Get(materialsPropertyGuids).ToList();

            var density = steelMaterials.Select(x => x.Density).Distinct();
            SetDensity(density);

            // The modulus is compared unrounded and rounded only for display. So 210000.2 and
            // 210000 count as two values and leave the field null, though both would show as
            // 210000.
            var moduliOfElasticity = steelMaterials.Select(x => x.CharacteristicElasticityModulus).Distinct().ToList();
            if (moduliOfElasticity.Count == 1)
                ModulusOfElasticity = new MathTextBuilder().Append(Math.Round(moduliOfElasticity.First(), 0)).AppendUnit(" MPa").Build();

            // Keeps the anchorages whose truss element guid matches a selected element. For
            // example, with three selected bars and anchorages on only two of them, two match, the
            // count check fails and neither the rebar nor the plain steel values are shown.
            var rebarSelection = rebars.Where(x => elements.Select(element => element.Element.Guid).Contains(x.Truss.Element.Guid)).ToList();
            // Rebar data is shown only when every selected element has a matched anchorage,
            // compared by count.
            if (rebarSelection.Any() && rebarSelection.Count == elements.Count)
            {
                // Factors come from the connected shell concrete, not from the steel records
                // loaded above.
                SetPartialCoefficientRebar(rebarSelection);

                // One yield strength per matched anchorage, compared exactly and rounded only when
                // a single value remains.
                var reinforcementStrengths = rebarSelection.Select(x => x.GetCharacteristicYieldStrength()).Distinct().ToList();

                if (reinforcementStrengths.Count == 1)
                    CharacteristicReinforcementStrength = Math.Round(reinforcementStrengths.First(), 2).ToString(CultureInfo.CurrentCulture);
            }

            // Once any rebar matches, the plain steel fields (Poisson's ratio, yield and ultimate
            // strength) are skipped, even when not every element matched.
            if (rebarSelection.Any())
                return;

            // Reached only when no anchorage matched the selection.
            SetRegularSteel(steelMaterials);
        }

        /// <summary>
        /// Derives the rebar safety factors from the concrete of the shell elements each anchorage
        /// connects to.
        /// </summary>
        void SetPartialCoefficientRebar(IReadOnlyCollection<IAnchorage> rebarSelection)
        {
            // Collects every start and end connection guid. The set drops repeats when several
            // anchorages meet the same shell.
            var connectedConcreteElements = new HashSet<Guid>();
            foreach (var anchorage in rebarSelection)
            {
                connectedConcreteElements.Add(anchorage.StartConnectedElementGuid);
                connectedConcreteElements.Add(anchorage.EndConnectedElementGuid);
            }

            // Guid.Empty is removed so that it is never matched against an element. An anchorage
            // end with no connection carries this value.
            connectedConcreteElements.Remove(Guid.Empty);

            // Shell marks are resolved from the container and filtered to those that an anchorage
            // end connects to.
            var slabsFromModel = IoC.Get<IElementJoinedMarkService>()
                .GetPhysicalShellMarks()
                .Where(x => connectedConcreteElements.Contains(x.Element.Guid));

            // Maps a shell element guid to its concrete record. Add throws on a repeated key, so
            // each shell element may appear only once among the shell marks.
            IDictionary<Guid, IConcrete> concreteFromElement = new Dictionary<Guid, IConcrete>();

            foreach (var slab in slabsFromModel)
            {
                Guid slabMaterialGuid = slab.Mark.Material;
                // Each connected shell's material is loaded on its own to check its type before
                // its concrete record is fetched.
                var material = unitOfWork.MaterialRepository.Get(slabMaterialGuid);

                // Shells whose material is not concrete are ignored, so a rebar end attached to
                // one contributes no factor.
                if (material.MaterialType == Domain.DataTransferObject.Enums.MaterialType.Concrete)
                    concreteFromElement.Add(slab.Element.Guid, unitOfWork.ConcreteMaterialRepository.Get(material.MaterialPropertyGuid));
            }

            // These sets gather the governing value of each rebar, so equal values from different
            // rebars collapse into one entry.
            var partialCoefficientReinforcements = new HashSet<double>();
            var partialServiceAccidentCoefficientReinforcements = new HashSet<double>();

            foreach (var anchorage in rebarSelection)
            {
                // Per-rebar lists holding zero, one or two values, depending on how many ends
                // reach a concrete shell.
                var tempPartialCoefficientReinforcements = new List<double>();
                var tempPartialServiceAccidentCoefficientReinforcements = new List<double>();
                // FirstOrDefault on the dictionary gives a default pair with a null Value when the
                // element is absent, which the null checks below rely on.
                var startConcrete = concreteFromElement.FirstOrDefault(x => x.Key == anchorage.StartConnectedElementGuid).Value;
                var endConcrete = concreteFromElement.FirstOrDefault(x => x.Key == anchorage.EndConnectedElementGuid).Value;
                if (startConcrete != null)
                {
                    tempPartialCoefficientReinforcements.Add(startConcrete.PartialCoefficientReinforcement);
                    tempPartialServiceAccidentCoefficientReinforcements.Add(startConcrete.PartialServiceAccidentCoefficientReinforcement);
                }

                if (endConcrete != null)
                {
                    tempPartialCoefficientReinforcements.Add(endConcrete.PartialCoefficientReinforcement);
                    tempPartialServiceAccidentCoefficientReinforcements.Add(endConcrete.PartialServiceAccidentCoefficientReinforcement);
                }

                // For each rebar, the larger factor of its two ends governs. For example, ends at
                // 1.15 and 1.50 give 1.50. The field is set only if every rebar ends up with the
                // same governing pair.
                if (0 < tempPartialCoefficientReinforcements.Count)
                    partialCoefficientReinforcements.Add(tempPartialCoefficientReinforcements.Max());

                if (0 < tempPartialServiceAccidentCoefficientReinforcements.Count)
                    partialServiceAccidentCoefficientReinforcements.Add(tempPartialServiceAccidentCoefficientReinforcements.Max());
            }

            // A rebar with no concrete at either end adds nothing, so it does not block agreement
            // among the others. If no rebar reaches concrete, both sets stay empty and the field
            // stays null.
            if (partialCoefficientReinforcements.Count == 1 && partialServiceAccidentCoefficientReinforcements.Count == 1)
            {
                // Shown as "design | service/accidental", for example "1.15 | 1.00".
                PartialCoefficientRebar = string.Format("{0:0.00} | {1:0.00}",
                    partialCoefficientReinforcements.First(),
                    partialServiceAccidentCoefficientReinforcements.First());
            }
        }

        /// <summary>
        /// Fills the Poisson's ratio and the thickness-banded yield and ultimate strengths for
        /// plain steel. The collection must not be empty, since First throws on an empty sequence.
        /// </summary>
        void SetRegularSteel(IReadOnlyCollection<ISteel> steel)
        {
            var firstSteel = steel.First();
            // PoissonsRatio is set only when all the steels share one ratio, so reading it from
            // the first steel gives that shared value.
            var poissonRatios = steel.Select(x => x.PoissonRatio).Distinct().ToList();
            if (poissonRatios.Count == 1)
                PoissonsRatio = firstSteel.PoissonRatio.ToString(CultureInfo.CurrentCulture);

            // The thickness-banded strengths are read from the first steel only, which is valid
            // because this check passes only when all the selected steels agree.
            if (firstSteel.IsYieldStrengthEqual(steel))
            {
                // Range across the yield strength bands of the first steel. Both ends appear in
                // the label when they differ.
                var min = firstSteel.GetMinimumYieldStrength();
                var max = firstSteel.GetMaximumYieldStrength();

                // Minimum and maximum within 0.1 MPa are treated as one value, and the tooltip
                // repeats it. Otherwise the range is shown and the tooltip lists the value for
                // each thickness band.
                if (Math.Abs(min - max) < 0.1)
                {
                    CharacteristicSteelYieldStrength = new MathTextBuilder().Append(min).AppendUnit(" MPa").Build();
                    CharacteristicSteelYieldStrengthToolTip = CharacteristicSteelYieldStrength;
                }
                else
                {
                    // Range label with min and max each followed by MPa. For example, bands from
                    // 215 to 275 MPa give a label with 215 MPa, a dash and 275 MPa.
                    CharacteristicSteelYieldStrength = new MathTextBuilder().Append(min).AppendUnit(" MPa - ").Append(max).AppendUnit(" MPa").Build();
                    // Nine lines, one per thickness band from below 16 mm up to 400 mm. Each line
                    // pairs the range in mm with the first steel's Fyk value for that band.
                    CharacteristicSteelYieldStrengthToolTip = new MathTextBuilder()
                        .Append("t < 16").AppendUnit(" mm").AppendEqual().Append(firstSteel.Fyk16).AppendUnit(" MPa").AppendLine()
                        .Append("16").AppendUnit(" mm ¸ ").Append("t ¸ ").Append("40").AppendUnit(" mm").AppendEqual().Append(firstSteel.Fyk40).AppendUnit(" MPa").AppendLine()
                        .Append("40").AppendUnit(" mm ¸ ").Append("t ¸ ").Append("63").AppendUnit(" mm").AppendEqual().Append(firstSteel.Fyk63).AppendUnit(" MPa").AppendLine()
                        .Append("63").AppendUnit(" mm ¸ ").Append("t ¸ ").Append("80").AppendUnit(" mm").AppendEqual().Append(firstSteel.Fyk80).AppendUnit(" MPa").AppendLine()
                        .Append("80").AppendUnit(" mm ¸ ").Append("t ¸ ").Append("100").AppendUnit(" mm").AppendEqual().Append(firstSteel.Fyk100).AppendUnit(" MPa").AppendLine()
                        .Append("100").AppendUnit(" mm ¸ ").Append("t ¸ ").Append("150").AppendUnit(" mm").AppendEqual().Append(firstSteel.Fyk150).AppendUnit(" MPa").AppendLine()
                        .Append("150").AppendUnit(" mm ¸ ").Append("t ¸ ").Append("200").AppendUnit(" mm").AppendEqual().Append(firstSteel.Fyk200).AppendUnit(" MPa").AppendLine()
                        .Append("200").AppendUnit(" mm ¸ ").Append("t ¸ ").Append("250").AppendUnit(" mm").AppendEqual().Append(firstSteel.Fyk250).AppendUnit(" MPa").AppendLine()
                        .Append("250").AppendUnit(" mm ¸ ").Append("t ¸ ").Append("400").AppendUnit(" mm").AppendEqual().Append(firstSteel.Fyk400).AppendUnit(" MPa").Build();
                }
            }

            // Same scheme as the yield strength, using the ultimate strength bands.
            if (firstSteel.IsUltimateStrengthEqual(steel))
            {
                // Range across the ultimate strength bands of the first steel, handled with the
                // same 0.1 MPa tolerance as the yield range.
                var min = firstSteel.GetMinimumUltimateStrength();
                var max = firstSteel.GetMaximumUltimateStrength();
                if (Math.Abs(min - max) < 0.1)
                {
                    CharacteristicSteelUltimateStrength = new MathTextBuilder().Append(min).AppendUnit(" MPa").Build();
                    CharacteristicSteelUltimateStrengthToolTip = CharacteristicSteelUltimateStrength;
                }
                else
                {
                    CharacteristicSteelUltimateStrength = new MathTextBuilder().Append(min).AppendUnit(" MPa - ").Append(max).AppendUnit(" MPa").Build();
                    // Six lines: below 3 mm, then bands ending at 40, 100, 150, 250 and 400 mm,
                    // each with the first steel's Fuk value.
                    CharacteristicSteelUltimateStrengthToolTip = new MathTextBuilder()
                        .Append("t < 3").AppendUnit(" mm").AppendEqual().Append(firstSteel.Fuk3).AppendUnit(" MPa").AppendLine()
                        .Append("3").AppendUnit(" mm ¸ ").Append("t ¸ ").Append("40").AppendUnit(" mm").AppendEqual().Append(firstSteel.Fuk40).AppendUnit(" MPa").AppendLine()
                        .Append("40").AppendUnit(" mm ¸ ").Append("t ¸ ").Append("100").AppendUnit(" mm").AppendEqual().Append(firstSteel.Fuk100).AppendUnit(" MPa").AppendLine()
                        .Append("100").AppendUnit(" mm ¸ ").Append("t ¸ ").Append("150").AppendUnit(" mm").AppendEqual().Append(firstSteel.Fuk150).AppendUnit(" MPa").AppendLine()
                        .Append("150").AppendUnit(" mm ¸ ").Append("t ¸ ").Append("250").AppendUnit(" mm").AppendEqual().Append(firstSteel.Fuk250).AppendUnit(" MPa").AppendLine()
                        .Append("250").AppendUnit(" mm ¸ ").Append("t ¸ ").Append("400").AppendUnit(" mm").AppendEqual().Append(firstSteel.Fuk400).AppendUnit(" MPa").Build();
                }
            }
        }

        /// <summary>
        /// Fills the timber fields. Each field is set only when all selected timbers agree on it.
        /// Strengths are rounded to 2 decimals and moduli to whole MPa.
        /// </summary>
        void SetTimber(IEnumerable<Guid> materialsPropertyGuids)
        {
            // Loads the timber records. Every value is compared unrounded and rounded only for
            // display, so 24.001 and 24.0 leave a field null though both would show as 24.
            var timberMaterials = unitOfWork.TimberMaterialRepository.Get(materialsPropertyGuids).ToList();

            // Strengths use two decimals. For example, 24.456 shows as 24.46 MPa.
            var bendingParallelToGrainCharacteristics = timberMaterials.Select(x => x.BendingParallelToGrainCharacteristic).Distinct().ToList();
            if (bendingParallelToGrainCharacteristics.Count == 1)
                BendingParallelToGrainCharacteristic = new MathTextBuilder().Append(Math.Round(bendingParallelToGrainCharacteristics.First(), 2)).AppendUnit(" MPa").Build();

            var bendingPerpendicularToGrainCharacteristics = timberMaterials.Select(x => x.BendingPerpendicularToGrainCharacteristic).Distinct().ToList();
            if (bendingPerpendicularToGrainCharacteristics.Count == 1)
                BendingPerpendicularToGrainCharacteristic = new MathTextBuilder().Append(Math.Round(bendingPerpendicularToGrainCharacteristics.First(), 2)).AppendUnit(" MPa").Build();

            var tensionParallelToGrainCharacteristics = timberMaterials.Select(x => x.TensionParallelToGrainCharacteristic).Distinct().ToList();
            if (tensionParallelToGrainCharacteristics.Count == 1)
                TensionParallelToGrainCharacteristic = new MathTextBuilder().Append(Math.Round(tensionParallelToGrainCharacteristics.First(), 2)).AppendUnit(" MPa").Build();

            var tensionPerpendicularToGrainCharacteristics = timberMaterials.Select(x => x.TensionPerpendicularToGrainCharacteristic).Distinct().ToList();
            if (tensionPerpendicularToGrainCharacteristics.Count == 1)
                TensionPerpendicularToGrainCharacteristic = new MathTextBuilder().Append(Math.Round(tensionPerpendicularToGrainCharacteristics.First(), 2)).AppendUnit(" MPa").Build();

            var compressionParallelToGrainCharacteristics = timberMaterials.Select(x => x.CompressionParallelToGrainCharacteristic).Distinct().ToList();
            if (compressionParallelToGrainCharacteristics.Count == 1)
                CompressionParallelToGrainCharacteristic = new MathTextBuilder().Append(Math.Round(compressionParallelToGrainCharacteristics.First(), 2)).AppendUnit(" MPa").Build();

            var compressionPerpendicularToGrainCharacteristics = timberMaterials.Select(x => x.CompressionPerpendicularToGrainCharacteristic).Distinct().ToList();
            if (compressionPerpendicularToGrainCharacteristics.Count == 1)
                CompressionPerpendicularToGrainCharacteristic = new MathTextBuilder().Append(Math.Round(compressionPerpendicularToGrainCharacteristics.First(), 2)).AppendUnit(" MPa").Build();

            var shearCharacteristics = timberMaterials.Select(x => x.ShearCharacteristic).Distinct().ToList();
            if (shearCharacteristics.Count == 1)
                ShearCharacteristic = new MathTextBuilder().Append(Math.Round(shearCharacteristics.First(), 2)).AppendUnit(" MPa").Build();

            // Moduli are rounded to whole MPa. For example, 11000.4 shows as 11000 MPa.
            var elasticityModulusMeanParallelToGrainMeans = timberMaterials.Select(x => x.ElasticityModulusMeanParallelToGrainMean).Distinct().ToList();
            if (elasticityModulusMeanParallelToGrainMeans.Count == 1)
                ElasticityModulusMeanParallelToGrainMean = new MathTextBuilder().Append(Math.Round(elasticityModulusMeanParallelToGrainMeans.First(), 0)).AppendUnit(" MPa").Build();

            var elasticityModulusMeanPerpendicularToGrainMeans = timberMaterials.Select(x => x.ElasticityModulusMeanPerpendicularToGrainMean).Distinct().ToList();
            if (elasticityModulusMeanPerpendicularToGrainMeans.Count == 1)
                ElasticityModulusMeanPerpendicularToGrainMean = new MathTextBuilder().Append(Math.Round(elasticityModulusMeanPerpendicularToGrainMeans.First(), 0)).AppendUnit(" MPa").Build();

            var elasticityModulusCharacteristic = timberMaterials.Select(x => x.ElasticityModulusCharacteristic).Distinct().ToList();
            if (elasticityModulusCharacteristic.Count == 1)
                ElasticityModulusCharacteristic = new MathTextBuilder().Append(Math.Round(elasticityModulusCharacteristic.First(), 0)).AppendUnit(" MPa").Build();

            var characteristics = timberMaterials.Select(x => x.DensityCharacteristic).Distinct().ToList();
            // The stored value is scaled by 1000 for display. For example, 0.35 shows as 350
            // kg/m³.
            if (characteristics.Count == 1)
                DensityTimberCharacteristic = new MathTextBuilder().Append(Math.Round(characteristics.First() * 1000.0, 0)).AppendUnit(" kg/m").AppendUnitSuperscript("3").Build();

            // Mean density uses the same ×1000 scaling as the characteristic density. For example,
            // 0.42 becomes 420 kg/m³.
            var densityTimbers = timberMaterials.Select(x => x.Density).Distinct().ToList();
            if (densityTimbers.Count == 1)
                DensityTimberMean = new MathTextBuilder().Append(Math.Round(densityTimbers.First() * 1000.0, 0)).AppendUnit(" kg/m").AppendUnitSuperscript("3").Build();
        }

        /// <summary>
        /// Shared by SetSteel and SetConcrete. It leaves Density null unless exactly one distinct
        /// value arrives, and that includes the case where none arrive. For example, two records at
        /// 7.85 give one distinct value, shown as 7850 kg/m³.
        /// </summary>
        void SetDensity(IEnumerable<double> density)
        {
            // The argument is enumerated once into an array to avoid re-running a deferred query.
            // Callers pass distinct values, so a count of one means all the materials share one
            // density.
            var densityArray = density as double[] ?? density.ToArray();
            // Density is multiplied by 1000 for the kg/m³ label. For example, 2.5 shows as 2500
            // kg/m³.
            if (densityArray.Count() == 1)
                Density = new MathTextBuilder().Append(Math.Round(densityArray.First() * 1000.0, 0)).AppendUnit(" kg/m").AppendUnitSuperscript("3").Build();
        }

        #endregion Methods
    }
}
