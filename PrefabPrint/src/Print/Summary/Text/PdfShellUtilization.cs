/*
 * Builds the PDF summary section that reports the highest edge-connection capacity utilization
 * among shell elements, then prints the anchorage utilization section. Compression, tension, shear
 * without detach, and detach (sliding) are each handled the same way. A heading is added, the
 * utilization manager names the governing element among the FEM marks, and its utilization and
 * load combination are fetched for that element. The result is a two-column table: a status icon
 * with an optional tooltip naming element, storey and load combination, and a formula cell showing
 * the percentage. Every piece is appended at the current document position, so the call order in
 * CreateMaximumUtilizationInformation is the printed order.
 */
using Common.ExtensionMethods;
using Common.Language.Architecture;
using Common.Language.BuildingElements;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Language.Printing;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.File;
using System;
using System.Linq;
using FluentPDF;
using FluentPDF.Enum;
using FluentPDF.Table;
using FluentPDF.Common;

namespace PrefabPrint.Print.Summary.Text
{
    /// <summary>
    /// Holds no per-report state besides its injected services, so each call to
    /// CreateMaximumUtilizationInformation re-queries the building and the utilization manager.
    /// </summary>
    public class PdfShellUtilization
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Supplies a separate calculator per check through GetCompression, GetTension and
        /// GetShear; each method below calls these getters again rather than caching the result.
        /// </summary>
        private readonly IDesignEdgeConnectionCapacityUtilizationManager designEdgeConnectionCapacityUtilizationManager;
        /// <summary>
        /// Invoked last, after the shell sections, so the anchorage output follows them in the
        /// document.
        /// </summary>
        private readonly PdfAnchorageUtilization pdfAnchorageUtilization;

        /// <summary>
        /// These language objects provide the localized headings and tooltip labels; they are
        /// created per instance rather than injected.
        /// </summary>
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly BuildingElementsLanguage buildingElementsLanguage = new BuildingElementsLanguage();

        public PdfShellUtilization(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork, IDesignEdgeConnectionCapacityUtilizationManager designEdgeConnectionCapacityUtilizationManager, PdfAnchorageUtilization pdfAnchorageUtilization)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.designEdgeConnectionCapacityUtilizationManager = designEdgeConnectionCapacityUtilizationManager;
            this.pdfAnchorageUtilization = pdfAnchorageUtilization;
        }

        /// <summary>
        /// Example: a building whose shells are all slabs skips straight to the anchorage section,
        /// while one wall among them prints all four shell sections first.
        /// </summary>
        public void CreateMaximumUtilizationInformation()
        {
            // Any returns false when the selection is empty, so a building with no shells also
            // prints only the anchorage section.
            if (buildingSelector.Shells().SelectAll().Any(x => x.Mark.Type != ElementType.Slab))
            {
                CompressionUtilization();
                MaximumTensionUtilization();
                MaximumShearUtilization();
                MaximumDetachUtilization();
            }

            pdfAnchorageUtilization.Create();
        }

        /// <summary>
        /// Detach uses the shear calculator's detach-specific queries for the governing element,
        /// load combination and value.
        /// </summary>
        private void MaximumDetachUtilization()
        {
            pdfBuilder.Add.Text(printingLanguage.MaximumSlidingUtilization).AddToDocumentHere();

            var elementMaximumDetachUtilization = designEdgeConnectionCapacityUtilizationManager.GetShear().GetElementMaximumDetachUtilization(buildingSelector.Shells().GetFEMMarks().Select(x => x.Element.Guid));

            // An empty Guid for the governing load combination is taken as no detach result, and a
            // placeholder table showing 0 % is printed instead.
            if (designEdgeConnectionCapacityUtilizationManager.GetShear().GetMaximumDetachUtilizationLoadCombination(elementMaximumDetachUtilization) == Guid.Empty)
            {
                AddEmptyTable(ShearDetachFormula(0));
                return;
            }

            var maximumUtilization = designEdgeConnectionCapacityUtilizationManager.GetShear().GetMaximumUtilizationDetach(elementMaximumDetachUtilization);

            // A zero or negative utilization is also shown as the 0 % placeholder rather than with
            // its own value.
            if (maximumUtilization <= 0)
            {
                AddEmptyTable(ShearDetachFormula(0));
                return;
            }

            // The 10^-3 tolerance means a ratio of 1.0005 is still approved, while 1.002 is
            // flagged as an error.
            var action = pdfBuilder.Add.Images().InformationImageType(1 < maximumUtilization - Math.Pow(10, -3) ? InfoType.Error : InfoType.Approved).Build();

            // The tooltip is attached to the icon cell; when ShearToolTipDetach returns null
            // because tooltips are switched off or the element is missing, it is passed through
            // unchanged.
            UtilizationTable()
                .AddCell(action)
                .Action.ToolTip(ShearToolTipDetach(elementMaximumDetachUtilization), Fonts.Regular)
                .Build()
                .AddCell(ShearDetachFormula(maximumUtilization)).Build().AddToDocumentHere();
        }
        /// <summary>
        /// The input is a ratio, scaled to percent here: 0.8734 becomes 87.34 before Round(1) and
        /// is printed after the equals sign with a % suffix.
        /// </summary>
        private string ShearDetachFormula(double maximumUtilization)
        {
            return pdfBuilder.Add.Text()
                .AppendMath("V").AppendMathSubscript("Ed").AppendMath(" / (C").AppendMathSubscript("Rd").AppendMath(" ·μ) ").AppendEqual().Append((maximumUtilization * 100).Round(1)).Append(" %").GetText();
        }

        /// <summary>
        /// Compression is split into heading plus body, unlike the other checks, which print their
        /// heading inline.
        /// </summary>
        private void CompressionUtilization()
        {
            pdfBuilder.Add.Text(printingLanguage.MaximumCompressionUtilization).AddToDocumentHere();
            MaximumCompressionUtilization();
        }
        private void MaximumCompressionUtilization()
        {
            var elementMaximumUtilization = designEdgeConnectionCapacityUtilizationManager.GetCompression().GetElementMaximumUtilization(buildingSelector.Shells().GetFEMMarks().Select(x => x.Element.Guid));

            var maximumUtilization = designEdgeConnectionCapacityUtilizationManager.GetCompression().GetMaximumUtilization(elementMaximumUtilization);

            // Compression has no load-combination check; only a non-positive value triggers the
            // placeholder.
            if (maximumUtilization <= 0)
            {
                AddEmptyTable(CompressionFormula(0));
                return;
            }

            // No tolerance here, unlike shear: any ratio above exactly 1 is flagged as an error.
            var action = pdfBuilder.Add.Images().InformationImageType(1 < maximumUtilization ? InfoType.Error : InfoType.Approved).Build();

            UtilizationTable()
                .AddCell(action)
                .Action
                .ToolTip(ToolTip(elementMaximumUtilization), Fonts.Regular)
                .Build()
                .AddCell(CompressionFormula(maximumUtilization))
                .Build()
                .HorizontalAlignment(HorizontalAlignment.Center)
                .AddToDocumentHere();
        }
        /// <summary>
        /// Same scaling as the shear formulas: a ratio of 0.5 prints as 50 %.
        /// </summary>
        private string CompressionFormula(double maximumUtilization)
        {
            return pdfBuilder.Add.Text()
                .AppendMath("σ").AppendMathSubscript("Ed").AppendMath(" / f").AppendMathSubscript("cd").AppendEqual().Append((maximumUtilization * 100).Round(1)).Append(" %").GetText();
        }

        /// <summary>
        /// Tension converts to percent before any comparison, so its thresholds below are in
        /// percent rather than as a ratio.
        /// </summary>
        private void MaximumTensionUtilization()
        {
            pdfBuilder.Add.Text(printingLanguage.MaximumTensionUtilization).AddToDocumentHere();

            var elementMaximumUtilization = designEdgeConnectionCapacityUtilizationManager.GetTension().GetElementMaximumUtilization(buildingSelector.Shells().GetFEMMarks().Select(x => x.Element.Guid));

            // Example: a ratio of 0.0123 becomes 1.23 before Round(1) and is stored as a
            // percentage.
            double maximumUtilization = (designEdgeConnectionCapacityUtilizationManager.GetTension().GetMaximumUtilization(elementMaximumUtilization) * 100).Round(1);

            // Anything at or below 1 % (a ratio of 0.01) falls back to the 0 % placeholder, so
            // small tensions are not reported individually.
            if (maximumUtilization <= 1)
            {
                AddEmptyTable(TensionFormula(0));

                return;
            }

            // Compared against 100 because the value is already a percentage; 100.1 is an error,
            // 100 is approved.
            var action = pdfBuilder.Add.Images().InformationImageType(100 < maximumUtilization ? InfoType.Error : InfoType.Approved).Build();

            UtilizationTable()
                .AddCell(action)
                .Action
                .ToolTip(TensionToolTip(elementMaximumUtilization), Fonts.Regular)
                .Build()
                .AddCell(TensionFormula(maximumUtilization))
                .Build()
                .AddToDocumentHere();
        }
        /// <summary>
        /// Receives a value already in percent and rounded, so it is appended as is without scaling
        /// again.
        /// </summary>
        private string TensionFormula(double maximumUtilization)
        {
            return pdfBuilder.Add.Text()
                .AppendMath("σ").AppendMathSubscript("t,Ed").AppendMath(" / f").AppendMathSubscript("t,d").AppendEqual().Append(maximumUtilization).Append(" %").GetText();
        }

        /// <summary>
        /// Uses the shear queries that exclude detach, so sliding is reported only by
        /// MaximumDetachUtilization.
        /// </summary>
        private void MaximumShearUtilization()
        {
            // The governing element is looked up before the heading is written, which does not
            // change the document order because the lookup adds nothing to the PDF.
            var elementMaximumShearUtilization = designEdgeConnectionCapacityUtilizationManager.GetShear().GetElementMaximumUtilizationNoDetach(buildingSelector.Shells().GetFEMMarks().Select(x => x.Element.Guid));

            pdfBuilder.Add.Text(printingLanguage.MaximumShearUtilization).AddToDocumentHere();

            if (designEdgeConnectionCapacityUtilizationManager.GetShear().GetMaximumUtilizationLoadCombinationNoDetach(elementMaximumShearUtilization) == Guid.Empty)
            {
                AddEmptyTable(ShearFormula(0));
                return;
            }

            var maximumUtilization = designEdgeConnectionCapacityUtilizationManager.GetShear().GetMaximumUtilizationNoDetach(elementMaximumShearUtilization);

            if (maximumUtilization <= 0)
            {
                AddEmptyTable(ShearFormula(0));
                return;
            }

            var action = pdfBuilder.Add.Images().InformationImageType(1 < maximumUtilization - Math.Pow(10, -3) ? InfoType.Error : InfoType.Approved).Build();

            UtilizationTable()
                .AddCell(action)
                .Action.ToolTip(ShearToolTip(elementMaximumShearUtilization), Fonts.Regular)
                .Build()
                .AddCell(ShearFormula(maximumUtilization)).Build().HorizontalAlignment(HorizontalAlignment.Center).AddToDocumentHere();
        }
        private string ShearFormula(double maximumUtilization)
        {
            return pdfBuilder.Add.Text()
                .AppendMath("V").AppendMathSubscript("Ed").AppendMath(" / V").AppendMathSubscript("Rd").AppendEqual().Append((maximumUtilization * 100).Round(1)).Append(" %").GetText();
        }

        /// <summary>
        /// Returns null when the print setting disables tooltips or the element is not among the
        /// physical shell marks; the storey comes from the mark's GetStorey.
        /// </summary>
        private string ToolTip(Guid elementMaximumCompressionUtilization)
        {
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
                return null;

            var compressionUtilization = buildingSelector.Shells().GetPhysicalMarks().FirstOrDefault(x => x.Element.Guid == elementMaximumCompressionUtilization);

            if (compressionUtilization == null)
                return null;

            return pdfBuilder.Add.Text(buildingElementsLanguage.Element.UppercaseFirst() + " - " + compressionUtilization.Mark.Name).AppendLine().AppendLine(architectureLanguage.Storey.UppercaseFirst() + " - " + compressionUtilization.GetStorey().Name).Append(mechanicsLanguage.LoadCombination.UppercaseFirst() + " - " + unitOfWork.LoadCombinationRepository.Get(designEdgeConnectionCapacityUtilizationManager.GetCompression().GetMaximumUtilizationLoadCombination(elementMaximumCompressionUtilization)).Name).GetText();
        }
        /// <summary>
        /// Unlike the compression tooltip, it returns an empty string when the governing load
        /// combination cannot be found, and reads the storey through StoreyRepository.
        /// </summary>
        private string TensionToolTip(Guid elementMaximumTensionUtilization)
        {
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
                return null;

            var tensionUtilization = buildingSelector.Shells().GetPhysicalMarks().FirstOrDefault(x => x.Element.Guid == elementMaximumTensionUtilization);

            if (tensionUtilization == null)
                return null;

            var
            loadCombination = unitOfWork.LoadCombinationRepository.Get(designEdgeConnectionCapacityUtilizationManager.GetTension().GetMaximumUtilizationLoadCombination(elementMaximumTensionUtilization));

            if (loadCombination == null)
                return "";

            return pdfBuilder.Add.Text(buildingElementsLanguage.Element.UppercaseFirst() + " - " + tensionUtilization.Mark.Name).AppendLine().AppendLine(architectureLanguage.Storey.UppercaseFirst() + " - " + unitOfWork.StoreyRepository.Get(tensionUtilization.Element.Storey).Name).Append(mechanicsLanguage.LoadCombination.UppercaseFirst() + " - " + loadCombination.Name).GetText();
        }
        /// <summary>
        /// Searches the FEM marks rather than the physical marks, matching the set the shear
        /// element was chosen from, and names the load combination from the no-detach lookup.
        /// </summary>
        private string ShearToolTip(Guid elementMaximumShearUtilization)
        {
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
                return null;

            var shearUtilization = buildingSelector.Shells().GetFEMMarks().FirstOrDefault(x => x.Element.Guid == elementMaximumShearUtilization);

            if (shearUtilization == null)
                return null;

            return pdfBuilder.Add.Text(buildingElementsLanguage.Element.UppercaseFirst() + " - " + shearUtilization.Mark.Name).AppendLine().AppendLine(architectureLanguage.Storey.UppercaseFirst() + " - " + unitOfWork.StoreyRepository.Get(shearUtilization.Element.Storey).Name).Append(mechanicsLanguage.LoadCombination.UppercaseFirst() + " - " + unitOfWork.LoadCombinationRepository.Get(designEdgeConnectionCapacityUtilizationManager.GetShear().GetMaximumUtilizationLoadCombinationNoDetach(elementMaximumShearUtilization)).Name).GetText();
        }
        /// <summary>
        /// Identical to ShearToolTip except that the load combination comes from the
        /// detach-specific lookup, matching MaximumDetachUtilization.
        /// </summary>
        private string ShearToolTipDetach(Guid elementMaximumShearUtilization)
        {
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
                return null;

            var shearUtilization = buildingSelector.Shells().GetFEMMarks().FirstOrDefault(x => x.Element.Guid == elementMaximumShearUtilization);

            if (shearUtilization == null)
                return null;

            return pdfBuilder.Add.Text(buildingElementsLanguage.Element.UppercaseFirst() + " - " + shearUtilization.Mark.Name).AppendLine().AppendLine(architectureLanguage.Storey.UppercaseFirst() + " - " + unitOfWork.StoreyRepository.Get(shearUtilization.Element.Storey).Name).Append(mechanicsLanguage.LoadCombination.UppercaseFirst() + " - " + unitOfWork.LoadCombinationRepository.Get(designEdgeConnectionCapacityUtilizationManager.GetShear().GetMaximumDetachUtilizationLoadCombination(elementMaximumShearUtilization)).Name).GetText();
        }

        /// <summary>
        /// Defines one column with Width(-1), duplicates it to make the two columns for icon and
        /// formula, and centers the table; callers add cells in that order.
        /// </summary>
        private ITableBuilder UtilizationTable()
        {
            return pdfBuilder.Add.Table().AddColumn().Width(-1).DuplicateBuild(2).HorizontalAlignment(HorizontalAlignment.Center);
        }

        /// <summary>
        /// The approved icon has no tooltip, and callers pass a formula built with 0, so the
        /// placeholder always reads 0 %.
        /// </summary>
        private void AddEmptyTable(string formula)
        {
            UtilizationTable()
                .AddCell(pdfBuilder.Add.Images().InformationImageType(InfoType.Approved).Build())
                .Build()
                .AddCell(formula)
                .Build()
                .AddToDocumentHere();
        }
    }
}
