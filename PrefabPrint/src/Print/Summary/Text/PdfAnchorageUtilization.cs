/*
 * Writes two summary sections into the PDF, one for the highest anchorage tension utilization and
 * one for the highest compression utilization among the rebar anchorages of the selected
 * building's bars. Each section picks the governing anchorage from the utilization manager, turns
 * its ratio into a percentage, and adds a heading followed by a two-cell table holding a status
 * icon and a formatted ratio. Tooltips on the icon name the element, storey and governing load
 * combination, but only when the print settings allow tooltips and the value is not zero at the
 * configured precision.
 */
using Domain.Language.Printing;
using Domain.Services.Selector.Elements;
using Domain.Settings;
using Domain.UnitOfWork;
using FluentPDF.Action;
using FluentPDF.Canvas.Content;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Cell;
using FluentPDF.Text.Regular;
using Common.ExtensionMethods;
using Common.Language.Architecture;
using Common.Language.BuildingElements;
using Common.Language.Mechanics;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Selector;
using Domain.UnitOfWork.Repository.Print;
using MoreLinq.Extensions;
using FluentPDF.Table.Column;
using System;

namespace PrefabPrint.Print.Summary.Text
{
    public class PdfAnchorageUtilization
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly IAnchorageCapacityUtilizationManager anchorageCapacityUtilizationManager;
        private readonly IDecimalSettings decimalSettings;
        /// <summary>
        /// These language objects are created per instance rather than injected, and they only
        /// supply the localized labels used in headings and tooltip lines.
        /// </summary>
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly BuildingElementsLanguage buildingElementsLanguage = new BuildingElementsLanguage();

        public PdfAnchorageUtilization(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork, IAnchorageCapacityUtilizationManager anchorageCapacityUtilizationManager, IDecimalSettings decimalSettings)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.anchorageCapacityUtilizationManager = anchorageCapacityUtilizationManager;
            this.decimalSettings = decimalSettings;
        }

        public void Create()
        {
            // Each section adds its content at the current document position, so this call order
            // fixes the order in the PDF: tension is printed before compression.
            MaximumTensionUtilization();
            MaximumCompressionUtilization();
        }
        private void MaximumTensionUtilization()
        {
            // The governing anchorage is chosen across every load combination, so the percentage
            // and the tooltip both refer to that single anchorage.
            var elementWithMaximumTensionUtilization = anchorageCapacityUtilizationManager.AnchorageMaximumTensionUtilizationAllLoadCombinations(buildingSelector.Bars().GetRebarAnchorage());
            // The manager returns a ratio, which is scaled here to a percentage, so a ratio of
            // 0.87 is printed as 87.
            var maximumTensionUtilization = anchorageCapacityUtilizationManager.TensionUtilizationAllLoadCombinations(elementWithMaximumTensionUtilization) * 100;
            // The comparison is strict: 105 shows a warning icon, while exactly 100 still shows
            // the information icon.
            var maximumTensionUtilizationInformation = pdfBuilder.Add.Images().InformationImageType(100 < maximumTensionUtilization ? InfoType.Warning : InfoType.Information).Build();
            var maximumTensionUtilizationText = pdfBuilder.Add.Text().AppendMath("T").AppendMathSubscript("Ed").AppendMath("/ T").AppendMathSubscript("Rd").AppendEqual().Append(maximumTensionUtilization).Append(" %").GetText();
            pdfBuilder.Add.Text(printingLanguage.MaximumTensionAnchorageUtilization).AddToDocumentHere();
            // With a precision of 2 decimals the threshold is 10^-2 = 0.01, so 0.004 % counts as
            // zero and takes the else branch without a tooltip.
            if (Math.Abs(maximumTensionUtilization) > Math.Pow(10, -decimalSettings.Values()))
            {
                UtilizationTable().AddCell(maximumTensionUtilizationInformation)
                    .Action.ToolTip(MaximumTensionUtilizationToolTip(elementWithMaximumTensionUtilization), Fonts.Regular).Build()
                    .AddCell(maximumTensionUtilizationText).Build().AddToDocumentHere();
            }
            else
            {
                // A zero utilization is below 100, so this branch always uses the information icon
                // and adds no tooltip, since there is no governing case worth naming.
                UtilizationTable().AddCell(pdfBuilder.Add.Images().InformationImageType(InfoType.Information).Build()).Build()
                    .AddCell(maximumTensionUtilizationText).Build().AddToDocumentHere();
            }
        }
        private string MaximumTensionUtilizationToolTip(IAnchorage elementWithMaximumTensionUtilization)
        {
            // Returns null as soon as tooltips are disabled in the print settings, which skips the
            // element, storey and load combination lookups below.
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip()) return null;

            // Builds three lines: the element name, its storey, and the name of the load
            // combination that the manager reports as governing for this anchorage, looked up in
            // the load combination repository.
            return pdfBuilder.Add.Text(buildingElementsLanguage.Element.UppercaseFirst() + " - " + elementWithMaximumTensionUtilization.Truss.Element.Name)
                .AppendLine()
                .AppendLine(architectureLanguage.Storey.UppercaseFirst() + " - " + elementWithMaximumTensionUtilization.Truss.GetStorey().Name)
                .Append(mechanicsLanguage.LoadCombination.UppercaseFirst() + " - " + unitOfWork.LoadCombinationRepository.Get(anchorageCapacityUtilizationManager.GetMaximumTensionUtilizationLoadCombination(elementWithMaximumTensionUtilization)).Name)
                .GetText();
        }

        private void MaximumCompressionUtilization()
        {
            // This mirrors the tension section, using the compression selectors of the same
            // manager on the same set of anchorages.
            var elementMaximumCompressionUtilization = anchorageCapacityUtilizationManager.AnchorageMaximumCompressionUtilizationAllLoadCombinations(buildingSelector.Bars().GetRebarAnchorage());
            var maximumCompressionUtilization = anchorageCapacityUtilizationManager.CompressionUtilizationAllLoadCombinations(elementMaximumCompressionUtilization) * 100;
            var maximumCompressionUtilizationInformation = pdfBuilder.Add.Images()
                .InformationImageType(100 < maximumCompressionUtilization ? InfoType.Warning : InfoType.Information).Build();
            var maximumCompressionUtilizationText = pdfBuilder.Add.Text().AppendMath("C").AppendMathSubscript("Ed").AppendMath(" / C").AppendMathSubscript("Rd").AppendEqual()
                .Append(maximumCompressionUtilization).Append("%").GetText();
            pdfBuilder.Add.Text(printingLanguage.MaximumCompressionAnchorageUtilization).AddToDocumentHere();
            // The zero test is the same as for tension: it uses the same decimal setting and the
            // same threshold.
            if (Math.Abs(maximumCompressionUtilization) > Math.Pow(10, -decimalSettings.Values()))
            {
                UtilizationTable().AddCell(maximumCompressionUtilizationInformation)
                    .Action.ToolTip(MaximumCompressionUtilizationToolTip(elementMaximumCompressionUtilization), Fonts.Regular).Build()
                    .AddCell(maximumCompressionUtilizationText).Build().AddToDocumentHere();
            }
            else
            {
                UtilizationTable().AddCell(pdfBuilder.Add.Images().InformationImageType(InfoType.Information).Build()).Build()
                    .AddCell(maximumCompressionUtilizationText).Build().AddToDocumentHere();
            }
        }
        private string MaximumCompressionUtilizationToolTip(IAnchorage elementMaximumCompressionUtilization)
        {
            // Like the tension tooltip, this gives null when tooltips are disabled and otherwise
            // builds the same three lines for the compression case.
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip()) return null;

            return pdfBuilder.Add.Text(buildingElementsLanguage.Element.UppercaseFirst() + " - " + elementMaximumCompressionUtilization.Truss.Element.Name)
                .AppendLine()
                .AppendLine(architectureLanguage.Storey.UppercaseFirst() + " - " + elementMaximumCompressionUtilization.Truss.GetStorey().Name)
                .Append(mechanicsLanguage.LoadCombination.UppercaseFirst() + " - " + unitOfWork.LoadCombinationRepository.Get(anchorageCapacityUtilizationManager.GetMaximumCompressionUtilizationLoadCombination(elementMaximumCompressionUtilization)).Name)
                .GetText();
        }
        /// <summary>
        /// Returns a new table builder on each call, so every section gets its own table, and its
        /// callers each add exactly two cells to it, the icon and the ratio text.
        /// </summary>
        private ITableBuilder UtilizationTable()
        {
            return pdfBuilder.Add.Table().AddColumn().Width(-1).DuplicateBuild(2).HorizontalAlignment(HorizontalAlignment.Center);
        }
    }
}
