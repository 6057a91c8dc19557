/*
 * Draws chained dimension lines for the current plane, one row along X and one column along Y.
 * Create first gathers X and Y coordinates from three sources: shell mark geometry placed at its
 * element, points where bars cross the plane, and the start and end of bars lying in the plane. It
 * rounds these to two decimals, sorts them and stores them in two fields. The two draw methods
 * then read those fields, so they rely on GetUniquePointsOnPlane having run first. Each draw
 * method places one dimension line between each pair of neighbouring values, using canvas
 * coordinates multiplied by 10 and labelling the line with the unscaled difference.
 */
using Common.ExtensionMethods;
using Common.Geometry;
using Domain.Language.Printing;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.Services.Selector;
using FluentPDF.File;
using System;
using System.Collections.Generic;
using System.Linq;
using Common.FileManagement;
using Domain.Models.Dimension.Mark;

namespace PrefabPrint.Print.Drawing.Object
{
    public class PdfCanvasDimensionLines
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        /// <summary>
        /// Sorted, distinct, rounded coordinates; null until Create has called
        /// GetUniquePointsOnPlane.
        /// </summary>
        private List<double> uniqueHorizontalPoints;
        private List<double> uniqueVerticalPoints;

        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

        public PdfCanvasDimensionLines(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
        }

        public void Create()
        {
            GetUniquePointsOnPlane();
            DrawHorizontalDimensionLines();
            DrawVerticalDimensionLines();
        }

        private void GetUniquePointsOnPlane()
        {
            var horizontalPointsSet = new HashSet<double>();
            var verticalPointsSet = new HashSet<double>();

            var elementsInPlane = buildingSelector
                .Shells()
                .SelectAll();

            foreach (IElementDefinition<ICoverMark> element in elementsInPlane)
            {
                var geometry = element.Element.GetPlacement2D();
                // The mark geometry is deep-copied before the element placement is added, so the
                // placed outline is built on a copy rather than on the mark's own geometry.
                var placedGeometry = element.Mark
                    .Geometry
                    .DeepCopy()
                    .Add(geometry);

                horizontalPointsSet.UnionWith(placedGeometry.GetUniqueXPoints());
                verticalPointsSet.UnionWith(placedGeometry.GetUniqueYPoints());
            }

            var barsIntersectingPlane = buildingSelector
                .Bars()
                .GetBarsIntersectingSetPlane();
            foreach (var bar in barsIntersectingPlane)
            {
                var point = buildingSelector.Bars().GetBar2DIntersectingPointOnPlane(bar);

                horizontalPointsSet.Add(point.X);
                verticalPointsSet.Add(point.Y);
            }

            var quaternion = buildingSelector.Location.Get.Quaternion();
            var barsInPlane = buildingSelector.Bars().GetBarsOnPlane();
            foreach (var bar in barsInPlane)
            {
                // The start point is the element placement projected into plane coordinates,
                // offset by the first physical alignment; the end point is the last edge point
                // taken from element-local to global coordinates, projected, then offset by the
                // last alignment.
                var startPoint = bar.Element.Placement.TransformToPoint2D(quaternion)
                    .Add(bar.Mark.PhysicalAlignment.First());
                var endPoint = bar.Mark.Edge.Points.Last().TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement)
                    .TransformToPoint2D(quaternion)
                    .Add(bar.Mark.PhysicalAlignment.Last());

                horizontalPointsSet.Add(startPoint.X);
                horizontalPointsSet.Add(endPoint.X);
                verticalPointsSet.Add(startPoint.Y);
                verticalPointsSet.Add(endPoint.Y);
            }

            // Rounding merges values that differ only past the second decimal, e.g. 1.234 and
            // 1.2349 both become 1.23, so near-coincident points yield no tiny segments.
            var horizontalPointsSetRounded = new HashSet<double>();
            var verticalPointsSetRounded = new HashSet<double>();

            foreach (var point in horizontalPointsSet)
            {
                horizontalPointsSetRounded.Add(Math.Round(point, 2));
            }
            foreach (var point in verticalPointsSet)
            {
                verticalPointsSetRounded.Add(Math.Round(point, 2));
            }

            uniqueHorizontalPoints = horizontalPointsSetRounded
                .OrderBy(x => x)
                .ToList();
            uniqueVerticalPoints = verticalPointsSetRounded
                .OrderBy(x => x)
                .ToList();
        }

        private void DrawHorizontalDimensionLines()
        {
            bool upperAxleOffset = false;
            // With fewer than two points the loop body never runs, so no line is drawn.
            for (var i = 0; i < uniqueHorizontalPoints.Count - 1; i++)
            {
                double upperAxleValue = uniqueVerticalPoints.Min();
                if (0 < i)
                {
                    // When points i-1 and i+1 are less than 1.4 apart, segment i moves one unit
                    // further out so its label can clear its neighbours. The flag then sends the
                    // next segment back to the base row. Example with points 0, 0.5, 1.2, 3: at
                    // i=1 the span is 1.2, so that segment is shifted; at i=2 the flag is set, so
                    // it returns to the base row.
                    if (!upperAxleOffset && 1.4 > uniqueHorizontalPoints[i + 1] - uniqueHorizontalPoints[i - 1])
                    {
                        upperAxleValue -= 1;
                        upperAxleOffset = true;
                    }
                    else
                    {
                        upperAxleOffset = false;
                    }
                }
                // The row lies 0.4 beyond the smallest Y, e.g. a minimum Y of 2.0 gives (2.0 -
                // 0.4) * 10 = 16 on the canvas.
                var yAxis = (upperAxleValue - 0.4) * 10;

                // For neighbours 1.0 and 3.0 the line runs from canvas X 10 to 30 and is labelled
                // 2.0.
                pdfBuilder
                    .ContinueCanvas()
                    .AddStructure.DimensionLine()
                        .StartPoint(uniqueHorizontalPoints[i] * 10, yAxis)
                        .EndPoint(uniqueHorizontalPoints[i + 1] * 10, yAxis)
                        .Append(uniqueHorizontalPoints[i + 1] - uniqueHorizontalPoints[i])
                        .AddToLayer(printingLanguage.DimensionLines)
                    .Build();
            }

        }

        /// <summary>
        /// Mirrors the horizontal case along Y, placing the column 0.4 to the right of the largest
        /// X and using the same staggering rule.
        /// </summary>
        private void DrawVerticalDimensionLines()
        {
            bool rightAxleOffset = false;
            for (var i = 0; i < uniqueVerticalPoints.Count - 1; i++)
            {
                // For example, a maximum X of 5.0 gives a column at 5.4, which is 54 on the
                // canvas, or 64 when staggered.
                double rightAxleValue = uniqueHorizontalPoints.Max() + 0.4;
                if (0 < i)
                {
                    if (!rightAxleOffset && 1.4 > uniqueVerticalPoints[i + 1] - uniqueVerticalPoints[i - 1])
                    {
                        rightAxleValue += 1;
                        rightAxleOffset = true;
                    }
                    else
                    {
                        rightAxleOffset = false;
                    }
                }
                var xAxis = rightAxleValue * 10;

                pdfBuilder
                    .ContinueCanvas()
                    .AddStructure.DimensionLine()
                        .StartPoint(xAxis, uniqueVerticalPoints[i] * 10)
                        .EndPoint(xAxis, uniqueVerticalPoints[i + 1] * 10)
                        .Append(uniqueVerticalPoints[i + 1] - uniqueVerticalPoints[i])
                        .AddToLayer(printingLanguage.DimensionLines)
                    .Build();
            }
        }
    }
}
