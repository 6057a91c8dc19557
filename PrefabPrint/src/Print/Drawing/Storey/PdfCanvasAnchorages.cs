/*
 * Draws plan-view symbols for rebar anchorages whose truss element's left vector is vertical, and
 * splits them into a bottom set and a top set by their direction at the shell they connect to.
 * Create collects and sorts the anchorages, calls AddLayer once if any exist, then draws each set
 * through AddAnchoragesToCanvas. AddLayer must run before any drawing because it sets
 * bottomLayerName and topLayerName, which every shape and label links to. Each anchorage gets a
 * section outline, a tooltip, dimension points, a circle for round sections and a name label.
 */
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Material;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Action;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Common.Style;
using FluentPDF.Enum;
using FluentPDF.File;
using MoreLinq;
using PrefabPrint.Print.Drawing.Icons;
using PrefabPrint.Print.Drawing.Object;
using PrefabPrint.Print.Element;
using PrefabPrint.Print.ElementInformation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.Print.Drawing.Storey
{
    /// <summary>
    /// Create overwrites the canvas, the dimension-line collector and the isolation flag on each
    /// call, so later drawing steps read whatever the latest call stored.
    /// </summary>
    public class PdfCanvasAnchorages
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfIcons pdfIcons;
        private readonly PdfBarInformation pdfBarInformation;

        private readonly ElementTypesLanguage elementTypesLanguage = new();
        /// <summary>
        /// Set only by AddLayer, as "B" or "T" plus the layer name; they stay null when no
        /// anchorage passes the filter, and in that case no drawing step reads them.
        /// </summary>
        private string bottomLayerName;
        private string topLayerName;
        private ICanvasBuilderFacade canvas;
        protected PdfCanvasDimensionLines PdfCanvasDimensionLines;
        protected bool IsolateStabilizingElements;

        public PdfCanvasAnchorages(IUnitOfWork unitOfWork, IBuildingSelector buildingSelector, IPdfBuilder pdfBuilder, PdfIcons pdfIcons, PdfBarInformation pdfBarInformation)
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.pdfBuilder = pdfBuilder;
            this.pdfIcons = pdfIcons;
            this.pdfBarInformation = pdfBarInformation;
        }

        public void Create(PdfCanvasDimensionLines pdfCanvasDimensionLines, bool isolateStabilizingElements)
        {
            PdfCanvasDimensionLines = pdfCanvasDimensionLines;
            canvas = pdfBuilder.ContinueCanvas();
            IsolateStabilizingElements = isolateStabilizingElements;

            // Keeps anchorages whose truss element has a left vector with |Z| within 1e-4 of 1, so
            // up and down both pass; e.g. Z = -0.99995 gives 5e-5 and is kept, while 0.9998 gives
            // 2e-4 and is dropped.
            var anchorageList = buildingSelector.Bars().GetRebarAnchorage()
                .ToList()
                .Where(x => Math.Abs(Math.Abs(x.Truss.Element.Quaternion.GetLeftVector().Z) - 1) < Math.Pow(10, -4))
                .ToList();
            // AddLayer runs at most once per Create and only when something will be drawn, so an
            // empty storey adds no layer or button.
            if (anchorageList.Any())
                AddLayer();

            var bottomAnchorageLists = new List<IAnchorage>();
            var topAnchorageLists = new List<IAnchorage>();
            foreach (var anchorage in anchorageList)
            {
                // Skipping equal start and end guids means each shell guid below can match at most
                // one end of the anchorage.
                if (anchorage.StartConnectedElementGuid == anchorage.EndConnectedElementGuid)
                    continue;
                
                var anchoragePoint = anchorage.Truss;
                // The truss edge is moved from the element's local frame to global coordinates so
                // that its direction can be tested against global Z.
                var lineSegment = anchoragePoint.Mark.Edge.GetLineSegment();
                var anchorageLineSegment3D = LineSegment3D.NewLineSegment()
                    .Point1(lineSegment.Point1.TransformLocalToGlobal(anchoragePoint.Element.Quaternion, anchoragePoint.Element.Placement))
                    .Point2(lineSegment.Point2.TransformLocalToGlobal(anchoragePoint.Element.Quaternion, anchoragePoint.Element.Placement));

                foreach (var shellGuid in buildingSelector.Shells().GetFEMMarks().Select(x => x.Element.Guid))
                {
                    if (shellGuid == anchorage.StartConnectedElementGuid)
                    {
                        // At the start end the vector is built from (Point1, Point2): a unit Z
                        // within 1e-5 of -1 adds the anchorage to the bottom set, and within 1e-5
                        // of +1 adds it to the top set; a tilted segment joins neither set.
                        if (Math.Abs(new Point3D(anchorageLineSegment3D.Point1, anchorageLineSegment3D.Point2)
                                .ConvertToUnitVector().Z + 1) < Math.Pow(10, -5))
                        {
                            bottomAnchorageLists.Add(anchorage);
                        }

                        if (Math.Abs(new Point3D(anchorageLineSegment3D.Point1, anchorageLineSegment3D.Point2)
                                .ConvertToUnitVector().Z - 1) < Math.Pow(10, -5))
                        {
                            topAnchorageLists.Add(anchorage);
                        }
                    }
                    
                    // The brace block below is only a scope, and the continue skips it unless this
                    // shell is the end element. The points are swapped, so Z flips sign, and an
                    // anchorage with shells at both ends can land in both lists.
                    if (shellGuid != anchorage.EndConnectedElementGuid) continue;
                    {
                        if (Math.Abs(new Point3D(anchorageLineSegment3D.Point2, anchorageLineSegment3D.Point1)
                                .ConvertToUnitVector().Z + 1) < Math.Pow(10, -5))
                        {
                            bottomAnchorageLists.Add(anchorage);
                        }

                        if (Math.Abs(new Point3D(anchorageLineSegment3D.Point2, anchorageLineSegment3D.Point1)
                                .ConvertToUnitVector().Z - 1) < Math.Pow(10, -5))
                        {
                            topAnchorageLists.Add(anchorage);
                        }
                    }
                }
            }

            foreach (var anchorage in bottomAnchorageLists)
            {
                AddAnchoragesToCanvas(anchorage, true);
            }

            foreach (var anchorage in topAnchorageLists)
            {
                AddAnchoragesToCanvas(anchorage, false);
            }
        }

        /// <summary>
        /// Draws one anchorage: the outline of the first section part, turned to the element's
        /// orientation and moved to its placement, then a tooltip, dimension points, a circle for
        /// round sections and a label.
        /// </summary>
        private void AddAnchoragesToCanvas(IAnchorage anchorage, bool isBottomAnchorage)
        {
            var elementDefinition = anchorage.Truss;

            var alignmentPoint = elementDefinition.Mark.PhysicalAlignment.First();
            var materialList = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(elementDefinition.Mark.StartSection);
            var geometry = unitOfWork.SectionRepository.Get(materialList.First()).Geometry;

            // The angle between the element's up vector and global X comes from atan2((X×u).Z, u·X).
            // It is signed in (-π, π], so the turn direction is kept. For example, an up vector of
            // (0,1,0) gives atan2(1, 0) = π/2.
            var rotated = new Point3D(1.0, 0.0, 0.0)
                .CrossProduct(elementDefinition.Element.Quaternion.GetUpVector()).Z;
            var rotation = elementDefinition.Element.Quaternion.GetUpVector().DotProduct(new Point3D(1.0, 0.0, 0.0));
            var angle = Math.Atan2(rotated, rotation);

            // Rotation and translation are applied to deep copies rather than to the repository
            // geometry or the element placement.
            var rotatedGeometry = ((IGeometry)geometry.DeepCopy()).Rotate(angle);
            // The alignment offset is turned by the same angle before it is added, so it follows
            // the rotated section.
            var adjustedPlacement = ((Point2D)elementDefinition.Element.Placement.DeepCopy()).Add(((Point2D)alignmentPoint.DeepCopy()).Rotate(angle));
            var shape = canvas.AddShape();
            PdfCanvasGeometry.Geometry(shape, ((IGeometry)rotatedGeometry.DeepCopy()).Add(adjustedPlacement), Color.Black);
            // The chosen name must match a membership built in AddLayer; with isolation on,
            // non-stabilizing elements use the NonStabilizingElement variant.
            var layerToLink = isBottomAnchorage ? bottomLayerName : topLayerName;
            var isolatedLayerToLink = IsolateStabilizingElements && !elementDefinition.Element.IsStabilizingElement
                ? layerToLink + "NonStabilizingElement"
                : layerToLink;

            shape
                .Action
                .ToolTip().Add(pdfBarInformation.ToolTip(elementDefinition, buildingSelector.Loads.Get.LoadCombination()))
                .Build().Set()
                .Stroke(Color.Black)
                .AddToLayer(isolatedLayerToLink)
                .Build();

            // Dimension points are recorded before the scale by 10, in the same units as the
            // geometry.
            PdfCanvasDimensionLines.AddHorizontalPoint(adjustedPlacement.X);
            PdfCanvasDimensionLines.AddVerticalPoint(adjustedPlacement.Y);

            // The result of Scale is not assigned, and the circle and label below use
            // adjustedPlacement directly as canvas coordinates.
            adjustedPlacement.Scale(10);

            if (geometry.OuterGeometry.IsCircle())
            {
                // The circle's size comes from the tier in PipeAnchorages and not from the section
                // size; e.g. radius 10000 gives 20000, then tier 0.06, diameter 0.6 and radius
                // 0.3.
                var diameter = PipeAnchorages(geometry.OuterGeometry.Edges.First().Radius * 2) * 10;
                canvas.AddShape().MoveTo(adjustedPlacement.X, adjustedPlacement.Y).Circle().Center(adjustedPlacement.X, adjustedPlacement.Y).Radius(diameter/2)
                    .Set().Stroke(Color.Black).AddToLayer(isolatedLayerToLink)
                    .Build();
            }

            canvas
                .AddText()
                .RelativeToCanvas(adjustedPlacement.X, adjustedPlacement.Y)
                .Append(elementDefinition.Element.Name).FontSize(8)
                .AddToLayer("T" + isolatedLayerToLink)
                .Build();
        }

        /// <summary>
        /// Divides the diameter by 1000 and maps the result to a fixed size: below 16.1 gives 0.08,
        /// from 16.1 up to 25.1 gives 0.06, and 25.1 or more gives 0.07; e.g. 30000 becomes 30 and
        /// returns 0.07.
        /// </summary>
        private static double PipeAnchorages(double diameter)
        {
            double meterDiameter = diameter / 1000;
            double actual = 0.08;

            if (25.1 <= meterDiameter)
                actual = 0.07;
            else if (16.1 <= meterDiameter)
                actual = 0.06;

            return actual;
        }

        /// <summary>
        /// Builds a hidden parent layer, its toggle button in the left side panel, and AllOn
        /// memberships that combine the parent with Bottom or Top, with Tags for labels, and with
        /// NonStabilizingElement when isolation is on. Under AllOn, content is visible only while
        /// every listed layer is on.
        /// </summary>
        private void AddLayer()
        {
            var layerName2 = elementTypesLanguage.Anchorages;
            var layerName = ElementType.RebarAnchorage.ToString();
            canvas.Layer.Name(ElementType.RebarAnchorage.ToString()).HideInLayers().Build();
            var createCanvas = pdfBuilder.ContinueCanvas();
            var position = createCanvas.GetObjectPosition("LeftSidePanel");

            canvas
                .AddHideLayerButton()
                .RelativeToCanvas(position.LeftLowerCorner().GetX(), position.LeftLowerCorner().GetY())
                .Width(10)
                .Height(13)
                .VerticalAlignment(VerticalAlignment.Bottom)
                .SetBuildReference("LeftSidePanel")
                .Icon(pdfIcons.RebarIcon.GetNameReference())
                .Description(layerName2)
                .AddToLayer(layerName)
                .Build();

            // Prefixing "T" to these names again gives the tag memberships below, which must match
            // the "T" + name that labels use.
            bottomLayerName = "B" + layerName;
            topLayerName = "T" + layerName;
            canvas.Layer.AddLayerMembership()
                .Name(bottomLayerName)
                .AllOn()
                .AddLayer(layerName)
                .AddLayer("Bottom")
                .Build();

            canvas.Layer.AddLayerMembership()
                .Name(topLayerName)
                .AllOn()
                .AddLayer(layerName)
                .AddLayer("Top")
                .Build();

            canvas.Layer.AddLayerMembership()
                .Name("T" + bottomLayerName)
                .AllOn()
                .AddLayer(layerName)
                .AddLayer("Tags")
                .AddLayer("Bottom")
                .Build();

            canvas.Layer.AddLayerMembership()
                .Name("T" + topLayerName)
                .AllOn()
                .AddLayer(layerName)
                .AddLayer("Tags")
                .AddLayer("Top")
                .Build();

            // The NonStabilizingElement memberships exist only under the same flag that makes
            // AddAnchoragesToCanvas build those names.
            if (IsolateStabilizingElements)
            {
                canvas.Layer.AddLayerMembership()
                    .Name(bottomLayerName + "NonStabilizingElement")
                    .AllOn()
                    .AddLayer(layerName)
                    .AddLayer("Bottom")
                    .AddLayer("NonStabilizingElement")
                    .Build();

                canvas.Layer.AddLayerMembership()
                    .Name(topLayerName + "NonStabilizingElement")
                    .AllOn()
                    .AddLayer(layerName)
                    .AddLayer("Top")
                    .AddLayer("NonStabilizingElement")
                    .Build();

                canvas.Layer.AddLayerMembership()
                    .Name("T" + bottomLayerName + "NonStabilizingElement")
                    .AllOn()
                    .AddLayer(layerName)
                    .AddLayer("Tags")
                    .AddLayer("Bottom")
                    .AddLayer("NonStabilizingElement")
                    .Build();

                canvas.Layer.AddLayerMembership()
                    .Name("T" + topLayerName + "NonStabilizingElement")
                    .AllOn()
                    .AddLayer(layerName)
                    .AddLayer("Tags")
                    .AddLayer("Top")
                    .AddLayer("NonStabilizingElement")
                    .Build();
            }
        }
    }
}
