/*
 * Draws every rebar anchorage returned by the bar selector onto the continued PDF canvas. Each
 * visible contour is filled, optionally labelled with the element name, and grouped under that
 * name so a tooltip can be attached to the group. CreateRebarAnchorages must run first: it stores
 * the view quaternion and the active load combination guid in fields, and it sets the rebar field
 * before each drawing call. ToolTip and its helpers read rebar, toolTip and loadCombinationGuid
 * from these fields rather than from parameters.
 */
using FluentPDF.Canvas;
using FluentPDF.File;
using FluentPDF.Table.Cell;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Bar;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using iText.Layout.Element;
using PrefabPrint.Print.Material;
using System;
using System.Linq;
using Common.Language.Mechanics;
using Common.ExtensionMethods;
using Domain.Language.ElementTypes;
using Common.Geometry;

namespace PrefabPrint.Print.Drawing.Object
{
    public class PdfCanvasRebarAnchorage
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly PdfMaterialToolTip pdfMaterialToolTip;
        private readonly IBarService barService;

        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();

        protected ICanvasBuilderFacade Canvas;

        public PdfCanvasRebarAnchorage(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork, PdfMaterialToolTip pdfMaterialToolTip, IBarService barService)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.pdfMaterialToolTip = pdfMaterialToolTip;
            this.barService = barService;
        }

        /// <summary>
        /// Text builder that ToolTip replaces for each anchorage; the area, diameter and tension
        /// helpers append their lines to it in that order.
        /// </summary>
        private FluentPDF.Text.Regular.IRegularTextBuilder toolTip;
        /// <summary>
        /// Anchorage being drawn, set in the loop before each drawing call so that ToolTip reads
        /// that truss's sections and element name.
        /// </summary>
        private Domain.Services.Bar.Anchorage.IAnchorage rebar;
        private Common.Geometry.Quaternion quaternion;
        /// <summary>
        /// Guid of the load combination active when drawing began; Guid.Empty suppresses the design
        /// tension line.
        /// </summary>
        private System.Guid loadCombinationGuid;

        public void CreateRebarAnchorages(bool elementNameIsShown)
        {
            Canvas = pdfBuilder.ContinueCanvas();

            // The rotation is read once, so every contour in this pass is projected with the same
            // view.
            quaternion = buildingSelector.Location.Get.Quaternion();
            loadCombinationGuid = buildingSelector.Loads.Get.LoadCombination().Guid;

            foreach (Domain.Services.Bar.Anchorage.IAnchorage anchorage in buildingSelector.Bars().GetRebarAnchorage())
            {
                rebar = anchorage;
                CreateRebarAnchorageOnPlane(anchorage.Truss, elementNameIsShown);
            }
        }

        private void CreateRebarAnchorageOnPlane(IElementDefinition<IBarMark> bar, bool elementNameIsShown)
        {
            ICanvasBuilderFacade canvas = pdfBuilder.ContinueCanvas();

            var barContours = barService.GetVisibleBarContours(bar, quaternion);

            var showTag = false;

            foreach (var contourWithMaterial in barContours)
            {
                var path = canvas.AddShape();

                // Contours are scaled by 10 before drawing, and the same scaled contour positions
                // the name label.
                var contour = contourWithMaterial.GetContour().Scale(10);

                PdfCanvasGeometry.CreateContour(path, contour, false);

                // Every contour of the bar is grouped under the element name, so the tooltip added
                // after the loop applies to the whole bar.
                var layerName = elementTypesLanguage.Anchorages.UppercaseFirst();
                ((FluentPDF.Common.IGroupName<FluentPDF.Canvas.Shape.Path.IPathBuilder>)path).SetGroupName(bar.Element.Name);

                // showTag limits the name label to the first contour of the bar.
                if (elementNameIsShown && !showTag)
                {
                    // The label sits midway between the start of the first edge and the end of the
                    // third edge; (0,0) and (4,2) give (2,1). ToList()[2] throws if the contour
                    // has fewer than three edges.
                    var textPoint = contour.Edges.First().GetStartPoint2D().DeepCopy().Add(contour.Edges.ToList()[2].GetEndPoint2D().DeepCopy()).Scale(0.5);

                    ((FluentPDF.Common.IBuilder<FluentPDF.Canvas.ICanvasBuilderFacade>)canvas.AddText().RelativeToCanvas(textPoint.X, textPoint.Y).Append(bar.Element.Name).FontSize(8).AddToLayer(layerName)).Build();
                    showTag = true;
                }

                ((FluentPDF.Common.IBuilder<FluentPDF.Canvas.ICanvasBuilderFacade>)path.Set().Fill(FluentPDF.Enum.Color.BarLine).AddToLayer(layerName)).Build();
            }

            ((FluentPDF.Common.IBuilder<FluentPDF.Canvas.ICanvasBuilder>)canvas.GetGroup(bar.Element.Name).Action.ToolTip().Add(ToolTip())).Build();
        }

        /// <summary>
        /// Returns null when tooltips are disabled in print settings, and that null is still passed
        /// to the group's tooltip Add.
        /// </summary>
        private IBlockElement ToolTip()
        {
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip()) return null;

            toolTip = pdfBuilder.Add.Text();

            // First() takes the first section part of each end and throws if a section has no
            // parts.
            var startSectionParts = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(rebar.Truss.Mark.StartSection);
            var endSectionParts = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(rebar.Truss.Mark.EndSection);

            ISection startSection = unitOfWork.SectionRepository.Get(startSectionParts.First());
            ISection endSection = unitOfWork.SectionRepository.Get(endSectionParts.First());

            // The smaller of the start and end cross-section areas is reported.
            ToolTipReinforcementArea(Math.Min(startSection.Geometry.Area(), endSection.Geometry.Area()));
            ToolTipDiameterCircle(startSection, endSection);

            if (loadCombinationGuid != Guid.Empty)
                ToolTipDesignTensionForce();

            // The table has two columns: a bold title spanning both, then the text lines beside a
            // section image that spans two rows, with material information below the text.
            return pdfBuilder.Add.Table().AddColumn().Width(-1).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .DuplicateBuild(2)
                .AddCell(pdfBuilder.Add.Text(mechanicsLanguage.TrussConnection).Append(" - " + rebar.Truss.Element.Name).TextStyle.Bold().Return().Build())
                    .ColumnSpan(2).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center).Build()
                .AddCell(toolTip.Build())
                    .Build()
                .AddCell(pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(rebar.Truss.Mark.StartSection.ToString()).Build())
                    .RowSpan(2).VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle).Build()
                .AddCell(pdfMaterialToolTip.MaterialInformation(rebar, loadCombinationGuid).ToString())
                    .Build()
                .Build();
        }

        private void ToolTipReinforcementArea(double areaSquareMeter)
        {
            // The area in m² is multiplied by 10^6 to give mm², so 0.000314 becomes 314 mm².
            toolTip.AppendMath("A").AppendEqual().Append(areaSquareMeter * Math.Pow(10, 6)).Append(" mm").AppendMathSuperscript("2").AppendLine();
        }
        private void ToolTipDiameterCircle(ISection startSection, ISection endSection)
        {
            // The diameter is only shown when both ends use the same section.
            if (startSection.Guid != endSection.Guid) return;

            // Only a solid outline made of a single edge, a circle, yields a diameter.
            if (startSection.Geometry.Holes.Any() || startSection.Geometry.OuterGeometry.Edges.Count() != 1) return;

            // Radius in metres becomes diameter in mm: a radius of 0.008 gives 16.
            double diameter = (startSection.Geometry.OuterGeometry.Edges.First().Radius * 2) * 1000;

            if (diameter > 0)
                toolTip.AppendMath("ø").AppendEqual().Append(diameter).Append(" mm").AppendLine();
        }
        private void ToolTipDesignTensionForce()
        {
            if (unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks())
            {
                // Shown only when calculation checks are printed; the caller already requires a
                // load combination.
                toolTip.AppendMath("T").AppendMathSubscript("Rd").AppendEqual().Append(rebar.GetDesignTensionForce(loadCombinationGuid)).Append(" kN").AppendLine();
            }
        }
    }
}
