/*
 * Collects chart settings through fluent calls (size, page position, axes, title, legend,
 * background colour, peak-line options and graphs), then draws everything onto a PDF canvas when
 * Build runs. Build first computes axis data and paints the background. Each graph then computes
 * its peak points, and the graph-area builder groups the graphs into areas. For each area, Build
 * narrows the axis ranges, draws axes and graphs, and registers optional-content layers and
 * memberships named by GUID strings, so PDF JavaScript can show or hide them. The axis, title,
 * legend and graph-area builders are given this instance, so its internal fields act as state
 * shared with them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Canvas;
using FluentPDF.Chart.Axis;
using FluentPDF.Chart.Graph;
using FluentPDF.Chart.Graph.Enum;
using FluentPDF.Chart.Interfaces;
using FluentPDF.Chart.Layout;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.ExtensionMethods;
using FluentPDF.File;
using FluentPDF.Languages;
using FluentPDF.Layer.JavaScript;
using FluentPDF.Layer.Membership;
using MoreLinq;
using Color = FluentPDF.Enum.Color;

namespace FluentPDF.Chart
{
    internal class ChartBuilder: IChartBuilder
    {
        private readonly IPdfBuilder pdfBuilder;
        internal double                  ChartWidth;
        internal double                  ChartHeight;
        internal Color                   CanvasColor = FluentPDF.Enum.Color.None;
        internal Color                   PeakGraphColor = FluentPDF.Enum.Color.Black;
        internal readonly AxisSelectorBuilder       AxisSelectorBuilder;
        private readonly TitleBuilder             titleBuilder;
        internal readonly LegendBuilder               LegendBuilder;
        private readonly GraphAreaBuilder           graphAreaBuilder;
        internal string                  ChartTitle;
        internal Graphs                  Graphs;
        internal bool                    showMaxPeakGraph;
        internal bool                    showMinPeakGraph;
        /// <summary>
        /// Each instance gets fresh GUID strings for its toggle layers, so two charts on the same
        /// document do not share visibility switches.
        /// </summary>
        internal string                           PeakPointLayerId = Guid.NewGuid().ToString();
        internal string                           OffPeakPointLayerId = Guid.NewGuid().ToString();
        internal string                           MaxGraphOnLayerId = Guid.NewGuid().ToString();
        internal string                           MaxGraphOffLayerId = Guid.NewGuid().ToString();
        internal string                           MinGraphOnLayerId = Guid.NewGuid().ToString();
        internal string                           MinGraphOffLayerId = Guid.NewGuid().ToString();
        internal string                           AbsMaxGraphOnLayerId = Guid.NewGuid().ToString();
        internal string                           AbsMaxGraphOffLayerId = Guid.NewGuid().ToString();
        /// <summary>
        /// Passed unchanged to the graph-area builder when Build groups graphs into areas.
        /// </summary>
        private double                            mergeGraphAreaTolerance = 1d;
        /// <summary>
        /// Horizontal gap between the right edge of the chart and the peak-value toggle button
        /// drawn by AddPeakValueToggleButton.
        /// </summary>
        internal double                           OuterContentMargin = 5d;
        private readonly double                           fontSize = 8d;
        private readonly FileInformationTranslation       fileInformationTranslation;
        /// <summary>
        /// Starts empty; Build sets it to the current graph area's GUID before drawing, and peak
        /// lines and peak memberships attach to that layer.
        /// </summary>
        internal Guid GraphMembershipGuid = Guid.Empty;
        /// <summary>
        /// Defaults to x 0 and the page's current y cursor; RelativeToPage, HereAt and LeftBottom
        /// change it before Build reads it in CreateChartArea.
        /// </summary>
        private PdfPoint relativePointToPage;

        /// <summary>
        /// Captures the current page cursor as the default top-left, then creates the sub-builders,
        /// each of which receives this instance so it can read chart fields later.
        /// </summary>
        internal ChartBuilder(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
            Graphs= new Graphs();
            relativePointToPage = new PdfPoint(0, pdfBuilder.Get.YCursorPositionPage());
            AxisSelectorBuilder = new AxisSelectorBuilder(pdfBuilder,this);
            titleBuilder = new TitleBuilder(pdfBuilder, this);
            LegendBuilder = new LegendBuilder(pdfBuilder, this);
            graphAreaBuilder = new GraphAreaBuilder(this);
            fileInformationTranslation = new FileInformationTranslation(pdfBuilder);
        }

        public IAxisSelectorBuilder Axis()
        {
            return AxisSelectorBuilder;
        }
        /// <summary>
        /// Returns the height step of the fluent chain, so callers set width before height.
        /// </summary>
        public IHeightBuilder<IUserChartBuilder> Width(double x)
        {
            ChartWidth = x;
            return this;
        }

        public IUserChartBuilder Height(double y)
        {
            ChartHeight = y;
            return this;
        }

        public IPointBuilder AddPointGraph()
        {
            var graphBuilder = new GraphBuilder(pdfBuilder, this);
            Graphs.GraphBuilders.Add(graphBuilder);
            graphBuilder.GraphType = GraphTypeEnum.PointGraph;
            return graphBuilder;
        }

        public IFunctionBuilder AddFunctionGraph()
        {
            var graphBuilder = new GraphBuilder(pdfBuilder, this);
            Graphs.GraphBuilders.Add(graphBuilder);
            graphBuilder.GraphType = GraphTypeEnum.FunctionGraph;
            return graphBuilder;
        }

        public IMaxMinBuilder AddMaxMinGraph()
        {
            var graphBuilder = new GraphBuilder(pdfBuilder, this);
            Graphs.GraphBuilders.Add(graphBuilder);
            graphBuilder.GraphType = GraphTypeEnum.MaxMinGraph;
            return graphBuilder;
        }

        /// <summary>
        /// Only stores the text; titleBuilder draws it at the end of Build.
        /// </summary>
        public ITitleBuilder Title(string text)
        {
            ChartTitle = text;
            return titleBuilder;
        }

        public ILegendBuilder Legend()
        {
            LegendBuilder.ShowLegend = true;
            return LegendBuilder;
        }

        public IUserChartBuilder BackgroundColor(Color                              color)
        {
            CanvasColor = color;
            return this;
        }

        /// <summary>
        /// Sets both peak-line flags at once; the returned colour step then chooses PeakGraphColor.
        /// </summary>
        public IColorBuilder<IUserChartBuilder> ShowPeakGraphs(bool show)
        {
            showMaxPeakGraph = show;
            showMinPeakGraph = show;
            return this;
        }

        public IUserChartBuilder Color(Color color)
        {
            PeakGraphColor = color;
            return this;
        }

        public Graphs GetGraphs()
        {
            return Graphs;
        }

        public IColorBuilder<IUserChartBuilder> ShowMaxPeakGraph(bool show)
        {
            showMaxPeakGraph = show;
            return this;
        }

        public IColorBuilder<IUserChartBuilder> ShowMinPeakGraph(bool show)
        {
            showMinPeakGraph = show;
            return this;
        }

        /// <summary>
        /// Stored only; Build passes it to the graph-area builder.
        /// </summary>
        public IChartBuilder MergeGraphAreaTolerance(double tolerance)
        {
            mergeGraphAreaTolerance = tolerance;
            return this;
        }

        /// <summary>
        /// Steps run in a fixed order: axis data is needed by CreateChartArea's marker values, peak
        /// points must exist before areas are built and before GetMinPeakPoint/GetMaxPeakPoint read
        /// them, and the toggle layers must exist before memberships reference their ids.
        /// </summary>
        public IPdfBuilder Build()
        {
            AxisSelectorBuilder.CalculateAxisData();
            CreateChartArea();
            Graphs.GraphBuilders.ForEach(x => x.CalculatePeakPoints());
            var graphAreas = graphAreaBuilder.Create(mergeGraphAreaTolerance);
            CreateButtonLayers();
            // Counter used in layer and membership names; it advances once per area and twice more
            // per max-min graph, so names stay distinct. Example: one area holding one max-min
            // graph uses 1, 2 and 3, and the next area starts at 4.
            var graphAreaIndex = 1;
            foreach (var graphArea in graphAreas)
            {
                var visibleGraphs = Graphs.GraphBuilders.Where(x => x.Visible)
                    .Where(x => graphArea.InsideGraphArea.Contains(x.LayerId)).ToList();
                IJavaScriptLayerBuilder layerBuilder = pdfBuilder.ContinueCanvas().Layer.AddJavaScriptLayer()
                    .ReferenceName(graphArea.GraphAreaGuid.ToString());
                // An area that has graphs outside it, or no graphs inside, starts hidden;
                // otherwise its layer starts visible.
                if (graphArea.OutSide.Any() || !graphArea.InsideGraphArea.Any())
                {
                    layerBuilder.HideInView();
                }
                layerBuilder.Build();
                // Must be set before CreateLayerMemberships and CreatePeakGraphs, which both
                // attach content to this area's layer through this field.
                GraphMembershipGuid = graphArea.GraphAreaGuid;
                AxisSelectorBuilder.YAxis.SetMinimumValue(graphArea.SmallestYMinValue);
                AxisSelectorBuilder.YAxis.SetMaximumValue(graphArea.LargestYMaxValue);
                // Max-min graphs widen the y range to fit both peaks. Example without mirroring:
                // min peak -8 and max peak 5 give a minimum of -8 and a maximum of max(8, 5) = 8.
                // With a mirrored y axis, the mirrored max is -5, the minimum stays -8, and the
                // area's maximum is kept.
                if (visibleGraphs.Any(x => x.GraphType == GraphTypeEnum.MaxMinGraph))
                {
                    AxisSelectorBuilder.YAxis.SetMinimumValue(visibleGraphs.Min(x => Math.Min(x.MinPeakPoint.GetY(), x.MirrorGraphPoint(x.MaxPeakPoint).GetY())));
                    if (!AxisSelectorBuilder.YAxis.MirrorAxis)
                    {
                        AxisSelectorBuilder.YAxis.SetMaximumValue(visibleGraphs.Max(x => Math.Max(Math.Abs(x.MinPeakPoint.GetY()), x.MaxPeakPoint.GetY())));
                    }
                }
                // The x range is taken from every point graph, not only those in this area, so all
                // areas share the same x extent. Each point graph must have at least one point
                // here, since Min and Max throw on an empty sequence.
                if (Graphs.GraphBuilders.Any(x => x.GraphType == GraphTypeEnum.PointGraph))
                {
                    AxisSelectorBuilder.XAxis.SetMinimumValue(Graphs.GraphBuilders.Where(x => x.GraphType == GraphTypeEnum.PointGraph)
                        .Select(x => x.MirroredGraphPoints().Select(y=>y.GetX()).Min()).Min());
                    AxisSelectorBuilder.XAxis.SetMaximumValue(Graphs.GraphBuilders.Where(x => x.GraphType == GraphTypeEnum.PointGraph)
                        .Select(x => x.MirroredGraphPoints().Select(y=>y.GetX()).Max()).Max());
                }

                // Recalculated because the ranges set above change the marker values that the axes
                // and graphs are drawn from.
                AxisSelectorBuilder.CalculateAxisData();
                AxisSelectorBuilder.CreateAxes();
                foreach (GraphBuilder graphBuilder in Graphs.GraphBuilders)
                {
                    if (graphBuilder.Visible && graphArea.InsideGraphArea.Contains(graphBuilder.LayerId))
                    {
                        switch (graphBuilder.GraphType)
                        {
                            case GraphTypeEnum.PointGraph:
                            {
                                CreateLayerMemberships(graphBuilder, graphAreaIndex,graphArea);

                                // Points are sorted by x and stored back on the builder, so the
                                // drawn line runs left to right whatever order the points were
                                // added in.
                                graphBuilder.GraphPoints = graphBuilder.GraphPoints.OrderBy(x => x.GetX()).ToList();
                                // The "{LayerId}-{index}" names match the membership that
                                // CreateLayerMemberships just created, and the "-PeakLayers"
                                // suffix matches its peak membership.
                                graphBuilder.CreatePointGraph($"{graphBuilder.LayerId}-{graphAreaIndex}");
                                graphBuilder.CreateLayers($"{graphBuilder.LayerId}-{graphAreaIndex}");
                                graphBuilder.CreatePeakLeaders($"{graphBuilder.LayerId}-{graphAreaIndex}-PeakLayers", null, null);
                                break;
                            }
                            case GraphTypeEnum.FunctionGraph:
                            {
                                CreateLayerMemberships(graphBuilder, graphAreaIndex,graphArea);
                                
                                graphBuilder.CreateFunctionGraph($"{graphBuilder.LayerId}-{graphAreaIndex}");
                                graphBuilder.CreateLayers($"{graphBuilder.LayerId}-{graphAreaIndex}");
                                graphBuilder.CreatePeakLeaders($"{graphBuilder.LayerId}-{graphAreaIndex}-PeakLayers", null, null);
                                break;
                            }
                            case GraphTypeEnum.MaxMinGraph:
                            {
                                // A max-min graph gets three memberships, one per toggle layer
                                // (max, min, absolute max), each under its own counter value.
                                graphBuilder.CreateAbsMaxMinGraphs($"{graphBuilder.LayerId}", graphAreaIndex);
                                CreateLayerMemberships(graphBuilder, graphAreaIndex, graphArea, MaxGraphOnLayerId);
                                graphAreaIndex++;
                                CreateLayerMemberships(graphBuilder, graphAreaIndex, graphArea, MinGraphOnLayerId);
                                graphAreaIndex++;
                                CreateLayerMemberships(graphBuilder, graphAreaIndex, graphArea, AbsMaxGraphOnLayerId);
                                break;
                            }
                        }
                    }
                }

                CreatePeakGraphs(graphArea);
                graphAreaIndex++;
            }
            // Runs after all areas, so the legend can list every area. The cursor then moves below
            // the chart by its height plus 5, letting later content follow it.
            LegendBuilder.Create(graphAreas);
            titleBuilder.Create();
            AddPeakValueToggleButton();
            pdfBuilder.ContinueCanvas().Build();
            pdfBuilder.Set.CursorPositionPage(0,pdfBuilder.Get.YCursorPositionPage()-ChartHeight-5);
            return pdfBuilder;
        }

        /// <summary>
        /// Registers, for one graph in one area, a membership that is visible only when the area
        /// layer, the graph layer and the optional toggle layer are all on. It also adds a
        /// membership for the area alone, JavaScript layers for the graph's on and off states (the
        /// off layer starts hidden), and a peak membership that also requires PeakPointLayerId.
        /// </summary>
        private void CreateLayerMemberships(GraphBuilder graph, int counter, GraphArea graphArea ,string absMaxMinLayerId = "")
        {
            IAddLayerBuilder membership = pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
                .Name($"{graph.LayerId}-{counter}")
                .AllOn()
                .AddLayer(graphArea.GraphAreaGuid.ToString())
                .AddLayer(graph.LayerId.ToString());
            // An empty string means no toggle layer, which is the case for point and function
            // graphs.
            if (absMaxMinLayerId != "")
            {
                membership.AddLayer(absMaxMinLayerId);
            }
            membership.Build();
            pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
                .Name($"{graphArea.GraphAreaGuid}-{counter}")
                .AllOn()
                .AddLayer(graphArea.GraphAreaGuid.ToString())
                .Build();
            pdfBuilder.ContinueCanvas().Layer.AddJavaScriptLayer().ReferenceName(graph.LayerId.ToString()).Build();
            pdfBuilder.ContinueCanvas().Layer.AddJavaScriptLayer().ReferenceName(graph.OffLayerId.ToString()).HideInView()
                .Build();
            pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
                .Name($"{graph.LayerId}-{counter}-PeakLayers")
                .AllOn()
                .AddLayer(GraphMembershipGuid.ToString())
                .AddLayer(graph.LayerId.ToString())
                .AddLayer(PeakPointLayerId)
                .AddLayer(absMaxMinLayerId)
                .Build();

        }

        /// <summary>
        /// Draws a clickable eye icon beside the "maximum values" text that switches the peak-point
        /// layers. It returns early when no function, point or max-min graph asks for a min or max
        /// peak.
        /// </summary>
        private void AddPeakValueToggleButton()
        {
            if (!AxisSelectorBuilder.FunctionGraphs.Any(x => x.ShowMinPeak || x.ShowMaxPeak)
                && !AxisSelectorBuilder.PointGraphs.Any(x => x.ShowMinPeak || x.ShowMaxPeak)
                && !AxisSelectorBuilder.MaxMinGraphs.Any(x => x.ShowMinPeak || x.ShowMaxPeak))
            {
                return;
            }
            ICanvasBuilderFacade builder = pdfBuilder.ContinueCanvas();
            // Moves the canvas origin to the chart's marker origin, so the button coordinates
            // below are relative to the chart rather than the graph area.
            SetChartArea();
            var values = fileInformationTranslation.GetMaximumValues();
            // GetTextSize's result is divided by PointToMillimeter, and height*PointToMillimeter
            // below converts back for the icon size.
            PdfPoint size = Conversion.GetTextSize(values, (float)fontSize).Scale(1d/ Conversion.PointToMillimeter);
            double height = size.GetY();
            var legendPosition = new PdfPoint(ChartWidth+OuterContentMargin,ChartHeight);
            // A legend outside the graph at the right top occupies this spot, so the button moves
            // down by the legend height plus the y-axis margin.
            if (LegendBuilder.ShowLegend && LegendBuilder.LegendLocation == LocationRectangle.RightTop && !LegendBuilder.IsInsideGraphBoundary)
            {
                legendPosition.Subtract(new PdfPoint(0, LegendBuilder.Height+AxisSelectorBuilder.YAxis.AxisMargin));
            }
            // The text starts half an icon width to the right of the icon and one text height
            // below the top, so icon and text share a row.
            var pos = legendPosition.DeepCopy().Add(new PdfPoint(height*Conversion.PointToMillimeter/2, -size.GetY()));
            // The eye icon sits in the visible-by-default peak layer and the eye-slash in the
            // hidden off layer, so only one shows at a time.
            builder.AddContent().RelativeToCanvas(legendPosition.GetX(), pos.GetY()+size.GetY()/2).AddToLayer(PeakPointLayerId).VerticalAlignment(VerticalAlignment.Middle)
                .Add(pdfBuilder.Add.Images().FontAwesomeRegular().EyeRegular().Color(FluentPDF.Enum.Color.Black).Size(height*Conversion.PointToMillimeter)
                    .Build()).Build();
            builder.AddContent().RelativeToCanvas(legendPosition.GetX(), pos.GetY()+size.GetY()/2).AddToLayer(OffPeakPointLayerId).VerticalAlignment(VerticalAlignment.Middle)
                .Add(pdfBuilder.Add.Images().FontAwesomeRegular().EyeSlashRegular().Color(FluentPDF.Enum.Color.Black).Size(height*Conversion.PointToMillimeter)
                    .Build()).Build();
            builder.AddText().RelativeToCanvas(pos.GetX(), pos.GetY()).Append(values).Color(FluentPDF.Enum.Color.Black).FontSize(fontSize).Build();
            // Two identical rectangles cover icon and text. This one lives in the off layer and
            // switches peaks back on; the one below, fully transparent, lives in the peak layer
            // and switches them off. Each click hides the rectangle that was clicked and shows the
            // other.
            builder.AddShape().MoveTo(legendPosition.GetX(), legendPosition.GetY()).LineTo(pos.GetX()+size.GetX(),legendPosition.GetY()).LineTo(pos.GetX()+size.GetX(),legendPosition.GetY()-size.GetY()).LineTo(legendPosition.GetX(),legendPosition.GetY()-size.GetY()).Close()
                .Action.SetOcgState().AddOffLayers(OffPeakPointLayerId).AddOnLayers(PeakPointLayerId).Build()
                .Set().Fill(FluentPDF.Enum.Color.White).Opacity(0.7).AddToLayer(OffPeakPointLayerId).Build();
            builder.AddShape().MoveTo(legendPosition.GetX(), legendPosition.GetY()).LineTo(pos.GetX()+size.GetX(),legendPosition.GetY()).LineTo(pos.GetX()+size.GetX(),legendPosition.GetY()-size.GetY()).LineTo(legendPosition.GetX(),legendPosition.GetY()-size.GetY()).Close()
                .Action.SetOcgState().AddOnLayers(OffPeakPointLayerId).AddOffLayers(PeakPointLayerId).Build()
                .Set().Fill(FluentPDF.Enum.Color.White).Opacity(0).AddToLayer(PeakPointLayerId).Build();
        }

        /// <summary>
        /// Creates the toggle layers with their starting states: peak points shown, and for max-min
        /// graphs the max graph shown while the min and absolute-max graphs start hidden. The
        /// layers are created only when some graph needs them.
        /// </summary>
        private void CreateButtonLayers()
        {
            if (Graphs.GraphBuilders.Any(x=>x.ShowMinPeak || x.ShowMaxPeak))
            {
                pdfBuilder.ContinueCanvas().Layer.AddJavaScriptLayer().ReferenceName(PeakPointLayerId).Build();
                pdfBuilder.ContinueCanvas().Layer.AddJavaScriptLayer().ReferenceName(OffPeakPointLayerId).HideInView().Build();
            }
            
            if (Graphs.GraphBuilders.Any(x=>x.GraphType == GraphTypeEnum.MaxMinGraph))
            {
                pdfBuilder.ContinueCanvas().Layer.AddJavaScriptLayer().ReferenceName(MaxGraphOnLayerId).Build();
                pdfBuilder.ContinueCanvas().Layer.AddJavaScriptLayer().ReferenceName(MaxGraphOffLayerId).HideInView().Build();
                pdfBuilder.ContinueCanvas().Layer.AddJavaScriptLayer().ReferenceName(MinGraphOnLayerId).HideInView().Build();
                pdfBuilder.ContinueCanvas().Layer.AddJavaScriptLayer().ReferenceName(MinGraphOffLayerId).Build();
                pdfBuilder.ContinueCanvas().Layer.AddJavaScriptLayer().ReferenceName(AbsMaxGraphOnLayerId).HideInView().Build();
                pdfBuilder.ContinueCanvas().Layer.AddJavaScriptLayer().ReferenceName(AbsMaxGraphOffLayerId).Build();
            }
        }
        /// <summary>
        /// With a mirrored y axis, values are negated on screen, so the lowest data point appears
        /// at the top; the flags swap so that "max" still means the upper line. A line is drawn
        /// only if the point lies within both axes' marker ranges and its y value does not round to
        /// 0 at three decimals.
        /// </summary>
        private void CreatePeakGraphs(GraphArea graphArea)
        {
            // Moves the canvas origin into the graph area, so the scaled points in CreatePeakGraph
            // land on the plotted graphs.
            SetGraphArea();
            
            if (AxisSelectorBuilder.YAxis.MirrorAxis ? showMaxPeakGraph : showMinPeakGraph)
            {
                var minPeakPoint = GetMinPeakPoint(graphArea);
                if (minPeakPoint == null)
                {
                    return;
                }

                if (minPeakPoint.GetY() >= AxisSelectorBuilder.YAxis.MinMarkerValue && minPeakPoint.GetY()<=AxisSelectorBuilder.YAxis.MaxMarkerValue
                    && minPeakPoint.GetX()<= AxisSelectorBuilder.XAxis.MaxMarkerValue && minPeakPoint.GetX() >= AxisSelectorBuilder.XAxis.MinMarkerValue && minPeakPoint.GetY().RoundToDecisive(3)!=0)
                {
                    CreatePeakGraph(minPeakPoint);
                }
            }

            if (AxisSelectorBuilder.YAxis.MirrorAxis ? showMinPeakGraph : showMaxPeakGraph)
            {
                var maxPeakPoint = GetMaxPeakPoint(graphArea);
                if (maxPeakPoint == null)
                {
                    return;
                }
                if (maxPeakPoint.GetY()<=AxisSelectorBuilder.YAxis.MaxMarkerValue && maxPeakPoint.GetY() >= AxisSelectorBuilder.YAxis.MinMarkerValue && maxPeakPoint.GetX()<= AxisSelectorBuilder.XAxis.MaxMarkerValue && maxPeakPoint.GetX() >= AxisSelectorBuilder.XAxis.MinMarkerValue && maxPeakPoint.GetY().RoundToDecisive(3)!=0)
                {
                    CreatePeakGraph(maxPeakPoint);
                }
            }
        }

        /// <summary>
        /// Returns the highest max peak among this area's visible graphs, or null if none has one.
        /// With max-min graphs on an unmirrored axis, a deeper minimum wins: max 5 at x 2 and min
        /// -8 at x 7 give (7, 8), the maximum's sign with the minimum's magnitude.
        /// </summary>
        internal PdfPoint GetMaxPeakPoint(GraphArea graphArea)
        {
            List<GraphBuilder> visibleBuilders = Graphs.GraphBuilders.Where(x => x.MaxPeakPoint != null && x.Visible && graphArea.InsideGraphArea.Contains(x.LayerId)).ToList();
            if (!visibleBuilders.Any())
            {
                return null;
            }
            PdfPoint maxPeakPoint = visibleBuilders.Select(x => x.MaxPeakPoint).OrderByDescending(x => x.GetY()).First();
            if (visibleBuilders.Any(x => x.GraphType == GraphTypeEnum.MaxMinGraph) && !AxisSelectorBuilder.YAxis.MirrorAxis)
            {
                var smallestYMinValue = visibleBuilders.Select(x => x.MinPeakPoint)
                    .OrderBy(x => x.GetY()).First();
                if (Math.Abs(smallestYMinValue.GetY()) > Math.Abs(maxPeakPoint.GetY()))
                {
                    maxPeakPoint = new PdfPoint(smallestYMinValue.GetX(), maxPeakPoint.GetY()/Math.Abs(maxPeakPoint.GetY())*Math.Abs(smallestYMinValue.GetY()));
                }
            }

            return maxPeakPoint;
        }
        /// <summary>
        /// Counterpart of GetMaxPeakPoint for a mirrored y axis. Example: min -3 at x 1 and max 6
        /// at x 4 give (4, -6), the minimum's sign with the larger magnitude, placed at the
        /// maximum's x.
        /// </summary>
        internal PdfPoint GetMinPeakPoint(GraphArea graphArea)
        {
            List<GraphBuilder> visibleBuilders = Graphs.GraphBuilders.Where(x => x.MinPeakPoint != null && x.Visible && graphArea.InsideGraphArea.Contains(x.LayerId)).ToList();
            if (!visibleBuilders.Any())
            {
                return null;
            }
            PdfPoint smallestYMinValue = visibleBuilders.Select(x => x.MinPeakPoint).OrderBy(x => x.GetY()).First();
            if (visibleBuilders.Any(x => x.GraphType == GraphTypeEnum.MaxMinGraph) && AxisSelectorBuilder.YAxis.MirrorAxis)
            {
                var maxPeakPoint = visibleBuilders.Select(x => x.MaxPeakPoint)
                    .OrderByDescending(x => x.GetY()).First();
                if (Math.Abs(maxPeakPoint.GetY()) > Math.Abs(smallestYMinValue.GetY()))
                {
                    smallestYMinValue = new PdfPoint(maxPeakPoint.GetX(), smallestYMinValue.GetY()/Math.Abs(smallestYMinValue.GetY())*Math.Abs(maxPeakPoint.GetY()));
                }
            }

            return smallestYMinValue;
        }

        /// <summary>
        /// Draws a horizontal line from just left of the graph's left edge to the peak, plus a
        /// label left of that line. Both go on the current area's layer, so they hide with the
        /// area.
        /// </summary>
        private void CreatePeakGraph(PdfPoint peakPoint)
        {
            // The start uses the bounding box's minimum x and is pulled left by one y-axis marker
            // length, so the line begins where the axis ticks are.
            PdfPoint lineStart = new PdfPoint(AxisSelectorBuilder.BoundingBox2D.MinimumPoint.GetX(), peakPoint.GetY()).ScaleByPoint(AxisSelectorBuilder.AxisScaling())
                .Subtract(AxisSelectorBuilder.YAxis.MarkerLength, 0);
            PdfPoint lineEnd = peakPoint.DeepCopy().ScaleByPoint(AxisSelectorBuilder.AxisScaling());
            pdfBuilder.ContinueCanvas().AddShape().MoveTo(lineStart.GetX(), lineStart.GetY()).LineTo(lineEnd.GetX(), lineEnd.GetY()).Set().Stroke(PeakGraphColor).LineWidth(.5)
                .AddToLayer(GraphMembershipGuid.ToString()).Build();

            // On a mirrored axis the stored value is negated, so the label shows the same number
            // the axis labels show at that height.
            double number = AxisSelectorBuilder.YAxis.MirrorAxis ? -peakPoint.GetY().RoundToDecisive(3):peakPoint.GetY().RoundToDecisive(3);
            
            var textStringBuilder = new TextStringBuilder<IUserChartBuilder>(this, pdfBuilder);
            textStringBuilder.Append(number);
            var textSize = Conversion.GetTextSize(textStringBuilder.GetText(), AxisSelectorBuilder.YAxis.FontSize).Scale(1d/ Conversion.PointToMillimeter);
            // Shifts left by the text width plus half a marker length, and down by half the text
            // height, so the label ends just before the line and is centred on it.
            lineStart.Subtract(textSize.GetX() + AxisSelectorBuilder.YAxis.MarkerLength * .5, (textSize.GetY() / 2));
            pdfBuilder.ContinueCanvas().AddText().RelativeToCanvas(lineStart.GetX(), lineStart.GetY()).Append(number).FontSize(AxisSelectorBuilder.YAxis.FontSize).Color(PeakGraphColor).AddToLayer(GraphMembershipGuid.ToString()).Build();
        }

        /// <summary>
        /// Opens a new canvas 5 units right of the chart's page position, anchored at its top-left.
        /// The background rectangle covers the scaled marker range of both axes and is only painted
        /// when a colour other than None was set.
        /// </summary>
        private void CreateChartArea()
        {
            var builder = pdfBuilder.Add.Canvas().RelativeToPage(relativePointToPage.GetX() + 5, relativePointToPage.GetY())
                .LeftTop();
            // Must precede the rectangle, since the translation applies to objects added
            // afterwards.
            SetGraphArea();
            var xMin = AxisSelectorBuilder.XAxis.MinMarkerValue * AxisSelectorBuilder.XAxis.AxisScalingFactor;
            var xMax = AxisSelectorBuilder.XAxis.MaxMarkerValue * AxisSelectorBuilder.XAxis.AxisScalingFactor;
            var yMin = AxisSelectorBuilder.YAxis.MinMarkerValue * AxisSelectorBuilder.YAxis.AxisScalingFactor;
            var yMax = AxisSelectorBuilder.YAxis.MaxMarkerValue * AxisSelectorBuilder.YAxis.AxisScalingFactor;
            if (CanvasColor != FluentPDF.Enum.Color.None)
            {
                builder.AddShape().MoveTo(xMin, yMin).LineTo(xMin, yMax).LineTo(xMax, yMax).LineTo(xMax, yMin)
                    .Close()
                    .Set().Fill(CanvasColor).Build();

            }
        }

        public IRelativeToPage<IRelativeTo<IUserChartBuilder>, IUserChartBuilder> SetGraphPosition()
        {
            return this;
        }

        public IRelativeTo<IUserChartBuilder> RelativeToPage(double x, double y)
        {
            relativePointToPage = new PdfPoint(x, y);
            return this;
        }
        
        public IUserChartBuilder HereAt(double x)
        {
            relativePointToPage = new PdfPoint(x, pdfBuilder.Get.YCursorPositionPage());
            return this;
        }

        /// <summary>
        /// Moves the anchor up by ChartHeight, so Height must be set before this call; each further
        /// call moves it again.
        /// </summary>
        public IUserChartBuilder LeftBottom()
        {
            relativePointToPage.Subtract(new PdfPoint(0, ChartHeight));
            return this;
        }

        public IUserChartBuilder LeftTop()
        {
            return this;
        }

        /// <summary>
        /// Negates whichever coordinates belong to mirrored axes. When neither axis is mirrored, it
        /// returns the same instance rather than a copy.
        /// </summary>
        internal PdfPoint MirrorGraphPoint(PdfPoint point)
        {
            
            bool mirrorX = AxisSelectorBuilder.XAxis.MirrorAxis;
            bool mirrorY = AxisSelectorBuilder.YAxis.MirrorAxis;
            if (mirrorX && mirrorY)
            {
                return new PdfPoint(- point.GetX(), - point.GetY());
            }
            if (mirrorX)
            {
                return new PdfPoint(- point.GetX(), point.GetY());
            }
            else if (mirrorY)
            {
                return new PdfPoint(point.GetX(), - point.GetY());
            }
            else
            {
                return point;
            }
        }

        /// <summary>
        /// Shifts later canvas objects by the axis margins, and vertically by the scaled midpoint
        /// of the y marker range. Example: markers -10 to 10 give a midpoint of 0, so there is no
        /// extra shift; markers 0 to 10 shift down by 5 times the y scaling.
        /// </summary>
        public void SetGraphArea()
        {
            var xAxis = AxisSelectorBuilder.XAxis;
            var yAxis = AxisSelectorBuilder.YAxis;
            var min = AxisSelectorBuilder.YAxis.MinMarkerValue;
            var max = AxisSelectorBuilder.YAxis.MaxMarkerValue;
            double middle =  (min + max);
            pdfBuilder.ContinueCanvas()
                .TranslateNewObjectsBy(xAxis.AxisMargin, yAxis.AxisMargin-middle/2*AxisSelectorBuilder.AxisScaling().GetY());
        }
        /// <summary>
        /// Shifts later objects to the chart's marker origin instead: x by the scaled minimum x
        /// marker, y by the scaled (minimum - midpoint). Example: y markers 0 to 10 give 0 - 5 = -5
        /// before scaling.
        /// </summary>
        public void SetChartArea()
        {
            var xAxis = AxisSelectorBuilder.XAxis;
            var yAxis = AxisSelectorBuilder.YAxis;
            var min = AxisSelectorBuilder.YAxis.MinMarkerValue;
            var max = AxisSelectorBuilder.YAxis.MaxMarkerValue;
            double middle =  (min + max);
            pdfBuilder.ContinueCanvas()
                .TranslateNewObjectsBy(new PdfPoint(xAxis.MinMarkerValue, yAxis.MinMarkerValue-middle/2).ScaleByPoint(AxisSelectorBuilder.AxisScaling()));

        }
        
    }
}
