/*
 * Writes one PDF table row describing a bar's timber material: its name, density and modulus of
 * elasticity. The constructor resolves every value through the unit of work, reading the timber
 * material repository, so Print only formats stored values into the shared table builder. Each
 * Print call appends another copy of the row.
 */
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Default;
using Common.Language.MaterialTypes;
using Common.Language.Mechanics;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using Domain.Services.Element;
using Domain.UnitOfWork;
using FluentPDF.File;
using FluentPDF.Table;

namespace PrefabPrint.Print.Tables.Bars
{
    internal class PdfTimberBarInformationTable : IBarInformationTable
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly ITableBuilder table;

        private readonly IMaterial material;
        private readonly double elasticity;
        private readonly double density;

        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly MaterialTypesLanguage materialTypesLanguage = new MaterialTypesLanguage();

        public PdfTimberBarInformationTable(IUnitOfWork unitOfWork, IPdfBuilder pdfBuilder, ITableBuilder table,
            IElementDefinition<IBarMark> barElement)
        {
            this.pdfBuilder = pdfBuilder;
            this.table = table;

            // Only the first material listed for the mark's start section is used; First() throws
            // InvalidOperationException if the section lists none.
            var materialGuids = unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(barElement.Mark.StartSection);
            material = unitOfWork.MaterialRepository.Get(materialGuids.First());

            elasticity = unitOfWork.TimberMaterialRepository.Get(material.MaterialPropertyGuid).ElasticityModulusCharacteristic;
            // The stored density is scaled by 1000 before display, so a stored 0.42 becomes 420
            // and prints as 420 kg/m³.
            density = unitOfWork.TimberMaterialRepository.Get(material.MaterialPropertyGuid).Density*1000;
        }

        public void Print()
        {
            // Adds six cells in label-value pairs: material, density, then elasticity. NewRow ends
            // the row. The density cell is rich text so the 3 can be a superscript, and elasticity
            // is printed unrounded.
            table.AddCell(defaultLanguage.Material.UppercaseFirst()).Build()
                .AddCell(materialTypesLanguage.Timber.UppercaseFirst() + ", " + material.Name).MaxWidth(45).Build()
                .AddCell(mechanicsLanguage.Density.UppercaseFirst()).Build()
                .AddCell(pdfBuilder.Add.Text($"{density.Round(0)} kg/m")
                    .AppendMathSuperscript("3").Build().Build())
                .Build()
                .AddCell(mechanicsLanguage.ModulusOfElasticity.UppercaseFirst()).Build()
                .AddCell($"{elasticity} MPa")
                .Build()
                .NewRow();
        }
    }
}
