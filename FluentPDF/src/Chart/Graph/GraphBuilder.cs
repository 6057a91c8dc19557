/*
 * Builds one chart graph (a point series, a plotted function, or groups of max, min and
 * absolute-max series) and draws it onto the PDF canvas within the chart's axis bounding box. The
 * fluent setters record style and data. Build copies the styling into legend data and hands the
 * chain back to the chart builder. The drawing methods read axis ranges, mirroring flags and
 * scaling from the chart builder's AxisSelectorBuilder, so the axes must be set up before drawing.
 * Each point is mirrored in data space, tested against the bounding box, then scaled to canvas
 * coordinates. Peak leaders label the highest and lowest points, and GraphPoints is shared state
 * that CreateAbsMaxMinGraphs swaps per series before reusing the point-plot path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Action;
using FluentPDF.Canvas;
using FluentPDF.Canvas.Content;
using FluentPDF.Canvas.Content.MultiLeader;
using FluentPDF.Canvas.Shape.Path;
using FluentPDF.Canvas.Shape.Path.Circle;
using FluentPDF.Canvas.Shape.Path.Symbol;
using FluentPDF.Chart.Axis;
using FluentPDF.Chart.Graph.Enum;
using FluentPDF.Chart.Interfaces;
using FluentPDF.Chart.Layout;
using FluentPDF.Common;
using FluentPDF.Common.Style;
using FluentPDF.Enum;
using FluentPDF.EqualityComparer;
using FluentPDF.ExtensionMethods;
using FluentPDF.File;
using FluentPDF.Mathematical;
using FluentPDF.Mathematical.Converter;
using FluentPDF.Text.Regular;
using static FluentPDF.ExtensionMethods.ExtensionMethods;
using static FluentPDF.Chart.SecantMethod;

namespace FluentPDF.Chart.Graph
{
    /// <summary>
    /// Implements several builder interfaces over one shared state, so each fluent call returns
    /// this under whichever interface narrows the next choices.
    /// </summary>
    internal class GraphBuilder : IFunctionBuilder, IMaxMinGraphBuilder, IGraphPointBuilder, IFluentInterface
    {
        private LineStyle lineStyle;
        private double lineWidth;
        private Color color;
        private PointStyle pointStyle;
        private Color symbolFillColor;
        private double symbolSize;
        /// <summary>
        /// False by default, so symbols keep the Color.None fill unless PointStyle is called with
        /// filled set to true; Build copies the stroke color into the fill only in that case.
        /// </summary>
        private bool symbolFilled;
        private double opacity;
        /// <summary>
        /// Both default to true; CreatePointGraph draws lines and then symbols according to these
        /// two flags.
        /// </summary>
        private bool showPoints = true;
        private bool showLines = true;

        /// <summary>
        /// A fresh value per instance; CreateLayers registers it as a JavaScript layer, and every
        /// layer membership this graph creates uses it as a reference name.
        /// </summary>
        internal readonly Guid LayerId = Guid.NewGuid();

        internal readonly Guid OffLayerId = Guid.NewGuid();
        internal bool Visible = true;

        /// <summary>
        /// Points are kept in insertion order and the line plot joins consecutive entries, so the
        /// order given is the order drawn. CreateAbsMaxMinGraphs overwrites this list with each
        /// group series in turn.
        /// </summary>
        internal List<PdfPoint> GraphPoints = new List<PdfPoint>();
        internal List<GraphGroup> GraphGroups = new List<GraphGroup>();

        internal GraphTypeEnum GraphType;

        internal readonly TextStringBuilder<IGraphPointBuilder> Name;
        private readonly IPdfBuilder pdfBuilder;
        private readonly ChartBuilder chartBuilder;

        /// <summary>
        /// Null until AddFunction; MirroredGraphFunction invokes it directly, so plotting a
        /// function before AddFunction throws a NullReferenceException.
        /// </summary>
        internal Func<double, double> GraphFunction;

        internal bool ShowMaxPeak;
        internal bool ShowMinPeak;
        private bool leaderColorEqualGraphColor;
        /// <summary>
        /// Filled by CalculatePeakPoints in mirrored coordinates, and used by CreatePeakLeaders
        /// when no explicit points are passed.
        /// </summary>
        internal PdfPoint MaxPeakPoint;
        internal PdfPoint MinPeakPoint;

        internal GraphLegendData LegendData;

        public GraphBuilder(IPdfBuilder pdfBuilder, ChartBuilder chartBuilder)
        {
            this.pdfBuilder = pdfBuilder;
            this.chartBuilder = chartBuilder;
            // Name's builder is given this, so finishing the label text returns the chain to this
            // graph.
            Name = new TextStringBuilder<IGraphPointBuilder>(this, pdfBuilder);
            // Defaults are a solid, one-point, black line and circle symbols of size 5 with no
            // fill, fully opaque.
            lineStyle = FluentPDF.Enum.LineStyle.Solid;
            pointStyle = FluentPDF.Enum.PointStyle.Circle;
            lineWidth = 1;
            symbolSize = 5;
            color = Color.Black;
            symbolFillColor = Color.None;
            opacity = 1;
        }

        public IGraphBuilder LineStyle(LineStyle lineStyle)
        {
            this.lineStyle = lineStyle;
            return this;
        }

        public IGraphBuilder PointStyle(PointStyle pointStyle, bool filled = true)
        {
            this.pointStyle = pointStyle;
            symbolFilled = filled;
            return this;
        }

        public IGraphBuilder LineWidth(double lineWidth)
        {
            this.lineWidth = lineWidth;
            return this;
        }

        public IGraphBuilder LineWidthMillimeter(double lineWidth)
        {
            // Converts millimetres to PDF points at 72 points per inch and 25.4 mm per inch, so 1
            // mm gives about 2.835 points.
            this.lineWidth = lineWidth * 72 / 25.4;
            return this;
        }


        public IGraphBuilder Stroke(Color color)
        {
            this.color = color;

            return this;
        }

        public IGraphBuilder Opacity(double opacity)
        {
            this.opacity = opacity;
            return this;
        }

        public ITextStringBuilder<IGraphBuilder> Label(string text)
        {
            return Name.Append(text);
        }

        public IAppendText<ITextStringBuilder<IGraphBuilder>> Label()
        {
            return Name;
        }

        /// <summary>
        /// Appends points in enumeration order without sorting or deduplicating; the line plot
        /// depends on this order.
        /// </summary>
        public IGraphPointBuilder AddPointSeries(IEnumerable<PdfPoint> points)
        {
            foreach (var point in points)
            {
                GraphPoints.Add(point);
            }

            return this;
        }

        public IGraphPointBuilder AddPoint(double x, double y)
        {
            GraphPoints.Add(new PdfPoint(x, y));
            return this;
        }

        public IGraphPointBuilder AddPoint(PdfPoint point)
        {
            GraphPoints.Add(point);
            return this;
        }

        /// <summary>
        /// Reflects a point in data space by negating the coordinate of each mirrored axis: with
        /// only X mirrored, (3, 4) becomes (-3, 4). Applying it twice returns the original values,
        /// which the tooltips and peak labels rely on.
        /// </summary>
        internal PdfPoint MirrorGraphPoint(PdfPoint point)
        {
            var mirrorX = chartBuilder.AxisSelectorBuilder.XAxis.MirrorAxis;
            var mirrorY = chartBuilder.AxisSelectorBuilder.YAxis.MirrorAxis;

            if (mirrorX && mirrorY)
            {
                return new PdfPoint(-point.GetX(), -point.GetY());
            }
            else if (mirrorX)
            {
                return new PdfPoint(-point.GetX(), point.GetY());
            }
            else if (mirrorY)
            {
                return new PdfPoint(point.GetX(), -point.GetY());
            }

            return point;
        }

        /// <summary>
        /// When no axis is mirrored, the list holds the same PdfPoint instances as GraphPoints, so
        /// callers DeepCopy before scaling.
        /// </summary>
        public List<PdfPoint> MirroredGraphPoints()
        {
            return GraphPoints.Select(MirrorGraphPoint).ToList();
        }

        public List<PdfPoint> MirroredGraphPoints(List<PdfPoint> graphPoints)
        {
            return graphPoints.Select(MirrorGraphPoint).ToList();
        }

        /// <summary>
        /// Replaces any earlier function, so one graph keeps only one function.
        /// </summary>
        public IGraphBuilder AddFunction(Func<double, double> function)
        {
            GraphFunction = function;
            return this;
        }

        /// <summary>
        /// Each group keeps a back-reference to this builder, and CreateAbsMaxMinGraphs later draws
        /// it as three series.
        /// </summary>
        public IMaxMinGroupBuilder<IPointSeriesBuilder> AddGraphGroup()
        {
            var maxMinGroupBuilder = new GraphGroup(this);
            GraphGroups.Add(maxMinGroupBuilder);
            return maxMinGroupBuilder;
        }

        /// <summary>
        /// Evaluates the user function as seen through the mirrored axes: a mirrored X reads f at
        /// -x, and a mirrored Y negates the result. With f(x) = x + 1 and only X mirrored, input 2
        /// returns f(-2) = -1.
        /// </summary>
        public double MirroredGraphFunction(double x)
        {
            var mirrorX = chartBuilder.AxisSelectorBuilder.XAxis.MirrorAxis;
            var mirrorY = chartBuilder.AxisSelectorBuilder.YAxis.MirrorAxis;

            if (mirrorX && mirrorY)
            {
                return -GraphFunction(-x);
            }

            if (mirrorX)
            {
                return GraphFunction(-x);
            }

            if (mirrorY)
            {
                return -GraphFunction(x);
            }

            return GraphFunction(x);
        }

        public IGraphPointBuilder ShowLines(bool showLines)
        {
            this.showLines = showLines;
            return this;
        }

        public IGraphPointBuilder ShowPoints(bool showPoints)
        {
            this.showPoints = showPoints;
            return this;
        }

        /// <summary>
        /// Sets both peak flags at once; the returned interface leads on to UseGraphColor for the
        /// leader color.
        /// </summary>
        public IPeakLeaderColor<IGraphBuilder> ShowPeaksLeader(bool show)
        {
            ShowMaxPeak = show;
            ShowMinPeak = show;
            return this;
        }

        public IPeakLeaderColor<IGraphBuilder> ShowMaxPeakLeader(bool show)
        {
            ShowMaxPeak = show;
            return this;
        }

        public IPeakLeaderColor<IGraphBuilder> ShowMinPeakLeader(bool show)
        {
            ShowMinPeak = show;
            return this;
        }


        public IGraphBuilder IsVisible(bool visible)
        {
            Visible = visible;
            return this;
        }

        /// <summary>
        /// The fill is copied from the stroke color at this point, so filled symbols match the
        /// color that was set before Build. It returns the chart builder, which ends this graph's
        /// chain.
        /// </summary>
        public IUserChartBuilder Build()
        {
            if (symbolFilled)
            {
                symbolFillColor = color;
            }

            LegendData = new GraphLegendData()
            {
                LineStyle = lineStyle,
                LineWidth = lineWidth,
                Color = color,
                Opacity = opacity,
                Label = Name
            };

            return chartBuilder;
        }

        /// <summary>
        /// Registers this graph's visible JavaScript layer and its hidden one. It then creates an
        /// AllOn membership named layerId plus "-PeakLayers" that groups the chart's graph
        /// membership, this graph's layer and the chart's peak-point layer, so content in that
        /// membership shows only while all three are on.
        /// </summary>
        internal void CreateLayers(string layerId)
        {
            pdfBuilder.ContinueCanvas().Layer.AddJavaScriptLayer().ReferenceName(LayerId.ToString()).Build();
            pdfBuilder.ContinueCanvas().Layer.AddJavaScriptLayer().ReferenceName(OffLayerId.ToString()).HideInView()
                .Build();

            pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name(layerId + "-PeakLayers").AllOn()
                .AddLayer(chartBuilder.GraphMembershipGuid.ToString()).AddLayer(LayerId.ToString())
                .AddLayer(chartBuilder.PeakPointLayerId)
                .Build();
        }

        /// <summary>
        /// SetGraphArea runs first. Lines are painted before symbols, so the markers sit on top of
        /// the path.
        /// </summary>
        public void CreatePointGraph(string layerId)
        {
            chartBuilder.SetGraphArea();
            if (showLines)
            {
                CreateLinePlot(layerId);
            }

            if (showPoints)
            {
                CreateScatterPlot(layerId);
            }
        }

        private void CreateScatterPlot(string layerId)
        {
            // Only points inside the axis bounding box get a symbol; if none are inside, nothing
            // is drawn.
            var graphPointsInBoundingBox =
                MirroredGraphPoints().Where(x => { return chartBuilder.AxisSelectorBuilder.BoundingBox2D.IsPointInside(x); })
                    .ToList();
            if (!graphPointsInBoundingBox.Any())
            {
                return;
            }
            var canvasBuilder = pdfBuilder.ContinueCanvas();
            // Despite its name, this holds the largest x value; its count of zero characters sets
            // the tooltip rounding for small values.
            var maxDecimalPlace = graphPointsInBoundingBox.Select(x => x.GetX()).Max();
            foreach (var point in graphPointsInBoundingBox)
            {
                double x;
                // The threshold rounds to 1.0, so coordinates above 1 keep three significant
                // digits. Otherwise one decimal is added per '0' character in the largest x: for a
                // largest x of 0.005 the string has three zeros, so values round to 3 + 3 - 1 = 5
                // decimals.
                if (maxDecimalPlace > RoundToDecisive(0.99999999999, 3))
                {
                    x = RoundToDecisive(point.GetX(), 3);
                }
                else
                {
                    var decimalPoints = maxDecimalPlace.ToString().Count(c => c == '0');
                    x = RoundToDecisive(point.GetX(), 3 + decimalPoints - 1);
                }

                double y;
                // y is compared against its own threshold, but it takes the zero count from the
                // largest x.
                if (point.GetY() > RoundToDecisive(0.99999999999, 3))
                {
                    y = RoundToDecisive(point.GetY(), 3);
                }
                else
                {
                    var decimalPoints = maxDecimalPlace.ToString().Count(c => c == '0');
                    y = RoundToDecisive(point.GetY(), 3 + decimalPoints - 1);
                }

                // The point is already mirrored, so negating it again gives the user's original
                // coordinates for the tooltip text.
                x = chartBuilder.AxisSelectorBuilder.XAxis.MirrorAxis ? -x : x;
                y = chartBuilder.AxisSelectorBuilder.YAxis.MirrorAxis ? -y : y;
                // The drawn position is the mirrored point scaled to canvas units; DeepCopy keeps
                // the scaling off the stored point.
                var newPoint = point
                    .DeepCopy()
                    .ScaleByPoint(chartBuilder.AxisSelectorBuilder.AxisScaling());
                var scatterPoint = canvasBuilder.AddShape()
                    .Symbol();

                // Any PointStyle value without a case here throws, so a new enum member needs a
                // matching branch.
                switch (pointStyle)
                {
                    case FluentPDF.Enum.PointStyle.Circle:
                        scatterPoint.Circle();
                        break;
                    case FluentPDF.Enum.PointStyle.Diamond:
                        scatterPoint.Diamond();
                        break;
                    case FluentPDF.Enum.PointStyle.Plus:
                        scatterPoint.Plus();
                        break;
                    case FluentPDF.Enum.PointStyle.Square:
                        scatterPoint.Square();
                        break;
                    case FluentPDF.Enum.PointStyle.Star:
                        scatterPoint.Star();
                        break;
                    case FluentPDF.Enum.PointStyle.Triangle:
                        scatterPoint.Triangle();
                        break;
                    case FluentPDF.Enum.PointStyle.TriangleDown:
                        scatterPoint.TriangleDown();
                        break;
                    case FluentPDF.Enum.PointStyle.Cross:
                        scatterPoint.Cross();
                        break;
                    default:
                        throw new Exception("PointStyle is not defined");
                }


                // The tooltip shows the rounded original coordinates as "x ; y"; the symbol
                // outline width is fixed at 1, independent of LineWidth.
                scatterPoint.Center(newPoint.GetX(), newPoint.GetY())
                    .Size(symbolSize)
                    .Action
                    .ToolTip(string.Format("{0} ; {1}", x, y))
                    .Set()
                    .Fill(symbolFillColor)
                    .Stroke(color)
                    .LineWidth(1)
                    .Opacity(opacity)
                    .AddToLayer(layerId);
            }
        }

        /// <summary>
        /// Draws the series as one path, clipped to the bounding box segment by segment; a zero
        /// line width or an empty series draws nothing.
        /// </summary>
        private void CreateLinePlot(string layerId)
        {
            if (lineWidth == 0 || !GraphPoints.Any())
            {
                return;
            }

            var boundingBox = chartBuilder.AxisSelectorBuilder.BoundingBox2D;
            var scalingPoint = chartBuilder.AxisSelectorBuilder.AxisScaling();
            // Canvas-space copies indexed like GraphPoints, so ptsScaled[i] is the drawable form
            // of the i-th mirrored point.
            var ptsScaled = MirroredGraphPoints()
                .Select(x => x.DeepCopy().ScaleByPoint(scalingPoint)).ToList();
            var lineWithBuilder = pdfBuilder.ContinueCanvas().AddShape();

            // While true, the next fully inside segment must open a new subpath with MoveTo. It
            // becomes false after such a segment is drawn, and true again after any clipped
            // segment.
            bool firstCut = true;
            for (int i = 1; i < GraphPoints.Count; i++)
            {
                var fromPoint = MirroredGraphPoints()[i - 1];
                var toPoint = MirroredGraphPoints()[i];
                // Consecutive points that are equal to three decimals are skipped, which avoids
                // zero-length segments; the path then continues from the earlier point.
                if (fromPoint.DeepCopy().Round(3).Equals(toPoint.DeepCopy().Round(3)))
                {
                    continue;
                }
                // When both ends are inside, the segment extends the current subpath, or starts a
                // new one with MoveTo after a gap.
                if (boundingBox.IsPointInside(fromPoint, 3) && boundingBox.IsPointInside(toPoint, 3))
                {
                    if (firstCut)
                    {
                        lineWithBuilder.MoveTo(ptsScaled[i - 1].GetX(), ptsScaled[i - 1].GetY())
                            .LineTo(ptsScaled[i].GetX(), ptsScaled[i].GetY());
                    }
                    else
                    {
                        lineWithBuilder.LineTo(ptsScaled[i].GetX(), ptsScaled[i].GetY());
                    }

                    firstCut = false;
                }
                else
                {
                    // When one or both ends are outside, the segment is clipped against the box
                    // and only the inside part is drawn, using the first intersection. When both
                    // ends are outside, nothing is drawn for this segment.
                    var graphLine = new PdfLineSegment(fromPoint, toPoint);
                    var newEndpoints = boundingBox
                        .GetLineIntersectionPoints(graphLine);
                    if (newEndpoints != null)
                    {
                        var p = newEndpoints.First();
                        p.ScaleByPoint(scalingPoint);
                        if (!boundingBox.IsPointInside(fromPoint) && boundingBox.IsPointInside(toPoint))
                        {
                            lineWithBuilder.MoveTo(p.GetX(), p.GetY())
                                .LineTo(ptsScaled[i].GetX(), ptsScaled[i].GetY());
                        }
                        else if (boundingBox.IsPointInside(fromPoint) && !boundingBox.IsPointInside(toPoint))
                        {
                            lineWithBuilder.MoveTo(ptsScaled[i - 1].GetX(), ptsScaled[i - 1].GetY())
                                .LineTo(p.GetX(), p.GetY());
                        }

                        // A clipped segment ends the run, so the next inside segment begins with
                        // its own MoveTo.
                        firstCut = true;
                    }
                }
            }

            // The style is applied once to the whole path, so every visible piece shares it.
            lineWithBuilder.Set()
                .Opacity(opacity)
                .LineStyle(lineStyle)
                .LineWidth(lineWidth)
                .Stroke(color)
                .AddToLayer(layerId);
        }

        /// <summary>
        /// Plots the function as cubic Bézier pieces between the x values where it crosses the y
        /// range. For example, x² on x in [-2, 2] with y in [0, 1] gives breakpoints -2, -1, 1 and
        /// 2. The midpoints -1.5 and 1.5 map to 2.25 and are skipped, while midpoint 0 maps to 0,
        /// so that piece is drawn.
        /// </summary>
        public void CreateFunctionGraph(string layerId)
        {
            chartBuilder.SetGraphArea();
            var xMin = chartBuilder.AxisSelectorBuilder.XAxis.MinMarkerValue;
            var xMax = chartBuilder.AxisSelectorBuilder.XAxis.MaxMarkerValue;
            var yMin = chartBuilder.AxisSelectorBuilder.YAxis.MinMarkerValue;
            var yMax = chartBuilder.AxisSelectorBuilder.YAxis.MaxMarkerValue;
            var scalingPoint = chartBuilder.AxisSelectorBuilder.AxisScaling();

            var lineWithBuilder = pdfBuilder.ContinueCanvas().AddShape();

            var intervals = FindXIntervals(MirroredGraphFunction, xMin, xMax, yMin, yMax);
            // The function value at the midpoint between two neighbouring breakpoints decides
            // whether that piece is drawn.
            for (int i = 0; i < intervals.Count - 1; i++)
            {
                var y = MirroredGraphFunction((intervals[i] + intervals[i + 1]) / 2);
                if ((y < yMin) || (y > yMax))
                {
                    continue;
                }

                var plotSplines = new FunctionConverter().ToSplines(MirroredGraphFunction, intervals[i],
                    intervals[i + 1]);
                // Each visible interval starts its own subpath, so gaps over skipped intervals are
                // not bridged.
                var move = true;
                foreach (var spline in plotSplines)
                {
                    // Index 0 is the spline's start and index 3 its end, with 1 and 2 as handles.
                    // Only the first spline in an interval moves to its start; later splines
                    // continue from the previous end.
                    var points = spline.ConvertToBezierControlPoints();
                    var ptsScaled1 = points
                        .Select(x => x.ScaleByPoint(scalingPoint)).ToList();

                    if (move)
                    {
                        lineWithBuilder.MoveTo(ptsScaled1[0].GetX(), ptsScaled1[0].GetY());
                    }

                    lineWithBuilder.CurveTo(ptsScaled1[1].GetX(), ptsScaled1[1].GetY(), ptsScaled1[2].GetX(),
                        ptsScaled1[2].GetY(), ptsScaled1[3].GetX(), ptsScaled1[3].GetY());

                    move = false;
                }
            }

            lineWithBuilder.Set()
                .Opacity(opacity)
                .LineStyle(lineStyle)
                .LineWidth(lineWidth)
                .Stroke(color)
                .Opacity(opacity)
                .AddToLayer(layerId);
        }

        /// <summary>
        /// Draws every group as three point series: max, min and absolute max. GraphPoints is
        /// swapped to each series so CreatePointGraph draws it, and it stays set to the last
        /// group's absolute-max points afterwards. counter is a value parameter, so its increments
        /// only number this call's layer names: with counter starting at 0, the first group uses
        /// layerId-0, layerId-1 and layerId-2.
        /// </summary>
        public void CreateAbsMaxMinGraphs(string layerId, int counter)
        {
            chartBuilder.SetGraphArea();

            foreach (var graphGroup in GraphGroups)
            {
                GraphPoints = graphGroup.MaxPoints;
                // Registers LayerId again for each series and ties it to the chart's graph
                // membership and max-graph switch in a per-series AllOn membership.
                pdfBuilder.ContinueCanvas().Layer.AddJavaScriptLayer().ReferenceName(LayerId.ToString()).Build();

                pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name(layerId + "-" + counter + "-MaxLayers")
                    .AllOn()
                    .AddLayer(chartBuilder.GraphMembershipGuid.ToString()).AddLayer(LayerId.ToString())
                    .AddLayer(chartBuilder.MaxGraphOnLayerId)
                    .Build();
                CreatePointGraph(layerId + "-" + counter);
                // Peak leaders for each series use that series' highest and lowest mirrored y, as
                // CalculatePeakPoints does. They are passed as (last, first), which fills the
                // maxPeakPoint and minPeakPoint slots in that order. OrderBy(...).First() throws
                // on an empty series.
                CreatePeakLeaders(layerId + "-" + counter + "-PeakLayers",
                    MirroredGraphPoints(graphGroup.MaxPoints).OrderBy(x => x.GetY()).Last(),
                    MirroredGraphPoints(graphGroup.MaxPoints).OrderBy(x => x.GetY()).First());
                counter++;

                GraphPoints = graphGroup.MinPoints;
                pdfBuilder.ContinueCanvas().Layer.AddJavaScriptLayer().ReferenceName(LayerId.ToString()).Build();

                pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name(layerId + "-" + counter + "-MinLayers")
                    .AllOn()
                    .AddLayer(chartBuilder.GraphMembershipGuid.ToString()).AddLayer(LayerId.ToString())
                    .AddLayer(chartBuilder.MinGraphOnLayerId)
                    .Build();
                CreatePointGraph(layerId + "-" + counter);
                CreatePeakLeaders(layerId + "-" + counter + "-PeakLayers",
                    MirroredGraphPoints(graphGroup.MinPoints).OrderBy(x => x.GetY()).Last(),
                    MirroredGraphPoints(graphGroup.MinPoints).OrderBy(x => x.GetY()).First());
                counter++;

                GraphPoints = graphGroup.AbsoluteMaxPoints;
                pdfBuilder.ContinueCanvas().Layer.AddJavaScriptLayer().ReferenceName(LayerId.ToString()).Build();

                pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name(layerId + "-" + counter + "-AbsMaxMinLayers")
                    .AllOn()
                    .AddLayer(chartBuilder.GraphMembershipGuid.ToString()).AddLayer(LayerId.ToString())
                    .AddLayer(chartBuilder.AbsMaxGraphOnLayerId)
                    .Build();
                CreatePointGraph(layerId + "-" + counter);
                CreatePeakLeaders(layerId + "-" + counter + "-PeakLayers",
                    MirroredGraphPoints(graphGroup.AbsoluteMaxPoints).OrderBy(x => x.GetY()).Last(),
                    MirroredGraphPoints(graphGroup.AbsoluteMaxPoints).OrderBy(x => x.GetY()).First());
                // Created once per group: a shared peak membership of this graph's layer and the
                // chart's peak-point layer.
                pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name(layerId + "-PeakLayers").AllOn()
                    .AddLayer(LayerId.ToString()).AddLayer(chartBuilder.PeakPointLayerId)
                    .Build();
            }
        }

        /// <summary>
        /// Returns sorted x breakpoints, always including xMin and xMax, where the function enters
        /// or leaves [yMin, yMax]. The range is cut into nIntervals slices, and in each slice the
        /// secant routine is asked for x values at the yMax and yMin levels. A candidate is kept
        /// only if the function lies outside the y range on at least one side of it, probed a tenth
        /// of a slice away. For a range of 10, the slices are 0.01 wide and the probe offset is
        /// 0.001. xMax must differ from xMin, or the slice step is zero.
        /// </summary>
        private List<double> FindXIntervals(Func<double, double> function, double xMin, double xMax,
            double yMin, double yMax, int nIntervals = 1000)
        {
            var extremumPoints = new List<double>() {xMin, xMax};
            var intervals = new List<double>();
            intervals.AddRange(CreateIntervals(xMin, xMax, (xMax - xMin) / nIntervals));
            var lengthXinterval = Math.Abs(xMax - xMin) / 10000;

            for (int i = 0; i < intervals.Count - 1; i++)
            {
                var lower = intervals[i];
                var upper = intervals[i + 1];
                var epsilon = Math.Pow(10, -12);
                
                var maxX = OriginalSecantMethod(lower, upper, function, epsilon, 100, yMax);
                var minX = OriginalSecantMethod(lower, upper, function, epsilon, 100, yMin);
                if (!(IsInsideFunction(maxX - lengthXinterval) && IsInsideFunction(maxX + lengthXinterval)))
                {
                    extremumPoints.Add(maxX);
                }

                if (!(IsInsideFunction(minX - lengthXinterval) && IsInsideFunction(minX + lengthXinterval)))
                {
                    extremumPoints.Add(minX);
                }
            }

            // Drops candidates outside the x range, merges those the comparer treats as equal
            // within a thousandth of the range, and sorts ascending so consecutive entries bound
            // the intervals.
            extremumPoints = extremumPoints.Where(x => x >= xMin && x <= xMax)
                .Distinct(new DoubleComparer(Math.Abs(xMax - xMin) / 1000))
                .OrderBy(x => x).ToList();

            return extremumPoints;
        }
        
        /// <summary>
        /// An inclusive test of the mirrored function value against the y axis marker range.
        /// </summary>
        private bool IsInsideFunction(double x)
        {
            var yMin = chartBuilder.AxisSelectorBuilder.YAxis.MinMarkerValue;
            var yMax = chartBuilder.AxisSelectorBuilder.YAxis.MaxMarkerValue;
            var fx = MirroredGraphFunction(x);
            if (fx < yMin || fx > yMax)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Yields min, min + step and so on while the value is at most max, then yields max itself
        /// unless the counter landed exactly one step past max. From 0 to 1 by 0.4 it yields 0,
        /// 0.4, 0.8 and then 1; by 0.5 it yields 0, 0.5 and 1 and stops. step must be positive for
        /// the loop to end.
        /// </summary>
        public IEnumerable<double> CreateIntervals(double min, double max, double step)
        {
            double i = min;
            while (i <= max)
            {
                yield return i;
                i += step;
            }

            if (i != max + step) yield return max;
        }

        /// <summary>
        /// Adds a leader and a translucent label box at the max and min peaks, each only if its
        /// flag is set and the point lies in the bounding box. Null arguments fall back to
        /// MaxPeakPoint and MinPeakPoint. The label shows MirrorGraphPoint of the peak, which
        /// undoes the mirroring already applied to it.
        /// </summary>
        public void CreatePeakLeaders(string layerId, PdfPoint maxPeakPoint = null,
            PdfPoint minPeakPoint = null)
        {
            if (!ShowMaxPeak && !ShowMinPeak)
            {
                return;
            }

            chartBuilder.SetGraphArea();
            if (maxPeakPoint == null)
            {
                maxPeakPoint = MaxPeakPoint;
            }

            if (minPeakPoint == null)
            {
                minPeakPoint = MinPeakPoint;
            }

            // Leaders are black by default; UseGraphColor(true) makes them use the stroke color.
            var leaderColor = Color.Black;
            if (leaderColorEqualGraphColor)
            {
                leaderColor = color;
            }

            var scalingPoint = chartBuilder.AxisSelectorBuilder.AxisScaling();

            // These are the horizontal and vertical offsets of the text landing from the peak, in
            // scaled canvas units.
            const int c = 2;
            const int d = 4;
            var xAxis = chartBuilder.AxisSelectorBuilder.XAxis;
            var yAxis = chartBuilder.AxisSelectorBuilder.YAxis;
            // Max:
            if (ShowMaxPeak && maxPeakPoint != null &&
                chartBuilder.AxisSelectorBuilder.BoundingBox2D.IsPointInside(maxPeakPoint))
            {
                var xScaled = Math.Round(maxPeakPoint.GetX(), 2);
                var yScaled = Math.Round(maxPeakPoint.GetY(), 2);

                var newPoint = maxPeakPoint.DeepCopy().ScaleByPoint(scalingPoint);

                // The label goes left when the peak is within 20% of the x axis maximum, measured
                // relative to that maximum; the 1e-6 term keeps a zero maximum from dividing by
                // zero. For example, with a maximum of 10 and a peak x of 9 the ratio is 0.1, so
                // xdir is -1. The y test works the same way and puts the label below a peak near
                // the top.
                var xdir = Math.Abs((xScaled - xAxis.MaxMarkerValue) / (xAxis.MaxMarkerValue + Math.Pow(10, -6))) < 0.2
                    ? -1
                    : 1;
                var ydir = Math.Abs((yScaled - yAxis.MaxMarkerValue) / (yAxis.MaxMarkerValue + Math.Pow(10, -6))) < 0.2
                    ? -1
                    : 1;

                var x = MirrorGraphPoint(maxPeakPoint).GetX().RoundToDecisive(2);
                var y = MirrorGraphPoint(maxPeakPoint).GetY().RoundToDecisive(2);

                var labelText = $"({x} ; {y})";
                // The text lands c to the side and d up from the scaled peak, or d down when ydir
                // is -1.
                var textPoint = new PdfPoint(newPoint.GetX() + c * xdir, newPoint.GetY() + d * ydir);
                var xySizeString = Conversion.GetTextSize(labelText, 6).Scale(1 / Conversion.PointToMillimeter);


                // The white box is sized from the text measured at font size 6, starts just beside
                // the text landing, and grows in the xdir direction so it sits behind the text on
                // either side.
                var labelPoint = textPoint.DeepCopy().Add(0.7 * xdir, -0.6);
                pdfBuilder.ContinueCanvas().AddShape().MoveTo(labelPoint.GetX(), labelPoint.GetY())
                    .LineTo(labelPoint.GetX(), labelPoint.GetY() + xySizeString.GetY())
                    .LineTo(labelPoint.GetX() + xySizeString.GetX() * xdir, labelPoint.GetY() + xySizeString.GetY())
                    .LineTo(labelPoint.GetX() + xySizeString.GetX() * xdir, labelPoint.GetY()).Close().Set()
                    .Fill(Color.White).Opacity(0.6).AddToLayer(layerId).Build();

                pdfBuilder.ContinueCanvas().AddMultiLeader()
                    .ArrowHeadLocation(newPoint.GetX(), newPoint.GetY())
                    .TextLandingPosition(textPoint.GetX(), textPoint.GetY()).Color(leaderColor)
                    .Append(labelText)
                    .FontSize(6).AddToLayer(layerId).Build();

                // When both peaks share the same y to three decimals, only the max label is drawn,
                // so a flat series gets one label.
                if (minPeakPoint.GetY().Round(3).Equals(maxPeakPoint.GetY().Round(3)))
                    return;
            }

            // Min:
            if (ShowMinPeak && minPeakPoint != null &&
                chartBuilder.AxisSelectorBuilder.BoundingBox2D.IsPointInside(minPeakPoint))
            {
                var newPoint = minPeakPoint.DeepCopy().ScaleByPoint(scalingPoint);
                var xScaled = Math.Round(minPeakPoint.GetX(), 2);
                var yScaled = Math.Round(minPeakPoint.GetY(), 2);

                // The min label follows its own ratio tests. Its text is offset by minus d times
                // ydir, so by default it lands below the peak.
                var xdir = Math.Abs((xScaled - xAxis.MaxMarkerValue) / (xAxis.MinMarkerValue + Math.Pow(10, -6))) < 0.2
                    ? -1
                    : 1;
                var ydir = Math.Abs((yScaled - yAxis.MaxMarkerValue) / (yAxis.MinMarkerValue + Math.Pow(10, -6))) > 0.8
                    ? -1
                    : 1;

                var x = MirrorGraphPoint(minPeakPoint).GetX().RoundToDecisive(2);
                var y = MirrorGraphPoint(minPeakPoint).GetY().RoundToDecisive(2);

                var labelText = $"({x} ; {y})";
                var textPoint = new PdfPoint(newPoint.GetX() + c * xdir, newPoint.GetY() - d * ydir);
                var xySizeString = Conversion.GetTextSize(labelText, 6).Scale(1 / Conversion.PointToMillimeter);

                var labelPoint = textPoint.DeepCopy().Add(0.7 * xdir, -0.6);
                pdfBuilder.ContinueCanvas().AddShape().MoveTo(labelPoint.GetX(), labelPoint.GetY())
                    .LineTo(labelPoint.GetX(), labelPoint.GetY() + xySizeString.GetY())
                    .LineTo(labelPoint.GetX() + xySizeString.GetX() * xdir, labelPoint.GetY() + xySizeString.GetY())
                    .LineTo(labelPoint.GetX() + xySizeString.GetX() * xdir, labelPoint.GetY()).Close().Set()
                    .Fill(Color.White).Opacity(0.6).AddToLayer(layerId).Build();

                pdfBuilder.ContinueCanvas().AddMultiLeader()
                    .ArrowHeadLocation(newPoint.GetX(), newPoint.GetY())
                    .TextLandingPosition(textPoint.GetX(), textPoint.GetY()).Color(leaderColor)
                    .Append(labelText)
                    .FontSize(6).AddToLayer(layerId).Build();
            }
        }


        /// <summary>
        /// This applies to the peak leaders only; the label boxes stay white.
        /// </summary>
        public IGraphPointBuilder UseGraphColor(bool useGraphColor)
        {
            leaderColorEqualGraphColor = useGraphColor;
            return this;
        }

        internal void CalculatePeakPoints()
        {
            var maxX = chartBuilder.AxisSelectorBuilder.XAxis.MaxMarkerValue;
            var minX = chartBuilder.AxisSelectorBuilder.XAxis.MinMarkerValue;


            switch (GraphType)
            {
                case GraphTypeEnum.FunctionGraph:
                {
                    // The first and last entries are taken as max and min. A null entry is
                    // replaced by whichever end of the x range has the larger or smaller value:
                    // for f(x) = x on [-5, 5] that gives a max of (5, 5) and a min of (-5, -5).
                    var peakPoints = GetPeaksFromFunction(minX, maxX, MirroredGraphFunction, 10);
                    MaxPeakPoint = peakPoints.First();
                    MinPeakPoint = peakPoints.Last();

                    var yMinX = MirroredGraphFunction(minX);
                    var yMaxX = MirroredGraphFunction(maxX);
                    if (MaxPeakPoint == null)
                    {
                        MaxPeakPoint = yMaxX > yMinX ? new PdfPoint(maxX, yMaxX) : new PdfPoint(minX, yMinX);
                    }

                    if (MinPeakPoint == null)
                    {
                        MinPeakPoint = yMaxX < yMinX ? new PdfPoint(maxX, yMaxX) : new PdfPoint(minX, yMinX);
                    }

                    break;
                }
                case GraphTypeEnum.PointGraph:
                    // Point and group peaks come from sorting by mirrored y; an empty series makes
                    // First or Last throw.
                    MaxPeakPoint = MirroredGraphPoints().OrderBy(x => x.GetY()).Last();
                    MinPeakPoint = MirroredGraphPoints().OrderBy(x => x.GetY()).First();
                    break;
                case GraphTypeEnum.MaxMinGraph:
                {
                    var pointList = GraphGroups.SelectMany(x => x.GetAllPoints()).ToList();
                    MaxPeakPoint = MirroredGraphPoints(pointList).OrderBy(x => x.GetY()).Last();
                    MinPeakPoint = MirroredGraphPoints(pointList).OrderBy(x => x.GetY()).First();
                    break;
                }
            }
        }

        /// <summary>
        /// The component-wise minimum of the raw, unmirrored points, which need not be one of the
        /// points. Function graphs and empty series give positive infinity, so they never lower a
        /// minimum.
        /// </summary>
        public PdfPoint LeftLowerCorner()
        {
            var points = new List<PdfPoint>();
            switch (GraphType)
            {
                case GraphTypeEnum.PointGraph:
                    points = GraphPoints;
                    break;
                case GraphTypeEnum.MaxMinGraph:
                    points = GraphGroups.SelectMany(x => x.GetAllPoints()).ToList();

                    break;
            }

            if (points.Any())
            {
                var minX = points.Select(x => x.GetX()).Min();
                var minY = points.Select(x => x.GetY()).Min();
                return new PdfPoint(minX, minY);
            }

            return new PdfPoint(double.PositiveInfinity, double.PositiveInfinity);
        }

        /// <summary>
        /// The component-wise maximum of the raw points, or negative infinity when there are none,
        /// so such a graph never raises a maximum.
        /// </summary>
        public PdfPoint RightTopCorner()
        {
            var points = new List<PdfPoint>();
            switch (GraphType)
            {
                case GraphTypeEnum.PointGraph:
                    points = GraphPoints;
                    break;
                case GraphTypeEnum.MaxMinGraph:
                    points = GraphGroups.SelectMany(x => x.GetAllPoints()).ToList();
                    break;
            }

            if (points.Any())
            {
                var maxX = points.Select(x => x.GetX()).Max();
                var maxY = points.Select(x => x.GetY()).Max();
                return new PdfPoint(maxX, maxY);
            }

            return new PdfPoint(double.NegativeInfinity, double.NegativeInfinity);
        }

        /// <summary>
        /// Sets the symbol size used by the scatter plot; line width is set separately.
        /// </summary>
        public IGraphBuilder Size(double size)
        {
            symbolSize = size;
            return this;
        }

        /// <summary>
        /// Rounds to roughly decisiveNumbers significant digits by subtracting the digit count of
        /// the rounded integer part of |value|, or 0 below 1, from the decimals kept. With 3:
        /// 12.345 becomes 12.3, 123.456 becomes 123 and 0.01234 becomes 0.012. 9.6 counts as two
        /// digits because it rounds to 10, so it stays 9.6.
        /// </summary>
        public static double RoundToDecisive(double value, int decisiveNumbers)
        {
            var x = Math.Round(Math.Abs(value), 0);
            var digits = 0;
            if (Math.Abs(value) >= 1)
            {
                digits = x.ToString().Length;
            }

            return Math.Round(value, Math.Max(0, decisiveNumbers - digits));
        }
    }
}
