/*
 * Builds the tooltip block printed for a bar element, unless the print settings turn tooltips off,
 * in which case it returns null. ToolTip first creates the shared toolTip text builder and then
 * calls the private helpers, which each append one line to it: length, reinforcement area and, in
 * some cases, diameter. The text is placed in a table under a bold heading for the element type,
 * beside an image of the start section and a material summary. The helpers rely on toolTip having
 * been set by ToolTip.
 */
using System;
using System.Linq;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.Interfaces.Geometry;
using Common.Language.BuildingElements;
using Common.Language.Mechanics;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Section;
using Domain.Services.Bar;
using Domain.Services.Element;
using Domain.UnitOfWork;
using FluentPDF.File;
using FluentPDF.Text.Regular;
using iText.Layout.Element;
using PrefabPrint.Print.Material;
using FluentPDF.Enum;

namespace PrefabPrint.Print.ElementInformation
{
    public class PdfBarInformation
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private readonly IBarService barService;
        private readonly PdfMaterialToolTip pdfMaterialToolTip;
        private readonly BuildingElementsLanguage buildingElementsLanguage;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        public PdfBarInformation(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork, IBarService barService,
            PdfMaterialToolTip pdfMaterialToolTip, BuildingElementsLanguage buildingElementsLanguage)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
            this.barService = barService;
            this.pdfMaterialToolTip = pdfMaterialToolTip;
            this.buildingElementsLanguage = buildingElementsLanguage;
        }

        /// <summary>
        /// Set fresh on each ToolTip call, so the lines of one bar never carry over into the next.
        /// </summary>
        private IRegularTextBuilder toolTip;

        public IBlockElement ToolTip(IElementDefinition<IBarMark> bar, Domain.Models.Dimension.LoadCombination.ILoadCombination loadCombination)
        {
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
                return null;

            var startSections = barService.GetStartSections(bar.Mark).ToList();
            var endSections = barService.GetEndSections(bar.Mark).ToList();

            toolTip = pdfBuilder.Add.Text(bar.Mark.Name).AppendLine();

            ToolTipLength(bar.Mark.GetLength());

            // The areas of all sections at each end are summed, and the smaller end total is
            // printed, so a bar with 0.0004 m² at the start and 0.0003 m² at the end shows 300
            // mm².
            var startSectionArea = startSections.Select(x => x.Geometry.Area()).Sum();
            var endSectionArea = endSections.Select(x => x.Geometry.Area()).Sum();

            ToolTipReinforcementArea(Math.Min(startSectionArea, endSectionArea));

            // Sections whose outer outline is a single edge count as circles here, and they are
            // ordered by radius with the largest first, so First picks the widest circle.
            var startCircleSections =
                startSections.Where(x => x.Geometry.OuterGeometry.Edges.Count() == 1).OrderByDescending(x => x.Geometry.OuterGeometry.Edges.First().Radius).ToList();

            var endCircleSections =
                endSections.Where(x => x.Geometry.OuterGeometry.Edges.Count() == 1).OrderByDescending(x => x.Geometry.OuterGeometry.Edges.First().Radius).ToList();

            if (startCircleSections.Any() && endCircleSections.Any())
                ToolTipDiameterCircle(startCircleSections.First(), endCircleSections.First());
            
            // The heading text comes from BarType, with its first letter made uppercase.
            var barTypeCell = pdfBuilder.Add
                .Text(BarType(bar.Mark).UppercaseFirst())
                .TextStyle
                .Bold()
                .Return()
                .Build();

            // The cells fill the table in order: the heading spans both columns, then the text
            // cell sits beside the start-section image, which spans two rows so the material cell
            // lands under the text.
            return pdfBuilder.Add.Table().AddColumn().Width(-1).TextAlignment(HorizontalAlignment.Center).DuplicateBuild(2)
                .AddCell(barTypeCell).ColumnSpan(2).TextAlignment(HorizontalAlignment.Center).Build()
                .AddCell(toolTip.Build()).Build()
                .AddCell(pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(bar.Mark.StartSection.ToString()).Build()).RowSpan(2)
                .VerticalAlignment(VerticalAlignment.Middle).Build()
                .AddCell(pdfMaterialToolTip.MaterialInformation(bar.Mark, loadCombination.Guid).ToString()).Build().Build();
        }

        private string BarType(IElementMark barMark)
        {
            switch (barMark.Type)
            {
                case Domain.DataTransferObject.Enums.ElementType.Beam:
                    return buildingElementsLanguage.Beam;
                case Domain.DataTransferObject.Enums.ElementType.Column:
                    return buildingElementsLanguage.Column;
                case Domain.DataTransferObject.Enums.ElementType.Truss:
                    return mechanicsLanguage.TrussConnection;
                default:
                    // A mark type other than beam, column or truss stops the tooltip with this
                    // exception.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void ToolTipDiameterCircle(ISection startSection, ISection endSection)
        {
            // A diameter is written only when the widest circle at the start and the widest circle
            // at the end are the same section.
            if (startSection.Guid != endSection.Guid)
                return;

            if (startSection.Geometry.OuterGeometry.Edges.Count() != 1)
                return;

            // The radius is in metres, so doubling it and multiplying by 1000 gives millimetres: a
            // radius of 0.008 gives ø = 16 mm.
            var diameter = startSection.Geometry.OuterGeometry.Edges.First().Radius * 2 * 1000;

            if (diameter > 0)
                toolTip.AppendMath("ø").AppendEqual().Append(diameter).Append(" mm").AppendLine();
        }

        private void ToolTipReinforcementArea(double areaSquareMeter)
        {
            // The area is in square metres, and multiplying by 10^6 turns it into mm², so 0.000201
            // becomes 201.
            toolTip.AppendMath("A").AppendEqual().Append(areaSquareMeter * Math.Pow(10, 6)).Append(" mm")
                .AppendSuperScript("2").AppendLine();
        }

        private void ToolTipLength(double length)
        {
            toolTip.AppendMath("L").AppendEqual().Append(length).Append(" m").AppendLine();
        }
    }
}
