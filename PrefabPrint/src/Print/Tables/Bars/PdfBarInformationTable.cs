/*
 * Writes a bar's information block into a PDF: the bar's name, a load-combination heading, and a
 * table of label and value rows. Print finds the material type from the first material in the
 * bar's start section. That type decides which material-specific table class adds its rows to the
 * shared table, between the length row and the cross-section rows. Fictitious bars skip the
 * material lookup and keep material type 0. The table is filled across these calls and added to
 * the document once, at the end of each branch in Print.
 */
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Language.Printing;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.UnitOfWork;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Column;
using System;
using System.Linq;
using Enum = FluentPDF.Enum;

namespace PrefabPrint.Print.Tables.Bars
{
    public class PdfBarInformationTable
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IPdfBuilder pdfBuilder;
        private readonly IElementDefinition<IBarLocationMark> barElement;
        /// <summary>
        /// Assigned in Print only when the bar is not fictitious, which is why it is not readonly.
        /// PrintSectionInformation and the material-specific tables read it.
        /// </summary>
        private IElementDefinition<IBarMark> barMark;
        private readonly ILoadCombination loadCombination;
        /// <summary>
        /// The common rows, the material-specific class and the section rows all append to this one
        /// table before Print adds it to the document.
        /// </summary>
        private readonly ITableBuilder table; 
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

        public PdfBarInformationTable(IUnitOfWork unitOfWork, IPdfBuilder pdfBuilder, IElementDefinition<IBarLocationMark> barElement, ILoadCombination loadCombination)
        {
            this.unitOfWork = unitOfWork;
            this.pdfBuilder = pdfBuilder;
            this.barElement = barElement;
            this.loadCombination = loadCombination;
            // Later cells are added in pairs, a label followed by its value, each pair closed with
            // Build.
            table = pdfBuilder.Add.Table()
                .AddColumn().Width(0)
                .TextAlignment(Enum.HorizontalAlignment.Left)
                .DuplicateBuild(2)
                .HorizontalAlignment(Enum.HorizontalAlignment.Left);
        }

        internal void Print()
        {
            // Keeps the value 0 for fictitious bars, since the lookup below is skipped for them.
            MaterialType materialType = 0;

            if (barElement.Mark.Type != ElementType.FictitiousBar)
            {
                this.barMark = barElement.CastElementDefinition<IBarMark>();
                // Only the start section's first material decides the type. First throws if the
                // section has no materials.
                var barMaterials = unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(this.barMark.Mark.StartSection);
                materialType = unitOfWork.MaterialRepository.Get(barMaterials.First()).MaterialType;
            }

            // Material type with specific information
            switch (materialType)
            {
                // Each material branch keeps the same order: name, heading and length, then
                // material rows, then section rows, then the table goes into the document. This
                // order sets the row order of the printed table.
                case MaterialType.Concrete:
                    PrintCommonInformation();
                    new PdfConcreteBarInformationTable(unitOfWork, pdfBuilder, table, barMark).Print();
                    PrintSectionInformation();
                    table.AddToDocumentHere();
                    break;

                case MaterialType.Steel:
                case MaterialType.SteelRolled:
                case MaterialType.SteelColdWorked:
                case MaterialType.SteelWelded:
                    PrintCommonInformation();
                    new PdfSteelBarInformationTable(unitOfWork, pdfBuilder, table, barMark).Print();
                    PrintSectionInformation();
                    table.AddToDocumentHere();
                    break;
                case MaterialType.Timber:
                    PrintCommonInformation();
                    new PdfTimberBarInformationTable(unitOfWork, pdfBuilder, table, barMark).Print();
                    PrintSectionInformation();
                    table.AddToDocumentHere();
                    break;
                // Unlisted types and fictitious bars get only the common part and no section rows,
                // so this branch never reads barMark.
                default:
                    PrintCommonInformation();
                    table.AddToDocumentHere();
                    break;
            }
        }


        private void PrintCommonInformation()
        {
            string name = this.barElement.Element.Name;
            // A null name prints as empty text. The name and the heading go straight into the
            // document, so they appear above the table, which is added later.
            pdfBuilder.Add.Text(name ?? "").TextStyle.Bold().Size(Enum.FontSize.Normalsize).Return().AddToDocumentHere();
            if (this.loadCombination != null)
            {
                // Names longer than 35 characters are shortened by LoadCombinationName.
                pdfBuilder.Add.Section(Enum.SectionType.Sub3Section).Text(this.LoadCombinationName(this.loadCombination.Name)).RemoveSectionNumber().TextStyle.Italic().Size(Enum.FontSize.Footnotesize).Return().AddToDocumentHere();
            }
            else
            {
                // With no load combination, the heading states that all load combinations apply.
                pdfBuilder.Add.Section(Enum.SectionType.Sub3Section).Text(printingLanguage.AllLoadCombinations.UppercaseFirst()).RemoveSectionNumber().TextStyle.Italic().Size(Enum.FontSize.Footnotesize).Return().AddToDocumentHere();
            }

            // Adds the first table row: the length label, then the bar length in metres passed
            // through RoundToDecisive(3).
            table.DefaultTextSize(Enum.FontSize.Footnotesize)
                .SetMarginLeft(-2)
                .AddLineBetween().StartIndex(0).EndIndex(1)
                .AddCell(geometryLanguage.Length.UppercaseFirst())
                .Build()
                .AddCell($"{this.barElement.Mark.GetLength().RoundToDecisive(3)} m")
                .Build();
        }

        private void PrintSectionInformation()
        {

            // Relies on barMark having been set by Print, so this method is only called from the
            // material branches.
            var startSectionID = this.barMark.Mark.StartSection;
            var endSectionID = this.barMark.Mark.EndSection;
           
            int height = 6;
            int width = 18;

            // Only the first part of each section supplies the displayed name. First throws when a
            // section has no parts.
            var startSectionParts = this.unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(startSectionID);
            var endSectionParts = this.unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(endSectionID);
            var startSection = this.unitOfWork.SectionRepository.Get(startSectionParts.First()).NameSize;
            var endSection = this.unitOfWork.SectionRepository.Get(endSectionParts.First()).NameSize;

            // Equal IDs give a single cross-section row. Different IDs give a start row followed
            // by an end row.
            if (startSectionID.Equals(endSectionID))
            {
                // The value cell is a nested table holding the section name and its picture. The
                // picture is read from a canvas keyed by the section ID string and sized height 6
                // by width 18.
                table
                    .AddCell(this.mechanicsLanguage.Crosssection.UppercaseFirst() ?? "").Build()
                    .AddCell(pdfBuilder.Add.Table()
                        .AddColumn().Width(0)
                        .DuplicateBuild(2)
                        .DefaultTextSize(Enum.FontSize.Footnotesize)
                        .HorizontalAlignment(Enum.HorizontalAlignment.Left)
                        .SetMarginLeft(-2.1)
                        .AddCell(startSection ?? "").Build()
                        .AddCell(pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(startSectionID.ToString()).Height(height).Width(width).Build())
                        .TextAlignment(Enum.HorizontalAlignment.Left).Build()
                        .Build())
                    .Build();
            }
            else
            {
                // Same nested layout as the single-section case, built once for the start section
                // and once for the end section.
                table
                    .AddCell(this.mechanicsLanguage.StartCrossSection.UppercaseFirst() ?? "").Build()
                    .AddCell(pdfBuilder.Add.Table()
                        .AddColumn().Width(0)
                        .DuplicateBuild(2)
                        .DefaultTextSize(Enum.FontSize.Footnotesize)
                        .HorizontalAlignment(Enum.HorizontalAlignment.Left)
                        .SetMarginLeft(-2.1)
                        .AddCell(startSection ?? "").Build()
                        .AddCell(pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(startSectionID.ToString()).Height(height).Width(width).Build())
                        .Build()
                    .Build())
                    .Build()
                    .AddCell(this.mechanicsLanguage.EndCrossSection.UppercaseFirst() ?? "").Build()
                    .AddCell(pdfBuilder.Add.Table()
                        .AddColumn().Width(0)
                        .DuplicateBuild(2)
                        .DefaultTextSize(Enum.FontSize.Footnotesize)
                        .HorizontalAlignment(Enum.HorizontalAlignment.Left)
                        .SetMarginLeft(-2.1)
                        .AddCell(endSection ?? "").Build()
                        .AddCell(pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(endSectionID.ToString()).Height(height).Width(width).Build())
                        .Build()
                        .Build()
                    )
                    .Build();
            }
        }

        private string LoadCombinationName(string name)
        {
            // Names of up to 35 characters pass unchanged. Longer ones keep their first 35
            // characters, trimmed, plus "...", so a 36-character name becomes at most 38
            // characters. A null name would throw on Length.
            if(name.Length < 36)
            {
                return name;
            }
            else
            {
                return name.Substring(0, 35).Trim() + "...";
            }
        }
    }
}
