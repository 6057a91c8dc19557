/*
 * Builds tooltip text that lists material properties for a slab mark, a bar mark or an anchorage,
 * and returns it as a StringBuilder. Each public overload first stores the load combination in
 * shared state. BuildMaterialInformation then starts a new text builder headed by the localized
 * material-properties label. CreateMaterialProperties appends an underlined type heading and the
 * lines for that type: name or yield strengths for steel, compressive strengths for concrete, then
 * density in every case. The helpers all write into the current materialProperties builder, so
 * they only work after BuildMaterialInformation has set it.
 */
#region

using System;
using System.Linq;
using System.Text;
using DataStructureDimension.Enums;
using FluentPDF.File;
using FluentPDF.Text.Regular;
using Domain.DataTransferObject.Enums;
using Domain.Language.Printing;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Material;
using Domain.UnitOfWork;
using IBarMark = Domain.Models.Dimension.Mark.Bars.IBarMark;

#endregion

namespace PrefabPrint.Print.Material
{
    public class PdfMaterialToolTip
    {
        private readonly Domain.Services.Material.IMaterialService materialService;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PrintingLanguage printingLanguage;
        private readonly IUnitOfWork unitOfWork;

        /// <summary>
        /// Replaced on every BuildMaterialInformation call; the private helpers append to whichever
        /// builder is current.
        /// </summary>
        private IRegularTextBuilder materialProperties;

        /// <summary>
        /// Set by each public overload before building, and read later by ConcreteProperties and
        /// DesignYieldStrength.
        /// </summary>
        protected Guid LoadCombinationGuid;

        public PdfMaterialToolTip(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork, Domain.Services.Material.IMaterialService materialService, PrintingLanguage printingLanguage)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
            this.materialService = materialService;
            this.printingLanguage = printingLanguage;
        }
        public StringBuilder MaterialInformation(ISlabMark slabMark, Guid loadCombinationGuid)
        {
            LoadCombinationGuid = loadCombinationGuid;
            return BuildMaterialInformation(slabMark.Material);
        }

        public StringBuilder MaterialInformation(IBarMark barMark, Guid loadCombinationGuid)
        {
            LoadCombinationGuid = loadCombinationGuid;
            // Distinct drops repeated materials and ordering by Name keeps the sections in a
            // stable order; an empty result returns an empty StringBuilder.
            IOrderedEnumerable<IMaterial> materials = materialService.GetMaterials(barMark).Distinct().OrderBy(x => x.Name);
            StringBuilder materialProperties = new StringBuilder();

            bool first = true;

            foreach (IMaterial material in materials)
            {
                // A line break goes before every section except the first, so sections are
                // separated without a trailing break.
                if (!first)
                    materialProperties.AppendLine();

                // Each material gets its own text builder, and its finished text is concatenated
                // here.
                materialProperties.Append(BuildMaterialInformation(material.Guid));
                first = false;
            }

            return materialProperties;
        }

        public StringBuilder MaterialInformation(IAnchorage anchorage, Guid loadCombinationGuid)
        {
            LoadCombinationGuid = loadCombinationGuid;
            var materials = materialService.GetMaterials(anchorage.Truss.Mark);

            // First throws if the service returns no materials; only that first material is
            // described, and the anchorage is passed so steel shows yield strengths instead of the
            // name.
            return BuildMaterialInformation(materials.First().Guid, anchorage);
        }

        private StringBuilder BuildMaterialInformation(Guid materialGuid, IAnchorage anchorage = null)
        {
            // Creating a new builder here keeps text from an earlier call out of this result.
            materialProperties = pdfBuilder.Add.Text(printingLanguage.MaterialProperties);

            CreateMaterialProperties(materialGuid, anchorage);
            return materialProperties.GetStringBuilder();
        }

        private void CreateMaterialProperties(Guid materialGuid, IAnchorage anchorage = null)
        {
            var material = unitOfWork.MaterialRepository.Get(materialGuid);
            // Material types not listed below throw ArgumentOutOfRangeException rather than
            // producing a partial tooltip.
            switch (material.MaterialType)
            {
                case MaterialType.Steel:
                case MaterialType.SteelRolled:
                case MaterialType.SteelColdWorked:
                case MaterialType.SteelWelded:
                    materialProperties.Append(", Stål").TextStyle.UnderLine().Return().AppendLine();
                    SteelProperties(material, anchorage);
                    break;
                case MaterialType.Concrete:
                    materialProperties.Append(", Beton").TextStyle.UnderLine().Return().AppendLine();
                    ConcreteProperties(material);
                    break;
                case MaterialType.Timber:
                    materialProperties.Append(", Træ").TextStyle.UnderLine().Return().AppendLine();
                    TimberProperties(material);
                    
                    // Only the timber section ends with two extra line breaks; the steel and
                    // concrete sections end right after the density.
                    materialProperties.AppendLine();
                    materialProperties.AppendLine();
                    
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void SteelProperties(IMaterial material, IAnchorage anchorage)
        {
            var steel = materialService.GetSteel(material);
            // Without an anchorage the steel section shows only the material name; with one, the
            // yield strength lines replace the name.
            if (anchorage == null)
            {
                materialProperties.Append(material.Name);
                materialProperties.AppendLine();
            }
            else
            {
                YieldStrength(steel, anchorage);
            }
            Density(steel);
        }

        private void ConcreteProperties(IMaterial material)
        {
            var concrete = materialService.GetConcrete(material);


            materialProperties.AppendMath("f").AppendMathSubscript("ck").AppendEqual()
                .Append(concrete.CharacteristicCompressiveCylinderStrength).Append(" MPa").AppendLine();

            // If no load combination is found for the stored guid, the design strength falls back
            // to the Ultimate combination type.
            var loadCombinationType =
                unitOfWork.LoadCombinationRepository.Get(LoadCombinationGuid)?.LoadCombinationType ??
                LoadCombinationType.Ultimate;

            // The design strength line is printed only when the print settings enable calculation
            // checks.
            if (unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks())
            {
                materialProperties.AppendMath("f").AppendMathSubscript("cd").AppendEqual()
                    .Append(concrete.GetDesignCompressiveCylinderStrength(loadCombinationType)).Append(" MPa")
                    .AppendLine();
            }

            Density(concrete);
        }

        private void TimberProperties(IMaterial material)
        {
            var timber = materialService.GetTimber(material);
            Density(timber);
        }

        private void YieldStrength(ISteel steel, IAnchorage anchorage = null)
        {
            var yieldStrength = steel.GetMinimumYieldStrength();
            materialProperties.AppendMath("f").AppendMathSubscript("yk").AppendEqual()
                .Append(steel.GetMinimumYieldStrength()).Append(" MPa").AppendLine();
            if (anchorage != null) DesignYieldStrength(yieldStrength, anchorage);
        }

        /// <summary>
        /// Design yield strength is the characteristic value divided by the anchorage's partial
        /// coefficient for the stored load combination, e.g. 500 / 1.15 ≈ 434.8 MPa, and is shown
        /// only when calculation checks are enabled.
        /// </summary>
        private void DesignYieldStrength(double yieldStrength, IAnchorage anchorage)
        {
            if (unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks())
            {
                materialProperties.AppendMath("f").AppendMathSubscript("yd").AppendEqual()
                    .Append(yieldStrength / anchorage.GetPartialCoefficient(LoadCombinationGuid)).Append(" MPa")
                    .AppendLine();
            }
        }


        /// <summary>
        /// The stored density is multiplied by 1000 before it is printed in kg/m³, so a stored 2.4
        /// prints as 2400. No line break follows, so the density ends each section.
        /// </summary>
        private void Density(IMaterialType material)
        {
            materialProperties.AppendMath("ρ").AppendEqual().Append(material.Density * 1000).Append(" kg/m")
                .AppendMathSuperscript("3");
        }
    }
}
