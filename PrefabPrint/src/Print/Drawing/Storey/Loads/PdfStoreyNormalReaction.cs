/*
 * Draws one line load along the edge of a floor-plan element as either a graph or an intensity
 * band, with a leader that shows its effective length and resultant. The constructor fixes a
 * compression or tension sign for each end, and Create relies on those two flags. A load whose
 * ends differ in sign is cut at its zero point and each part is drawn by a new instance. Otherwise
 * the load is clipped to where it overlaps the element's reference segment, shifted off it and
 * scaled, and that stored segment is then used by the leader and the chosen style.
 */
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models;
using Domain.Models.Dimension.Loads.LineLoad;
using FluentPDF.Canvas;
using FluentPDF.Canvas.Shape.Path;
using FluentPDF.Common;
using PrefabPrint.Converters.FEMDesignResults.FixEquilibrium;
using PrefabPrint.Print.Drawing.Object.Load.Line;
using PrefabPrint.Print.Drawing.Storey.Loads.Maximum.Layers;
using PrefabPrint.Services.Reactions;
using System;
using System.Linq;

namespace PrefabPrint.Print.Drawing.Storey.Loads
{
    public class PdfStoreyNormalReaction
    {
        private readonly PdfLineLoadToolTip pdfLineLoadToolTip;
        private readonly ICanvasBuilderFacade canvas;
        private readonly ILineLoad3D lineLoad;
        private readonly double elementThickness;
        private readonly LineSegment2D lineSegment2D;
        private readonly string tensionLayerName;
        private readonly string compressionLayerName;
        private readonly double maximumCompression;
        private readonly double maximumTension;
        private readonly double offsetValue;
        private readonly bool isStartValueCompression;
        private readonly bool isEndValueCompression;
        /// <summary>
        /// Set by Create before AddLeader, Intensity or Graph read it, so those methods must only
        /// run after it.
        /// </summary>
        private LineSegment2D lineSegment;

        public PdfStoreyNormalReaction(PdfLineLoadToolTip pdfLineLoadToolTip, ICanvasBuilderFacade canvas, ILineLoad3D lineLoad, double elementThickness, LineSegment2D lineSegment2D, double offsetValue, string tensionLayerName, string compressionLayerName, double maximumCompression, double maximumTension)
        {
            this.pdfLineLoadToolTip = pdfLineLoadToolTip;
            this.canvas = canvas;
            this.lineLoad = lineLoad;
            this.elementThickness = elementThickness;
            this.lineSegment2D = lineSegment2D;
            this.offsetValue = offsetValue;
            this.tensionLayerName = tensionLayerName;
            this.compressionLayerName = compressionLayerName;
            this.maximumCompression = maximumCompression;
            this.maximumTension = maximumTension;
            lineLoad.Start.Equals(lineLoad.End);
            lineLoad.Start.Equals(lineLoad.End, 3);

            // A negative value counts as compression.
            if (lineLoad.StartValue < 0)
            {
                isStartValueCompression = true;
            }
            if (lineLoad.EndValue < 0)
            {
                isEndValueCompression = true;
            }

            // A value within 0.001 of zero takes the other end's sign, so a load that only touches
            // zero is not split. The start is checked against the end's raw sign first. For
            // example, start -0.0002 and end 0.0001 make both flags false.
            if (Math.Abs(lineLoad.StartValue) < Math.Pow(10, -3))
            {
                isStartValueCompression = isEndValueCompression;
            }
            if (Math.Abs(lineLoad.EndValue) < Math.Pow(10, -3))
            {
                isEndValueCompression = isStartValueCompression;
            }
        }

        public void Create(FloorPlanLineLoadStyle floorPlanLineLoadStyle)
        {
            // The ends have opposite signs, so the load is cut at zero and drawn as two parts.
            if (isStartValueCompression != isEndValueCompression)
            {
                BothCompressionTension(floorPlanLineLoadStyle);
                return;
            }

            var lineSegment2D1 = LineSegment2D.NewLineSegment().Point1(lineLoad.Start).Point2(lineLoad.End);
            if (lineSegment2D1.GetLength() < Math.Pow(10, -3))
            {
                return;
            }

            // The overlap is found only between parallel segments, with a tolerance of 5. Its
            // first and last points become the drawn segment.
            var intersectingPoints = lineSegment2D.GetIntersection(lineSegment2D1).OnlyParallelIntersections().Tolerance(5);

            var lineSegment2D2 = LineSegment2D.NewLineSegment().Point1(intersectingPoints.First()).Point2(intersectingPoints.Last());

            // The segment is shifted by the caller's offset and then by half the element
            // thickness.
            lineSegment = lineSegment2D2.Offset(offsetValue).Offset(elementThickness / 2);
            lineSegment.Scale(10);

            AddLeader();

            switch (floorPlanLineLoadStyle)
            {
                case FloorPlanLineLoadStyle.Graph:
                    Graph();
                    break;
                case FloorPlanLineLoadStyle.Intensity:
                    Intensity();
                    break;
            }
        }
        private void AddLeader()
        {
            // The arrow sits at the segment's midpoint, and the text lands 4 units away along the
            // 45° up-right diagonal.
            var point = lineSegment.GetCenter();

            var second = point.DeepCopy().Add(new Point2D(1, 1).ConvertToUnitVector().Scale(4));


            // The leader goes on the layer chosen by the start's sign. Unless the load was split,
            // both ends share that sign.
            canvas.AddMultiLeader().ArrowHeadLocation(point.X, point.Y).TextLandingPosition(second.X, second.Y).AppendMath("L").AppendMathSubscript("eff").AppendEqual().Append(lineLoad.GetLength()).AppendLine(" m").AppendMath("Q").AppendEqual()
                .Append(lineLoad.GetResultant()).Append(" kN").FontSize(6).AddToLayer(isStartValueCompression ? compressionLayerName : tensionLayerName).Build();
        }

        private void Intensity()
        {
            // A single stroked segment whose width is the thickness times 10, the same factor the
            // segment was scaled by. It is blue for compression and red for tension.
            canvas.AddShape()
                .MoveTo(lineSegment.Point1.X, lineSegment.Point1.Y)
                .LineTo(lineSegment.Point2.X, lineSegment.Point2.Y)
                .Close()
                .Action
                .ToolTip(pdfLineLoadToolTip.ToolTip(lineLoad), FluentPDF.Common.Fonts.Regular)
                .Set()
                .Opacity(OpacityConverter(isStartValueCompression, Math.Max(Math.Abs(lineLoad.GetStartValue()), Math.Abs(lineLoad.GetEndValue()))))
                .Stroke(isStartValueCompression ? FluentPDF.Enum.Color.Blue : FluentPDF.Enum.Color.Red).LineWidthMillimeter(elementThickness * 10).AddToLayer(isStartValueCompression ? compressionLayerName : tensionLayerName).Build();
        }

        private void Graph()
        {
            // The raw end values and each end's own sign are passed on, so the graph can colour
            // each end.
            canvas.AddStructure.Forces.LineLoad().StartPoint(lineSegment.Point1.X, lineSegment.Point1.Y).EndPoint(lineSegment.Point2.X, lineSegment.Point2.Y)
                .StartValue(lineLoad.StartValue).EndValue(lineLoad.EndValue)
                .Action
                .ToolTip(pdfLineLoadToolTip.ToolTip(lineLoad), FluentPDF.Common.Fonts.Regular)
                .CompressionColor(FluentPDF.Enum.Color.Blue)
                .TensionColor(FluentPDF.Enum.Color.Red)
                .IsStartValueTension(!isStartValueCompression)
                .IsEndValueTension(!isEndValueCompression)
                .AddToLayer(isStartValueCompression ? compressionLayerName : tensionLayerName).Build();
        }

        private void BothCompressionTension(FloorPlanLineLoadStyle floorPlanLineLoadStyle)
        {
            // Each part is a deep copy cut from start to zero and from zero to end. Each part goes
            // through the constructor's sign checks again.
            var middlePoint = lineLoad.GetLocationWhereValue0();
            var firstLoad = lineLoad.DeepCopy().SelectPart(lineLoad.GetStartPoint(), middlePoint);

            var firstCreator = new PdfStoreyNormalReaction(pdfLineLoadToolTip, canvas, firstLoad, elementThickness, lineSegment2D, offsetValue, tensionLayerName, compressionLayerName, maximumCompression, maximumTension);

            firstCreator.Create(floorPlanLineLoadStyle);

            var secondLoad = lineLoad.DeepCopy().SelectPart(middlePoint, lineLoad.GetEndPoint());

            var secondCreator = new PdfStoreyNormalReaction(pdfLineLoadToolTip, canvas, secondLoad, elementThickness, lineSegment2D, offsetValue, tensionLayerName, compressionLayerName, maximumCompression, maximumTension);

            secondCreator.Create(floorPlanLineLoadStyle);
        }

        /// <summary>
        /// Maps a magnitude to opacity between 0.1 and 0.9 against the maximum for its sign. For
        /// example, value 5 with maximum compression -10 gives 0.1 + 0.8 * 5 / 10 = 0.5, and a
        /// magnitude under 0.1 gives 0, which hides it.
        /// </summary>
        private double OpacityConverter(bool isCompression, double value)
        {
            if (Math.Abs(value) < 0.1)
            {
                return 0;
            }

            return isCompression ? 0.1 + 0.8 * value / Math.Abs(maximumCompression) : 0.1 + 0.8 * value / Math.Abs(maximumTension);
        }
    }
}
