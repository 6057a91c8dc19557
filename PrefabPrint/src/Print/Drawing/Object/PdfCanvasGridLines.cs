/*
 * Draws the model's grid lines on the PDF canvas for the selected location, as blue dashed lines
 * with a circled name label at one end. DrawGridLines resets the state for each run, reads the
 * location's plane, rotation and 2D bounding box, and picks the vertical-plane or horizontal-plane
 * routine. Both routines work out a 2D start and end point in the location's local coordinates and
 * pass them to DrawGridLine. DrawGridLine builds the hidden layer and toggle button on the first
 * line it draws, then draws the line and its label. A label whose grid line plane matches one of
 * the unique element planes gets a link target built from the grid line Guid and, when one is
 * selected, the load combination Guid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Geometry.Builder.Common;
using Common.Geometry.Builder.Line;
using Common.Language.Architecture;
using Domain.Models.Dimension.Axis;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Canvas.Content.InCircle;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using PrefabPrint.Print.Drawing.Icons;

namespace PrefabPrint.Print.Drawing.Object
{
    public class PdfCanvasGridLines
    {
        #region Fields

        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly PdfIcons pdfIcons;
        private readonly IElementService elementService;
        /// <summary>
        /// Cached at the start of DrawGridLines and used by the drawing helpers, so DrawGridLines
        /// must run before them.
        /// </summary>
        protected FluentPDF.Canvas.ICanvasBuilderFacade Canvas;
        /// <summary>
        /// Refreshed on each DrawGridLines call and read by SetReferenceToGridLine when it looks
        /// for a matching plane.
        /// </summary>
        private IEnumerable<Plane> uniquePlanes;

        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();

        /// <summary>
        /// False until the first grid line of a run is drawn. Guards the one-time creation of the
        /// layer and button.
        /// </summary>
        private bool layerIsSet;

        #endregion Fields

        #region Constructors

        public PdfCanvasGridLines(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork, PdfIcons pdfIcons, IElementService elementService)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.pdfIcons = pdfIcons;
            this.elementService = elementService;
        }

        #endregion Constructors

        #region Public Methods

        public void DrawGridLines()
        {
            // Reset so that each run builds the layer and button on its first drawn line. If no
            // line gets drawn, neither is created.
            layerIsSet = false;
            Canvas = pdfBuilder.ContinueCanvas();
            var plane = buildingSelector.Location.Get.Plane();
            var quaternion = buildingSelector.Location.Get.Quaternion();
            uniquePlanes = elementService.GetUniquePlanes();

            var elementBoundingBox2D = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage();
            // The vertical and horizontal checks are separate ifs, so a plane that matches neither
            // draws nothing.
            if (plane.IsVerticalPlane())
            {
                DrawGridLinesOnVerticalPlane(elementBoundingBox2D, quaternion, plane);
            }

            if (plane.IsHorizontalPlane())
            {
                DrawGridLinesOnHorizontalPlane(elementBoundingBox2D, quaternion);
            }
        }

        #endregion Public Methods

        #region Private Methods

        private void DrawGridLinesOnVerticalPlane(BoundingBox2D elementBoundingBox2D, Quaternion quaternion, Plane plane)
        {
            foreach (var gridLine in unitOfWork.GridLineRepository.GetAll())
            {
                // A vertical plane cuts a grid line in a single point. Grid lines that give no
                // point, such as parallel ones, are skipped.
                var intersectionPoint = plane.GetIntersectionPoint(gridLine.GetLine(), UsePointOnLinePrecision.YES);
                if (intersectionPoint is null)
                {
                    continue;
                }

                var transformedPoint = intersectionPoint.TransformToPoint2D(quaternion);
                // Only X is tested. The line spans the box vertically, starting 1 unit above the
                // maximum Y and ending at the minimum Y. For a box with Y from 0 to 3 at X 5, the
                // points are (5,4) and (5,0).
                if (elementBoundingBox2D.IsXInside(transformedPoint.X))
                {
                    DrawGridLine(new Point2D(transformedPoint.X, elementBoundingBox2D.MaximumPoint.Y + 1), new Point2D(transformedPoint.X, elementBoundingBox2D.MinimumPoint.Y), gridLine, 0.7);
                }
            }
        }

        private void DrawGridLinesOnHorizontalPlane(BoundingBox2D elementBoundingBox2D, Quaternion quaternion)
        {
            foreach (var gridLine in unitOfWork.GridLineRepository.GetAll())
            {
                var gridLine3D = gridLine.GetLine();
                // Projects the 3D grid line into local 2D by transforming both its base point and
                // its direction with the location's rotation.
                var gridLine2D = Line2D.NewLine()
                    .StartPoint(gridLine3D.Point.TransformToPoint2D(quaternion))
                    .Direction(gridLine3D.Direction.TransformGlobalToLocal(quaternion, new Point3D()));

                var intersectionPoints = elementBoundingBox2D.GetLineIntersectionPoints(gridLine2D);
                // Fewer than two crossings means the projected line misses the bounding box, so
                // nothing is drawn.
                if (intersectionPoints.Count < 2)
                {
                    continue;
                }

                // Both points coincide when the line only touches the box, for example at a
                // corner. Moving the second point 0.1 along the direction keeps the segment from
                // having zero length before it is turned into a unit vector.
                if (intersectionPoints[0].Equals(intersectionPoints[1]))
                {
                    intersectionPoints[1] = intersectionPoints[0].DeepCopy().Add(gridLine2D.Direction.DeepCopy().Scale(0.1));
                }

                DrawGridLine(intersectionPoints[0], intersectionPoints[1], gridLine, 2,  true);
            }
        }

        /// <summary>
        /// Works on the passed points directly: they are shifted by offset along the line and then
        /// scaled by 10.
        /// </summary>
        private void DrawGridLine(Point2D start, Point2D end, IGridLine gridLine, double offset, bool extendGridLineEndPoint = true)
        {
            if (start is null || end is null)
            {
                return;
            }
            // A unit vector along the segment, scaled to the offset length. The start moves by
            // this vector and the end moves back by it, so an offset of 2 shifts each end by 2
            // units.
            var vector = new Point2D(end, start).ConvertToUnitVector().Scale(offset);
            start.Add(vector);
            if (extendGridLineEndPoint)
            {
                end.Subtract(vector);
            }

            var gridLineName = architectureLanguage.GridLines.UppercaseFirst();

            // Scaling comes after the offset, so an offset of 2 in local units becomes 20 on the
            // canvas.
            start.Scale(10);
            end.Scale(10);
            if (!layerIsSet)
            {
                // The layer gets the translated grid-lines name, and the button placed at the
                // LeftSidePanel corner toggles that same layer.
                var pdfPoint = pdfBuilder.ContinueCanvas().GetObjectPosition("LeftSidePanel").LeftLowerCorner();
                Canvas.Layer.Name(gridLineName)
                    .HideInLayers().Build();
                Canvas.AddHideLayerButton()
                    .RelativeToCanvas(pdfPoint.GetX(), pdfPoint.GetY())
                    .Width(20)
                    .Height(13)
                    .VerticalAlignment(VerticalAlignment.Top)
                    .SetBuildReference("LeftSidePanel")
                    .Icon(this.pdfIcons.GridLineIcon.GetNameReference())
                    .Description(gridLineName)
                    .AddToLayer(gridLineName)
                    .Build();

                layerIsSet = true;
            }

            Canvas.AddShape()
                .SetZIndex(1)
                .MoveTo(start.X, start.Y)
                .LineTo(end.X, end.Y)
                .Close().Set()
                .Stroke(FluentPDF.Enum.Color.Blue)
                .LineStyle(LineStyle.Dashed)
                .LineWidth(0.6f)
                .AddToLayer(gridLineName)
                .Build();

            // The label sits at the shifted and scaled start point, so it follows the offset.
            ICanvasCircleContentBuilder circleContentBuilder = Canvas
                .AddContentInCircle()
                .InsertionPoint(start.X, start.Y)
                .Append(gridLine.GetGridLineName());

            this.SetReferenceToGridLine(gridLine, circleContentBuilder);
        }

        /// <summary>
        /// Sets a link only for the first unique plane equal to the grid line's plane. The label is
        /// built whether or not a match is found.
        /// </summary>
        private void SetReferenceToGridLine(IGridLine gridLine, ICanvasCircleContentBuilder canvasCircleContentBuilder)
        {
            var plane = gridLine.GetPlane();
            foreach (var uniquePlane in uniquePlanes)
            {
                if (!plane.Equals(uniquePlane))
                {
                    continue;
                }

                // With a combination selected, the target is "P" + grid line Guid + combination
                // Guid, so each combination links to its own target. Otherwise only the grid line
                // Guid is used.
                var loadCombinationGuid = this.buildingSelector.Loads.Get.LoadCombination().Guid;

                if (loadCombinationGuid != Guid.Empty)
                {
                    canvasCircleContentBuilder.Action.ReferenceTo($"P{gridLine.Guid}{loadCombinationGuid}");
                }
                else
                {
                    canvasCircleContentBuilder.Action.ReferenceTo($"P{gridLine.Guid}");
                }

                break;
            }

            canvasCircleContentBuilder
                .SetZIndex(2)
                .AddToLayer(architectureLanguage.GridLines.UppercaseFirst())
                .Build();
        }

        #endregion Private Methods
    }
}
