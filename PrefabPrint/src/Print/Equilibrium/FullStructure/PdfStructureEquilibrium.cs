/*
 * Writes the equilibrium check chapter of the PDF report through a shared PDF builder. It opens a
 * new A4 portrait page and adds a section heading with a reference anchor and an introduction,
 * then hands off to three injected table writers in a fixed order. The shell table returns force
 * sums that are passed to the load combination writer, so the shell table must run first. All
 * content goes in at the builder's current position, so the call order is also the page order.
 */
using Domain.Language.EquilibriumPdf;
using Domain.Language.Printing;
using FluentPDF.Enum;
using FluentPDF.File;
using PrefabPrint.Print.Enums;
using PrefabPrint.Print.Equilibrium.FullStructure.Tables;
using PrefabPrint.Print.Equilibrium.FullStructure.Tables.Loads;
using PrefabPrint.Print.Equilibrium.FullStructure.Tables.LoadCombination;

namespace PrefabPrint.Print.Equilibrium.FullStructure
{
    public class PdfStructureEquilibrium
    {
        
        private readonly IPdfBuilder pdfBuilder;
        private readonly ShellEquilibriumTable shellEquilibriumTable;
        private readonly PdfLoadEquilibriumLoadCases pdfLoadEquilibriumLoadCases;
        private readonly EquilibriumLoadCombination equilibriumLoadCombination;
        private readonly EquilibriumPdfLanguage equilibriumPdfLanguage = new EquilibriumPdfLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

        public PdfStructureEquilibrium(IPdfBuilder pdfBuilder, ShellEquilibriumTable shellEquilibriumTable, PdfLoadEquilibriumLoadCases pdfLoadEquilibriumLoadCases, EquilibriumLoadCombination equilibriumLoadCombination)
        {
            this.pdfBuilder = pdfBuilder;
            this.shellEquilibriumTable = shellEquilibriumTable;
            this.pdfLoadEquilibriumLoadCases = pdfLoadEquilibriumLoadCases;
            this.equilibriumLoadCombination = equilibriumLoadCombination;
        }

        public void AddEquilibriumCheck()
        {
            pdfBuilder.Add.Page().NewPage(PaperSize.A4).IsPortrait();
            Introduction();
            // The returned sums are the input for the combination check below, so this call has to
            // stay ahead of it.
            var completeSumForces = shellEquilibriumTable.CreateTable();
            pdfLoadEquilibriumLoadCases.CreateLoadCases();
            equilibriumLoadCombination.AddLoadCombinationsEquilibriumCheck(completeSumForces);
        }

        private void Introduction()
        {
            // The heading is registered under the EquilibriumControl reference name, so other
            // parts of the document can link to this section.
            pdfBuilder.Add
                .Section(SectionType.Section)
                .Text(equilibriumPdfLanguage.EquilibriumCheck)
                .ReferenceForThis(PdfReference.EquilibriumControl.ToString())
                .AddToDocumentHere();
            
            // The three introduction strings are joined with single spaces into one text block,
            // not separate paragraphs.
            pdfBuilder.Add.Text(printingLanguage.EquilibriumIntroduction)
                .Append(" ")
                .Append(printingLanguage.EquilibriumIntroductionLoadCases)
                .Append(" ")
                .Append(printingLanguage.EquilibriumIntroductionLoadCombinations)
                .AddToDocumentHere();
        }
    }
}
