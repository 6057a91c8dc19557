/*
 * Adds the material rows of a concrete bar's information table. It looks up the materials in the
 * bar mark's start section, takes the first one and loads its concrete properties. It then appends
 * label and value cells for material, density and modulus of elasticity to a table builder
 * supplied by the caller, which holds the rest of the table.
 */
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Mechanics;
using Common.Language.Default;
using Common.Language.MaterialTypes;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.UnitOfWork;
using FluentPDF.File;
using FluentPDF.Table;
using Domain.Models.Dimension.Material.Types;

namespace PrefabPrint.Print.Tables.Bars
{
    internal class PdfConcreteBarInformationTable : IBarInformationTable
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// Cells added here go onto the caller's table after whatever it already holds.
        /// </summary>
        private readonly ITableBuilder table;
        private readonly IElementDefinition<IBarMark> barElement;

        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly MaterialTypesLanguage materialTypesLanguage = new MaterialTypesLanguage();

        public PdfConcreteBarInformationTable(
            IUnitOfWork unitOfWork, 
            IPdfBuilder pdfBuilder, 
            ITableBuilder table, 
            IElementDefinition<IBarMark> barElement)
        {
            this.unitOfWork = unitOfWork;
            this.pdfBuilder = pdfBuilder;
            this.table = table;
            this.barElement = barElement;
        }

        public void Print()
        {
            // assumes only one concrete material in barMark's used section
            var materialGuids = unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(barElement.Mark.StartSection);
            // First() throws InvalidOperationException when the section lists no material.
            var materialData = unitOfWork.MaterialRepository.Get(materialGuids.First());
            // The material record points to its property record through MaterialPropertyGuid,
            // which is read here as concrete data.
            var concreteData = unitOfWork.ConcreteMaterialRepository.Get(materialData.MaterialPropertyGuid);

            // Printed with MPa as stored, without rounding, unlike the density row.
            double youngsModulus = concreteData.MeanElasticityModulus;
            // Density is multiplied by 1000 for a kg/m³ row, e.g. 2.5 gives 2500 kg/m³, rounded to
            // whole numbers.
            double materialDensity = unitOfWork.ConcreteMaterialRepository.Get(materialData.MaterialPropertyGuid).Density * 1000;

            // Six cells are added in label, value order; the material value is limited to width
            // 45.
            table.AddCell(defaultLanguage.Material.UppercaseFirst())
                .Build()
                .AddCell($"{materialTypesLanguage.Concrete.UppercaseFirst()}, {materialData.Name}")
                .MaxWidth(45)
                .Build()
                .AddCell(mechanicsLanguage.Density.UppercaseFirst())
                .Build()
                .AddCell(pdfBuilder.Add.Text($"{materialDensity.Round(0)} kg/m").AppendMathSuperscript("3").Build().Build())
                .Build()
                .AddCell(mechanicsLanguage.ModulusOfElasticity.UppercaseFirst())
                .Build()
                .AddCell($"{youngsModulus} MPa")
                .Build();
        }
    }
}
