/*
 * Holds a chart's X and Y axis builders and works out their ranges, crossing positions, lengths
 * and scaling from the chart's graphs. CalculateAxisData splits the graphs by type, then gets each
 * bound from the Get…Value methods. An explicitly set axis limit wins. Otherwise the bound comes
 * from the corners of point and max-min graphs and, for Y, from function peaks searched across the
 * X axis marker range, falling back to -10 or 10. The graph filters are only assigned in
 * CalculateAxisData, so it must run before any Get…Value call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Chart.Graph;
using FluentPDF.Chart.Graph.Enum;
using FluentPDF.Common;
using FluentPDF.File;

namespace FluentPDF.Chart.Axis
{
    internal class AxisSelectorBuilder : IAxisSelectorBuilder, IFluentInterface
    {
        private readonly ChartBuilder chartBuilder;
        internal readonly AxisBuilder XAxis;
        internal readonly AxisBuilder YAxis;
        /// <summary>
        /// These are deferred LINQ queries over chartBuilder.Graphs.GraphBuilders, so each Any,
        /// Select or Min re-runs the type filter against the current graph list.
        /// </summary>
        internal IEnumerable<GraphBuilder> PointGraphs;
        internal IEnumerable<GraphBuilder> FunctionGraphs;
        internal IEnumerable<GraphBuilder> MaxMinGraphs;

        internal readonly BoundingBox2D BoundingBox2D = new BoundingBox2D();

        /// <summary>
        /// Each axis starts with the label "X" or "Y" and its direction, and callers can change it
        /// through X() and Y().
        /// </summary>
        public AxisSelectorBuilder(IPdfBuilder pdfBuilder, ChartBuilder chartBuilder)
        {
            this.chartBuilder = chartBuilder;
            XAxis = new AxisBuilder(pdfBuilder, chartBuilder);
            XAxis.Label("X");
            XAxis.Direction = AxisBuilder.AxisDirection.X;

            YAxis = new AxisBuilder(pdfBuilder, chartBuilder);
            YAxis.Label("Y");
            YAxis.Direction = AxisBuilder.AxisDirection.Y;
        }

        public IAxisBuilder X()
        {
            return XAxis;
        }

        public IAxisBuilder Y()
        {
            return YAxis;
        }

        public PdfPoint AxisScaling()
        {
            // Packs both axes' scaling factors into one point, X factor first.
            return new PdfPoint(XAxis.AxisScalingFactor, YAxis.AxisScalingFactor);
        }

        public void CreateAxes()
        {
            // Each axis builds its grid against the other axis, and both grids are created before
            // either axis is drawn.
            XAxis.CreateGrid(YAxis);
            YAxis.CreateGrid(XAxis);


            XAxis.Create();
            YAxis.Create();
        }


        internal double GetMinXValue()
        {
            // Negative infinity means no minimum was set, so any finite value on the axis
            // overrides the graph data.
            if (!double.IsNegativeInfinity(XAxis.MinValue))
            {
                return XAxis.MinValue;
            }

            if (PointGraphs.Any() || MaxMinGraphs.Any())
            {
                // Starting at positive infinity lets Math.Min take the max-min result unchanged
                // when there are no point graphs. For example, a point minimum of 2 and a max-min
                // minimum of -3 gives -3.
                double firstBound = double.PositiveInfinity;
                if (PointGraphs.Any())
                {
                    firstBound = PointGraphs.Select(x => x.LeftLowerCorner().GetX()).Min();
                }

                if (MaxMinGraphs.Any())
                {
                    firstBound = Math.Min(firstBound,
                        MaxMinGraphs.Select(x => x.LeftLowerCorner().GetX()).Min());
                }

                return firstBound;
            }

            // Function graphs do not affect the X range, so a chart with only function graphs, or
            // no graphs, gets -10 here.
            return -10;
        }

        internal double GetMaxXValue()
        {
            if (!double.IsPositiveInfinity(XAxis.MaxValue))
            {
                return XAxis.MaxValue;
            }

            if (PointGraphs.Any() || MaxMinGraphs.Any())
            {
                // Mirrors GetMinXValue, using right-top corners and a fallback of 10.
                double firstBound = double.NegativeInfinity;
                if (PointGraphs.Any())
                {
                    firstBound = PointGraphs.Select(x => x.RightTopCorner().GetX()).Max();
                }

                if (MaxMinGraphs.Any())
                {
                    firstBound = Math.Max(firstBound,
                        MaxMinGraphs.Select(x => x.RightTopCorner().GetX()).Max());
                }

                return firstBound;
            }

            return 10;
        }

        internal double GetMinYValue()
        {
            if (!double.IsNegativeInfinity(YAxis.MinValue))
            {
                return YAxis.MinValue;
            }


            // Point and max-min minima share one running value, while function minima are kept
            // separately until the end.
            double minPointGraph = double.PositiveInfinity;
            if (PointGraphs.Any())
            {
                minPointGraph = PointGraphs.Select(x => x.LeftLowerCorner().GetY()).Min();
            }

            if (MaxMinGraphs.Any())
            {
                double maxMinGraph = MaxMinGraphs.Select(x => x.LeftLowerCorner().GetY()).Min();
                minPointGraph = Math.Min(minPointGraph, maxMinGraph);
            }

            double minFunctionGraph = double.PositiveInfinity;
            if (FunctionGraphs.Any())
            {
                // Each peak pair is read with index 1 as the minimum. Pairs with no minimum are
                // dropped, and if none remain the function contribution stays infinite.
                List<double> minFunc = FunctionGraphs
                    .Select(x =>
                        SecantMethod.GetPeaksFromFunction(XAxis.MinMarkerValue, XAxis.MaxMarkerValue, x.GraphFunction, 10))
                    .Where(x => x[1] != null)
                    .Select(x => x[1].GetY())
                    .ToList();

                if (minFunc.Any())
                {
                    minFunctionGraph = minFunc.Min();
                }
            }

            // Both values still infinite means no graph gave a Y minimum, so the default -10 is
            // used.
            if (double.IsPositiveInfinity(minPointGraph) && double.IsPositiveInfinity(minFunctionGraph))
            {
                return -10;
            }

            return Math.Min(minPointGraph, minFunctionGraph);
        }

        public double GetMaxYValue()
        {
            if (!double.IsPositiveInfinity(YAxis.MaxValue))
            {
                return YAxis.MaxValue;
            }

            double maxTopRightPointGraph = double.NegativeInfinity;
            if (PointGraphs.Any())
            {
                maxTopRightPointGraph = PointGraphs.Select(x => x.RightTopCorner().GetY()).Max();
            }

            if (MaxMinGraphs.Any())
            {
                // For max-min graphs, the top bound is the larger of the highest top corner and
                // the absolute value of the lowest bottom corner. For example, tops of at most 4
                // and a lowest bottom of -7 give 7.
                double maxMinGraphTL = MaxMinGraphs.Select(x => x.LeftLowerCorner().GetY()).Min();
                double maxMinGraphTR = Math.Max(MaxMinGraphs.Select(x => x.RightTopCorner().GetY()).Max(),
                    Math.Abs(maxMinGraphTL));
                maxTopRightPointGraph = Math.Max(maxTopRightPointGraph, maxMinGraphTR);
            }

            double maxFunctionGraph = double.NegativeInfinity;
            if (FunctionGraphs.Any())
            {
                List<double> maxFunc = FunctionGraphs
                    .Select(x =>
                        SecantMethod.GetPeaksFromFunction(XAxis.MinMarkerValue, XAxis.MaxMarkerValue, x.GraphFunction, 10))
                    .Where(x => x[0] != null)
                    .Select(x => x[0].GetY())
                    .ToList();
                if (maxFunc.Any())
                {
                    maxFunctionGraph = maxFunc.Max();
                }
            }

            if (double.IsNegativeInfinity(maxTopRightPointGraph) && double.IsNegativeInfinity(maxFunctionGraph))
            {
                return 10;
            }

            return Math.Max(maxTopRightPointGraph, maxFunctionGraph);
        }

        internal void CalculateAxisData()
        {
            // The three filters depend on GraphType alone, so a graph of any other type adds to no
            // bound.
            PointGraphs = chartBuilder.Graphs.GraphBuilders.Where(x =>
                x.GraphType == GraphTypeEnum.PointGraph);
            FunctionGraphs = chartBuilder.Graphs.GraphBuilders.Where(x =>
                x.GraphType == GraphTypeEnum.FunctionGraph);
            MaxMinGraphs = chartBuilder.Graphs.GraphBuilders.Where(x =>
                x.GraphType == GraphTypeEnum.MaxMinGraph);
            // The Y bounds read XAxis marker values during the function peak search, so the X
            // bounds are set first.
            XAxis.SetMinimumValue(GetMinXValue());
            XAxis.SetMaximumValue(GetMaxXValue());
            YAxis.SetMinimumValue(GetMinYValue());
            YAxis.SetMaximumValue(GetMaxYValue());
            // The X axis sits at Y = 0 when zero lies inside the Y marker range, and otherwise at
            // the marker end nearest zero. For example, markers 5..20 place it at 5, and -20..-5
            // place it at -5. The Y axis is placed the same way.
            XAxis.Location = YAxis.MaxMarkerValue < 0 ? YAxis.MaxMarkerValue :
                YAxis.MinMarkerValue > 0 ? YAxis.MinMarkerValue : 0;

            YAxis.Location = XAxis.MaxMarkerValue < 0 ? XAxis.MaxMarkerValue :
                XAxis.MinMarkerValue > 0 ? XAxis.MinMarkerValue : 0;
            // The box spans the lower-left and upper-right marker corners.
            BoundingBox2D.Add(new PdfPoint(XAxis.MinMarkerValue, YAxis.MinMarkerValue))
                .Add(new PdfPoint(XAxis.MaxMarkerValue, YAxis.MaxMarkerValue));
            // The axis length is the chart dimension minus the axis margin, and it is set before
            // the scaling factors are calculated.
            XAxis.AxisLength = chartBuilder.ChartWidth - XAxis.AxisMargin;
            YAxis.AxisLength = chartBuilder.ChartHeight - YAxis.AxisMargin;
            XAxis.CalculateScalingFactor();
            YAxis.CalculateScalingFactor();
        }
    }
}
