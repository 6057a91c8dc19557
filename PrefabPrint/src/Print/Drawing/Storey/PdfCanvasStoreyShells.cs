/*
 * Draws upright shells of the selected building into a storey plan on the PDF canvas. Each shell
 * appears as a line carrying a tooltip and a name tag, with its openings drawn as gray rectangles.
 * Every drawn line and opening also reports its end points to a shared PdfCanvasDimensionLines,
 * which the caller later turns into dimensions. Physical shells are drawn first, then fictitious
 * ones. The wall layer, its hide button and its layer memberships are built once, just before the
 * first shell. Elements can go into a separate membership when non-stabilizing elements are to be
 * isolated.
 */
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Common.Interfaces.Common;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.UnitOfWork;
using FluentPDF.Canvas;
using FluentPDF.File;
using System;
using System.Linq;
using PrefabPrint.Print.Drawing.Icons;
using PrefabPrint.Print.ElementInformation;
using PrefabPrint.Print.Element;
using Domain.Services.Element;
using Domain.Services.Selector;
using FluentPDF.Common;
using FluentPDF.Enum;

namespace PrefabPrint.Print.Drawing.Storey
{
    public class PdfCanvasStoreyShells
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfIcons pdfIcons;
        private readonly PdfShellInformationText pdfShellInformationText;
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        /// <summary>
        /// Set only by AddLayer. The drawing methods read it, so AddLayer must run before the first
        /// shell is drawn.
        /// </summary>
        private string layerName;

        protected ICanvasBuilderFacade Canvas;
        protected PdfCanvasDimensionLines PdfCanvasDimensionLines;
        protected bool IsolateStabilizingElements;


        public PdfCanvasStoreyShells(IUnitOfWork unitOfWork,
                                     IBuildingSelector buildingSelector,
                                     IPdfBuilder pdfBuilder,
                                     PdfIcons pdfIcons,
                                     PdfShellInformationText pdfShellInformationText)
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.pdfBuilder = pdfBuilder;
            this.pdfIcons = pdfIcons;
            this.pdfShellInformationText = pdfShellInformationText;
        }

        /// <summary>
        /// The canvas, dimension collector and isolation flag are stored in fields for the helper
        /// methods. When no shell passes the filters, no layer or button is created.
        /// </summary>
        public void Create(PdfCanvasDimensionLines pdfCanvasDimensionLines,bool isolateStabilizingElements)
        {
            Canvas = pdfBuilder.ContinueCanvas();
            PdfCanvasDimensionLines = pdfCanvasDimensionLines;
            IsolateStabilizingElements = isolateStabilizingElements;
            bool addLayer = false;
            // Keeps only shells whose forward vector has a Z component below 0.001 in magnitude,
            // meaning the vector lies in the plan plane.
            var elementDefinitions = buildingSelector.Shells().GetPhysicalMarks().Where(x => Math.Abs(x.Element.Quaternion.GetForwardVector().Z) < 0.001);
            foreach (var elementDefinition in elementDefinitions)
            {
                // The flag is shared with the fictitious loop below, so the layer is added once
                // even when only fictitious shells exist.
                if (!addLayer)
                {
                    this.AddLayer();
                    addLayer = true;
                }
                AddShellToCanvas(elementDefinition);
            }
            var fictitiousShellDefinitions = buildingSelector.Shells().GetFictitiousShells().Where(x => Math.Abs(x.Element.Quaternion.GetForwardVector().Z) < 0.001);
            foreach (var elementDefinition in fictitiousShellDefinitions)
            {
                if (!addLayer)
                {
                    this.AddLayer();
                    addLayer = true;
                }
                AddFictiousShell(elementDefinition);
            }
        }

        /// <summary>
        /// The mark's local bounding box is turned into a plan line through its transformed minimum
        /// and maximum corners. That line is then moved onto the wall's centre line before it is
        /// drawn as a stroke as wide as the thickness.
        /// </summary>
        private void AddShellToCanvas(IElementDefinition<ISlabMark> elementDefinition)
        {
            BoundingBox2D contourBoundingBox = elementDefinition.Mark.Geometry.GetBoundingBox2D();
            Point3D placement = elementDefinition.Element.Placement;
            Quaternion quaternion = elementDefinition.Element.Quaternion;
            LineSegment3D lineSegment3D = LineSegment3D.NewLineSegment()
                                                       .Point1(contourBoundingBox.MinimumPoint.TransformLocalToGlobal(quaternion, placement))
                                                       .Point2(contourBoundingBox.MaximumPoint.TransformLocalToGlobal(quaternion, placement));
            LineSegment2D lineSegment2D = LineSegment2D.NewLineSegment()
                                                       .Point1(lineSegment3D.Point1)
                                                       .Point2(lineSegment3D.Point2);

            // The vector from the placement to the shell corner tells how far and to which side
            // the line must move.
            Point3D shellCornerPoint = elementDefinition.Element.GetShellCorner(elementDefinition.Mark.GetOffsetToShellCorner());
            Point2D placementToCornerLine2D = new Point2D(elementDefinition.Element.Placement, shellCornerPoint);

            var perpendicularCounterClockwise = lineSegment2D.GetDirectionPerpendicularCounterClockwise();
            // The sign of the dot product with the counter-clockwise normal picks the side, and
            // the vector length gives the distance. For a corner 0.2 away on the clockwise side,
            // offsetValue is −0.2.
            double offsetValue = placementToCornerLine2D.X * perpendicularCounterClockwise.X + placementToCornerLine2D.Y * perpendicularCounterClockwise.Y > 0 ? placementToCornerLine2D.GetLength() : -placementToCornerLine2D.GetLength();
            // Adding half the thickness reaches the centre. With thickness 0.3 and offsetValue
            // −0.2, the total shift is −0.05.
            LineSegment2D offsetedLine = lineSegment2D.Offset(offsetValue).Offset(elementDefinition.Mark.Thickness / 2);
            // Points are added in model units before scaling, because the dimension builder
            // applies the factor 10 itself.
            PdfCanvasDimensionLines.AddLineSegment2D(offsetedLine);

            // The line itself is scaled to canvas units. Later drawing steps and the text position
            // use these scaled coordinates.
            offsetedLine.Scale(10);
            // Line width in millimetres is the thickness times 10, matching the canvas scale, so
            // the stroke covers the wall around its centre line.
            Color color = PdfMaterial.Color(unitOfWork.MaterialRepository.Get(elementDefinition.Mark.Material).MaterialType);
            // This layer name and its "T" variant for the tag are the layer memberships that
            // AddLayer defines.
            string addlayerName = IsolateStabilizingElements && !elementDefinition.Element.IsStabilizingElement ? layerName + "NonStabilizingElement" : layerName;
            Canvas.AddShape()
                  .MoveTo(offsetedLine.Point1.X, offsetedLine.Point1.Y)
                  .LineTo(offsetedLine.Point2.X, offsetedLine.Point2.Y)
                  .Action
                  .ToolTip(pdfShellInformationText.ShellInformationToolTip(elementDefinition), Fonts.Regular)
                  .Set()
                  .LineWidthMillimeter(elementDefinition.Mark.Thickness * 10)
                  .Stroke(color)
                  .AddToLayer(addlayerName)
                  .Build();
           
            // Openings receive the offset without the half thickness, so their strips run from the
            // wall's one face (offsetValue) to the other (offsetValue + thickness).
            Openings(elementDefinition, elementDefinition.Mark.Thickness, offsetValue, addlayerName);

            Point2D center = offsetedLine.GetCenter();

            Canvas.AddText().RelativeToCanvas(center.X, center.Y)
                  .Append(elementDefinition.Element.Name)
                  .FontSize(8)
                  .AddToLayer("T" + addlayerName)
                  .Build();
        }

        /// <summary>
        /// Fictitious shells have no thickness or corner offset. The bounding-box line is drawn as
        /// it is, as a thin red stroke.
        /// </summary>
        private void AddFictiousShell(IElementDefinition<IFictitiousShellMark> elementDefinition)
        {
            BoundingBox2D contourBoundingBox = elementDefinition.Mark.Geometry.GetBoundingBox2D();
            Point3D placement = elementDefinition.Element.Placement;
            Quaternion quaternion = elementDefinition.Element.Quaternion;
            LineSegment3D lineSegment3D = LineSegment3D.NewLineSegment()
                                                       .Point1(contourBoundingBox.MinimumPoint.TransformLocalToGlobal(quaternion, placement))
                                                       .Point2(contourBoundingBox.MaximumPoint.TransformLocalToGlobal(quaternion, placement));
            LineSegment2D line = LineSegment2D.NewLineSegment()
                                              .Point1(lineSegment3D.Point1)
                                              .Point2(lineSegment3D.Point2);

            string addlayerName = IsolateStabilizingElements && !elementDefinition.Element.IsStabilizingElement ? layerName + "NonStabilizingElement" : layerName;
            PdfCanvasDimensionLines.AddLineSegment2D(line);

            line.Scale(10);

            Canvas.AddShape()
                  .MoveTo(line.Point1.X, line.Point1.Y)
                  .LineTo(line.Point2.X, line.Point2.Y)
                  .Action
                  .ToolTip(pdfShellInformationText.FictitiousShellInformationToolTip(elementDefinition), Fonts.Regular)
                  .Set()
                  .LineWidthMillimeter(1.5)
                  .Stroke(Color.Red)
                  .AddToLayer(addlayerName)
                  .Build();
            
            // A fixed strip of 0.15 starting at −0.075 centres openings on the red line. Their
            // dimension points land at −0.075 + 0.075 = 0, on the line itself.
            Openings(elementDefinition, 0.15, -0.075, addlayerName);

            Point2D center = line.GetCenter();

            Canvas.AddText().RelativeToCanvas(center.X, center.Y)
                  .Append(elementDefinition.Element.Name)
                  .FontSize(8)
                  .AddToLayer("T" + addlayerName)
                  .Build();
        }
        /// <summary>
        /// Each hole or outer opening contour becomes a filled quad between the two wall faces. The
        /// jamb lines at both ends are drawn afterwards.
        /// </summary>
        private void Openings(IElementDefinition<ICoverMark> elementDefinition, double elementThickness, double offsetValue, string openingLayerName)
        {
            var pathList = new System.Collections.Generic.List<LineSegment2D>();
            // Holes and outer-geometry opening contours are handled the same way.
            var contours = new System.Collections.Generic.List<IContour>(elementDefinition.Mark.Geometry.Holes);
            contours.AddRange(elementDefinition.Mark.Geometry.GetOuterGeometryOpeningContours());
            foreach (var contour in contours)
            {
                BoundingBox2D contourBoundingBox = contour.GetBoundingBox2D();
                LineSegment3D lineSegment3D = LineSegment3D.NewLineSegment()
                                .Point1(contourBoundingBox.MinimumPoint.TransformLocalToGlobal(elementDefinition.Element.Quaternion, elementDefinition.Element.Placement))
                                .Point2(contourBoundingBox.MaximumPoint.TransformLocalToGlobal(elementDefinition.Element.Quaternion, elementDefinition.Element.Placement));


                // A contour whose transformed corners compare equal here would give a zero-length
                // opening, so it is skipped.
                if (new Point2D(lineSegment3D.Point1).Equals(lineSegment3D.Point2))
                {
                    continue;
                }

                var lineSegment = LineSegment2D.NewLineSegment()
                                               .Point1(lineSegment3D.Point1)
                                               .Point2(lineSegment3D.Point2)
                                               .Offset(offsetValue);

                // outerLine is the opposite wall face, one element thickness away from
                // lineSegment.
                var outerLine = lineSegment.DeepCopy().Offset(elementThickness);
                // The opening's end points are reported on the centre line of the strip, where the
                // wall's own points were reported.
                PdfCanvasDimensionLines.AddLineSegment2D(lineSegment.DeepCopy().Offset(elementThickness / 2));

                // After scaling, both faces move 0.05 toward each other, so the gray fill sits
                // just inside the wall faces.
                lineSegment.Scale(10).Offset(0.05);
                outerLine.Scale(10).Offset(-0.05);

                // Jamb lines join the matching end points of both faces. They are collected here
                // and stroked after all fills, so later fills cannot paint over them.
                pathList.Add(LineSegment2D.NewLineSegment().Point1(lineSegment.Point1).Point2(outerLine.Point1));
                pathList.Add(LineSegment2D.NewLineSegment().Point1(lineSegment.Point2).Point2(outerLine.Point2));

                Canvas.AddShape()
                      .MoveTo(lineSegment.Point1.X, lineSegment.Point1.Y)
                      .LineTo(lineSegment.Point2.X, lineSegment.Point2.Y)
                      .LineTo(outerLine.Point2.X, outerLine.Point2.Y)
                      .LineTo(outerLine.Point1.X, outerLine.Point1.Y)
                      .Close()
                      .Set()
                      .Fill(Color.DimGray)
                      .LineWidthMillimeter(0.1f)
                      .Stroke(Color.Black)
                      .AddToLayer(openingLayerName)
                      .Build();
            }

            foreach (LineSegment2D path in pathList)
            {
                Canvas.AddShape().MoveTo(path.Point1.X, path.Point1.Y).LineTo(path.Point2.X, path.Point2.Y).Set()
                      .Stroke(Color.Black)
                      .AddToLayer(openingLayerName)
                      .Build();
            }
        }
        /// <summary>
        /// Builds the wall layer, then its toggle button on the left side panel, then the "T"
        /// memberships used by the tags.
        /// </summary>
        private void AddLayer()
        {
            layerName = ElementType.Wall.ToString();
            Canvas.Layer.Name(layerName)
                  .HideInLayers()
                  .Build();

            // The button is anchored at the lower left corner of the "LeftSidePanel" object and
            // refers to it as its build reference.
            var point = pdfBuilder.ContinueCanvas().GetObjectPosition("LeftSidePanel").LeftLowerCorner();

            // Size settings are changed only around building the button. The line-load size is set
            // back to its default right after the button is built.
            pdfBuilder.Settings.Sizes
                  .SetMaximumLineLoadSize(10)
                  .SetMinimumPointForceSize(4);

            Canvas.AddHideLayerButton().RelativeToCanvas(point.GetX(), point.GetY())
                  .Width(10)
                  .Height(13)
                  .VerticalAlignment(VerticalAlignment.Top)
                  .SetBuildReference("LeftSidePanel")
                  .Icon(pdfIcons.WallIcon.GetNameReference())
                  .Description(elementTypesLanguage.Walls.UppercaseFirst())
                  .AddToLayer(layerName)
                  .Build();

            pdfBuilder.Settings.Sizes
                 .SetLineLoadDefaultSize();


            // With AllOn, content is visible only while every listed layer is on. Non-stabilizing
            // shells therefore show only when both the wall layer and "NonStabilizingElement" are
            // on.
            if (IsolateStabilizingElements)
            {
                string layerMembershipName = layerName + "NonStabilizingElement";

                Canvas.Layer.AddLayerMembership()
                      .Name(layerMembershipName)
                      .AllOn()
                      .AddLayer(layerName)
                      .AddLayer("NonStabilizingElement")
                      .Build();

                Canvas.Layer.AddLayerMembership()
                         .Name("T" + layerMembershipName)
                         .AllOn()
                         .AddLayer(layerName)
                         .AddLayer("Tags")
                         .AddLayer("NonStabilizingElement")
                         .Build();
            }
            // Name tags of stabilizing shells need both the wall layer and "Tags" to be on.
            Canvas.Layer.AddLayerMembership()
                       .Name("T" + layerName)
                       .AllOn()
                       .AddLayer(layerName)
                       .AddLayer("Tags")
                       .Build();
        }
    }
}
