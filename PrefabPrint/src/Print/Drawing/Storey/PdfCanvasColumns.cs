/*
 * Draws plan-view cross sections of beams, columns and fictitious bars whose left vector is
 * vertical, together with name labels, tooltips and dimension points. Create fetches and filters
 * the bars, calls AddLayer once if any exist, then draws real bars with AddBarToCanvas and
 * fictitious ones with AddFictiousBarToCanvas. AddLayer must run first because it sets layerName,
 * which every shape and label links to. Real bars are filled with material colors, one shape per
 * section material; fictitious bars are drawn in black at their placement with no alignment
 * offset.
 */
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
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
    /// Create resets the canvas, the dimension collector and the isolation flag on each call;
    /// layerName stays null until AddLayer runs.
    /// </summary>
    public class PdfCanvasColumns
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfIcons pdfIcons;
        private readonly PdfBarInformation pdfBarInformation;

        private readonly ElementTypesLanguage elementTypesLanguage = new();
        private string layerName;
        protected ICanvasBuilderFacade Canvas;
        
        protected PdfCanvasDimensionLines PdfCanvasDimensionLines;
        protected bool IsolateStabilizingElements;

        public PdfCanvasColumns(IUnitOfWork unitOfWork, IBuildingSelector buildingSelector, IPdfBuilder pdfBuilder, PdfIcons pdfIcons, PdfBarInformation pdfBarInformation)
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.pdfBuilder = pdfBuilder;
            this.pdfIcons = pdfIcons;
            this.pdfBarInformation = pdfBarInformation;
        }

        public void Create(PdfCanvasDimensionLines pdfCanvasDimensionLines, bool isolateStabilizingElements)
        {
            Canvas = pdfBuilder.ContinueCanvas();
            PdfCanvasDimensionLines = pdfCanvasDimensionLines;
            IsolateStabilizingElements = isolateStabilizingElements;

            // Beams and columns are merged into one list and go through the same filter and
            // drawing path.
            var originalBars = buildingSelector.Bars().GetBeams().ToList();
            originalBars.AddRange(buildingSelector.Bars().GetColumns());

            // Keeps bars whose left vector has |Z| within 1e-4 of 1, whether up or down; e.g. Z =
            // 0.99995 passes with 5e-5, while 0.9998 fails with 2e-4.
            var barList = originalBars.ToList()
                .Where(x => Math.Abs(Math.Abs(x.Element.Quaternion.GetLeftVector().Z) - 1) < Math.Pow(10, -4))
                .ToList();

            var fictitiousBarList = buildingSelector.Bars().GetAllFictitiousBars().ToList()
                .Where(x => Math.Abs(Math.Abs(x.Element.Quaternion.GetLeftVector().Z) - 1) < Math.Pow(10, -4))
                .ToList();

            // The layer is built if either list has entries, so neither drawing loop below runs
            // while layerName is unset.
            if (barList.Any() || fictitiousBarList.Any())
                AddLayer();

            foreach (var elementDefinition in barList)
            {
                AddBarToCanvas(elementDefinition);
            }

            foreach (var elementDefinition in fictitiousBarList)
            {
                AddFictiousBarToCanvas(elementDefinition);
            }
        }

        private void AddBarToCanvas(IElementDefinition<IBarMark> elementDefinition)
        {
            var alignmentPoint = elementDefinition.Mark.PhysicalAlignment.First();

            // Uses the signed angle atan2(-(u×X).Z, u·X) of the up vector about the vertical axis,
            // which lies in [-π, π].
            var rotated = -elementDefinition.Element.Quaternion.GetUpVector().CrossProduct(new Point3D(1.0, 0.0, 0.0)).Z;
            var rotation = elementDefinition.Element.Quaternion.GetUpVector().DotProduct(new Point3D(1.0, 0.0, 0.0));
            var angle = Math.Atan2(rotated, rotation);
            
            // The first physical alignment point, turned by the same angle, offsets the placement
            // so the drawn section stays aligned with the bar after rotation.
            var adjustedPlacement = ((Point2D)elementDefinition.Element.Placement.DeepCopy()).Add(((Point2D)alignmentPoint.DeepCopy()).Rotate(angle));

            var isolatedLayerToLink = IsolateStabilizingElements && !elementDefinition.Element.IsStabilizingElement
                ? layerName + "NonStabilizingElement"
                : layerName;

            // Each section material adds its own shape, dimension point and label at the same
            // placement, with a fill color chosen by its material type.
            foreach (var sectionMaterial in unitOfWork.SectionMaterialRepository.GetAllSectionMaterialsInSection(elementDefinition.Mark.StartSection))
            {
                var shape = Canvas.AddShape();

                var rotatedGeometry = ((IGeometry)unitOfWork.SectionRepository.Get(sectionMaterial.SectionGuid).Geometry.DeepCopy()).Rotate(angle);
                var color = PdfMaterial.Color(unitOfWork.MaterialRepository.Get(sectionMaterial.MaterialGuid).MaterialType);

                PdfCanvasGeometry.Geometry(shape, ((IGeometry)rotatedGeometry.DeepCopy()).Add(adjustedPlacement), color);

                shape
                    .Set()
                    .Fill(color)
                    .AddToLayer(isolatedLayerToLink)
                    .Build();

                // All shapes of this element share the element name as their group, so the tooltip
                // attached to that group after the loop covers every one of them.
                shape.SetGroupName(elementDefinition.Element.Name);

                PdfCanvasDimensionLines.AddPoint(adjustedPlacement);

                // Labels sit at ten times the placement, while the dimension point above uses the
                // unscaled value.
                Canvas
                    .AddText()
                    .RelativeToCanvas(adjustedPlacement.X * 10, adjustedPlacement.Y * 10).Append(elementDefinition.Element.Name)
                    .FontSize(8)
                    .AddToLayer("T" + isolatedLayerToLink)
                    .Build();
            }

            Canvas
                .GetGroup(elementDefinition.Element.Name)
                .Action
                .ToolTip().Add(pdfBarInformation.ToolTip(elementDefinition, buildingSelector.Loads.Get.LoadCombination()))
                .Build();
        }

        /// <summary>
        /// The outline is built from the mark's own properties rather than a stored section,
        /// rotated like a real bar, then drawn in black at the bare placement.
        /// </summary>
        private void AddFictiousBarToCanvas(IElementDefinition<IFictitiousBarMark> elementDefinition)
        {
            var geometry = elementDefinition.Mark.ConvertPropertiesToSection().Geometry;
            
            // This is the same signed angle that AddBarToCanvas uses.
            var rotated = -elementDefinition.Element.Quaternion.GetUpVector().CrossProduct(new Point3D(1.0, 0.0, 0.0)).Z;
            var rotation = elementDefinition.Element.Quaternion.GetUpVector().DotProduct(new Point3D(1.0, 0.0, 0.0));
            var angle = Math.Atan2(rotated, rotation);
            
            var rotatedGeometry = ((IGeometry)geometry.DeepCopy()).Rotate(angle);

            var position = elementDefinition.Element.Placement.DeepCopy();
            
            var shape = Canvas.AddShape();
            PdfCanvasGeometry.Geometry(shape, ((IGeometry)rotatedGeometry.DeepCopy()).Add((Point2D)position), Color.Black);
            var isolatedLayerToLink = IsolateStabilizingElements && !elementDefinition.Element.IsStabilizingElement
                ? layerName + "NonStabilizingElement"
                : layerName;

            // The tooltip shows only the mark name, not the load-based tooltip from
            // PdfBarInformation.
            shape.Action.ToolTip(elementDefinition.Mark.Name, Fonts.Regular)
                .Set()
                .AddToLayer(isolatedLayerToLink)
                .Build();

            PdfCanvasDimensionLines.AddPoint(position);

            Canvas
                .AddText()
                .RelativeToCanvas(((Point2D)position).X * 10, ((Point2D)position).Y * 10).Append(elementDefinition.Element.Name)
                .FontSize(8)
                .AddToLayer("T" + isolatedLayerToLink)
                .Build();
        }

        /// <summary>
        /// Sets layerName from the Column element type, adds it as a hidden layer with a toggle
        /// button, and builds AllOn memberships for tags and, with isolation on, for
        /// non-stabilizing elements. There is no Bottom or Top split, so untagged shapes link
        /// straight to the parent layer.
        /// </summary>
        private void AddLayer()
        {
            var layerName2 = elementTypesLanguage.Columns;
            layerName = ElementType.Column.ToString();
            Canvas.Layer.Name(layerName).HideInLayers().Build();
            var createCanvas = pdfBuilder.ContinueCanvas();
            var position = createCanvas.GetObjectPosition("LeftSidePanel");

            Canvas
                .AddHideLayerButton()
                .RelativeToCanvas(position.LeftLowerCorner().GetX(), position.LeftLowerCorner().GetY())
                .Width(10)
                .Height(13)
                .VerticalAlignment(VerticalAlignment.Bottom)
                .SetBuildReference("LeftSidePanel")
                .Icon(pdfIcons.BeamIcon.GetNameReference())
                .Description(layerName2)
                .AddToLayer(layerName)
                .Build();

            pdfBuilder.Settings.Sizes.SetLineLoadDefaultSize();

            Canvas.Layer.AddLayerMembership()
                .Name("T" + layerName)
                .AllOn()
                .AddLayer(layerName)
                .AddLayer("Tags")
                .Build();

            if (IsolateStabilizingElements)
            {
                // This name must equal the one both draw methods build when isolation is on and
                // the element is not stabilizing.
                var isolatedLayerToLink = layerName + "NonStabilizingElement";
                Canvas.Layer.AddLayerMembership()
                    .Name(isolatedLayerToLink)
                    .AllOn()
                    .AddLayer(layerName)
                    .AddLayer("NonStabilizingElement")
                    .Build();

                Canvas.Layer.AddLayerMembership()
                    .Name("T" + isolatedLayerToLink)
                    .AllOn()
                    .AddLayer(layerName)
                    .AddLayer("Tags")
                    .AddLayer("NonStabilizingElement")
                    .Build();
            }
        }
    }
}
