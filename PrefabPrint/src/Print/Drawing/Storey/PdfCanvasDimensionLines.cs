/*
 * Collects plan coordinates and turns them into two chains of dimension lines on the PDF canvas:
 * one horizontal chain below the drawing and one vertical chain to its right. Callers feed points
 * and line segments, set offset and layer, and then call Create. X values go into one
 * de-duplicating set and Y values into another. Each chain is drawn from its sorted set, with each
 * pair of neighbouring values becoming one dimension. Clear empties the sets and resets the
 * settings so the instance can be reused.
 */
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Interfaces.Common;
using Common.Interfaces.Document;
using Common.Interfaces.Geometry;
using FluentPDF.Common;
using FluentPDF.File;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.Print.Drawing.Storey
{
    public class PdfCanvasDimensionLines : ILayerBuilder<PdfCanvasDimensionLines>, IOffsetBuilder<PdfCanvasDimensionLines>, IClear<PdfCanvasDimensionLines>
    {
        /// <summary>
        /// Values are stored after Round(2), so two inputs that round to the same value share one
        /// entry and produce no zero-length dimension between them.
        /// </summary>
        private readonly HashSet<double> uniqueHorizontalPoints = new HashSet<double>();
        private readonly HashSet<double> uniqueVerticalPoints = new HashSet<double>();
        private readonly IPdfBuilder pdfBuilder;

        protected string LayerName;
        protected double Offset;

        public PdfCanvasDimensionLines(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }       

        public PdfCanvasDimensionLines AddVerticalPoint(double verticalPoint)
        {
            uniqueVerticalPoints.Add(verticalPoint.Round(2));
            return this;
        }

        public PdfCanvasDimensionLines AddHorizontalPoint(double horizontalPoint)
        {
            uniqueHorizontalPoints.Add(horizontalPoint.Round(2));
            return this;
        }

        /// <summary>
        /// The X coordinate feeds the horizontal chain and the Y coordinate feeds the vertical
        /// chain, so one call keeps both sets filled.
        /// </summary>
        public PdfCanvasDimensionLines AddPoint(Point2D point)
        {
            uniqueHorizontalPoints.Add(point.X.Round(2));
            uniqueVerticalPoints.Add(point.Y.Round(2));
            return this;
        }

        public PdfCanvasDimensionLines AddLineSegment2D(LineSegment2D lineSegment)
        {
            AddPoint(lineSegment.Point1);
            AddPoint(lineSegment.Point2);
            return this;
        }

        public PdfCanvasDimensionLines SetOffset(double offset)
        {
            Offset = offset;
            return this;
        }

        public PdfCanvasDimensionLines SetLayer(string layerName)
        {
            LayerName = layerName;
            return this;
        }

        /// <summary>
        /// Also resets the offset to 0 and the layer name to null, so settings from an earlier
        /// drawing do not carry over.
        /// </summary>
        public PdfCanvasDimensionLines Clear()
        {
            uniqueVerticalPoints.Clear();
            uniqueHorizontalPoints.Clear();
            Offset = 0;
            LayerName = null;
            return this;
        }

        /// <summary>
        /// Neither chain draws anything unless its set holds at least two distinct values.
        /// </summary>
        public void Create()
        {
            DrawHorizontalDimensionLines();
            DrawVerticalDimensionLines();
        }
        /// <summary>
        /// A dimension is stepped down by 0.7 when it and the previous dimension together span less
        /// than 1.4, which keeps short labels from colliding. A stepped dimension is never followed
        /// by another one. For sorted X values 0, 1.0, 1.2, 3.0: the dimension 0–1.0 stays on the
        /// base line. For 1.0–1.2, the span 1.2−0 is under 1.4, so it is stepped. For 1.2–3.0, the
        /// previous one was stepped, so it returns to the base line.
        /// </summary>
        private void DrawHorizontalDimensionLines()
        {
            var list = new List<double>(uniqueHorizontalPoints.OrderBy(x => x));
            bool previousShifted = false;
            for (int i = 0; i < uniqueHorizontalPoints.Count - 1; i++)
            {
                // Min() needs at least one vertical value. AddPoint and AddLineSegment2D always
                // supply one together with each X.
                double min = uniqueVerticalPoints.Min();
                if (0 < i)
                {
                    if (!previousShifted && list[i + 1] - list[i - 1] < 1.4)
                    {
                        min -= 0.7;
                        previousShifted = true;
                    }
                    else
                    {
                        previousShifted = false;
                    }
                }
                // The base line lies Offset below the lowest Y. Model values are multiplied by 10
                // to reach canvas units.
                double vertical = (min - Offset) * 10;
                // The label is the distance in model units, while the end points are scaled by 10.
                pdfBuilder.ContinueCanvas().AddStructure.DimensionLine().StartPoint(list[i] * 10, vertical).EndPoint(list[i + 1] * 10, vertical).Append(list[i + 1] - list[i]).AddToLayer(LayerName).Build();
            }
        }
        private void DrawVerticalDimensionLines()
        {
            var list = new List<double>(uniqueVerticalPoints.OrderBy(x => x));
            bool previousShifted = false;
            for (int i = 0; i < uniqueVerticalPoints.Count - 1; i++)
            {
                // This mirrors the horizontal chain: it is placed Offset right of the largest X
                // and stepped outward to the right by 0.7.
                double max = uniqueHorizontalPoints.Max() + Offset;
                if (0 < i)
                {
                    if (!previousShifted && list[i + 1] - list[i - 1] < 1.4)
                    {
                        max += 0.7;
                        previousShifted = true;
                    }
                    else
                    {
                        previousShifted = false;
                    }
                }
                double horizontal = max * 10;
                pdfBuilder.ContinueCanvas().AddStructure.DimensionLine().StartPoint(horizontal, list[i] * 10).EndPoint(horizontal, list[i + 1] * 10).Append(list[i + 1] - list[i]).AddToLayer(LayerName).Build();
            }
        }
    }
}
