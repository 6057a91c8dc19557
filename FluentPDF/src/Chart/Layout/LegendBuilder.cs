/*
 * Configures and draws a clickable chart legend. The fluent setters only store state: visibility,
 * inside or outside placement, location, text color and font size. Build hands control back to the
 * chart builder. Create, given the chart's graph areas, does the drawing. It sizes a box from the
 * largest label, places it relative to the axis area, and then draws one row per named graph: eye
 * and eye-slash icons on the graph's on and off layers, a line sample, the label, and invisible
 * click rectangles whose JavaScript switches those layers. If any graph is a MaxMinGraph, it adds
 * three check-box rows. The canvas, sizes and row cursor p1 are fields set by Create, so
 * CreateMaxMinButton must run after Create has set them.
 */
using FluentPDF.Action.Javascript;
using FluentPDF.Canvas;
using FluentPDF.Canvas.Content;
using FluentPDF.Canvas.Shape.Path;
using FluentPDF.Chart.Graph;
using FluentPDF.Chart.Graph.Enum;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text.FontAwesome;
using FluentPDF.Text.Style;
using iText.Kernel.Colors;
using System;
using System.Collections.Generic;
using System.Linq;
using Color = FluentPDF.Enum.Color;

namespace FluentPDF.Chart.Layout
{
    internal class LegendBuilder : ILegendBuilder, IBoundaryPlacement<ILegendBuilder>, IFontStyleBuilder<ILegendBuilder>
    {
        /// <summary>
        /// Create only checks whether this value's ToString contains "Top", "Bottom", "Left" or
        /// "Right". A location containing none of these leaves the legend centered on the axis
        /// area.
        /// </summary>
        internal LocationRectangle LegendLocation;
        /// <summary>
        /// Width and Height are computed by Create in the same units as the axis margin and
        /// lengths; they are not set by the caller.
        /// </summary>
        internal double Width;
        internal double Height;
        /// <summary>
        /// When true, the chart's outer content margin pulls the legend inward from the axis edges.
        /// When false, Left and Right locations push the legend past the axes.
        /// </summary>
        internal bool IsInsideGraphBoundary;
        /// <summary>
        /// Defaults to false, so Create draws nothing until IsVisible(true) is called.
        /// </summary>
        internal bool ShowLegend;

        private readonly IPdfBuilder pdfBuilder;
        private readonly ChartBuilder chartBuilder;
        private Color textColor = FluentPDF.Enum.Color.Black;
        private double fontSize = 8;
        private const Color BorderColor = FluentPDF.Enum.Color.LightGray;
        private const double Margin = 2;
        /// <summary>
        /// Length of the line sample drawn between the icon and the label.
        /// </summary>
        public const double LineLength = 6;
        /// <summary>
        /// Row pitch as a multiple of the text height. For example, with text 4 high, rows are 5.6
        /// apart, which leaves a gap of 1.6.
        /// </summary>
        private const double LineSpace = 1.4;
        /// <summary>
        /// Largest label width (X) and height (Y), already scaled by 1 /
        /// Conversion.PointToMillimeter.
        /// </summary>
        private PdfPoint maxTextSize;
        private double iconSize;

        /// <summary>
        /// Row cursor: p1 is the left edge of the current row at its vertical middle, p2 is where
        /// the line sample starts and p3 is where it ends. CreateMaxMinButton reads and advances
        /// these same fields.
        /// </summary>
        private PdfPoint p1;
        private PdfPoint p2;
        private PdfPoint p3;


        private ICanvasBuilderFacade canvas;

        public LegendBuilder(IPdfBuilder pdfBuilder, ChartBuilder chartBuilder)
        {
            this.pdfBuilder = pdfBuilder;
            this.chartBuilder = chartBuilder;
        }

        /// <summary>
        /// Both return this same instance through a narrower interface, so chained calls configure
        /// one legend.
        /// </summary>
        public IBoundaryPlacement<ILegendBuilder> Location() => this;
        public IFontStyleBuilder<ILegendBuilder> FontStyle() => this;

        public ILegendBuilder IsVisible(bool show)
        {
            ShowLegend = show;
            return this;
        }

        /// <summary>
        /// Inside and outside placement differ only in the margin handling inside Create. The
        /// location itself is read the same way.
        /// </summary>
        public ILegendBuilder InsideGraphBoundary(LocationRectangle location)
        {
            IsInsideGraphBoundary = true;
            LegendLocation = location;
            return this;
        }

        public ILegendBuilder OutsideGraphBoundary(LocationRectangle location)
        {
            IsInsideGraphBoundary = false;
            LegendLocation = location;
            return this;
        }

        public IUserChartBuilder Build() => chartBuilder;

        public ILegendBuilder Color(Color color)
        {
            textColor = color;
            return this;
        }

        public ILegendBuilder FontSize(double fontSize)
        {
            this.fontSize = fontSize;
            return this;
        }

        /// <summary>
        /// Draws the legend onto the canvas. It must run after the graphs' names, legend data and
        /// layer ids are set, because every row reads them.
        /// </summary>
        public void Create(List<GraphArea> graphAreas)
        {
            // Returns before any canvas access, so a hidden legend leaves the page untouched.
            if (!ShowLegend)
                return;
            
            this.canvas = pdfBuilder.ContinueCanvas();
            chartBuilder.SetChartArea();
            // Graphs whose name text is empty get no row and no visibility toggle.
            var visibleGraphs = chartBuilder.Graphs.GraphBuilders
               .Where(x => x.Name.GetText() != "").ToList();
            // Four extra rows are reserved. The graph loop advances the cursor after its last row,
            // and CreateMaxMinButton advances it again before drawing, which leaves one blank row.
            // The other three rows are Max, Min and Absolute max.
            var extraLine = visibleGraphs.Any(x => x.GraphType == GraphTypeEnum.MaxMinGraph) ? 4 : 0;


            // At this point the canvas has already been fetched and SetChartArea called, even
            // though nothing more is drawn.
            if (!visibleGraphs.Any())
                return;

            // The X axis margin is used as the origin for both the X and Y position below.
            var axesStart = chartBuilder.AxisSelectorBuilder.XAxis.AxisMargin;
            var fullXLength = chartBuilder.AxisSelectorBuilder.XAxis.AxisLength;
            var fullYLength = chartBuilder.AxisSelectorBuilder.YAxis.AxisLength;

            var legendValues = visibleGraphs.Select(x => x.Name.GetText()).ToList();
            // Adds the button text to the measured labels, so the box is wide enough for that row.
            if (visibleGraphs.Any(x => x.GraphType == GraphTypeEnum.MaxMinGraph))
                legendValues.Add("Absolute max");

            var legendSizes = legendValues
                .Select(x => Conversion.GetTextSize(x, (float)fontSize)).ToList();
            maxTextSize = new PdfPoint(
                    legendSizes.Max(x => x.GetX()),
                    legendSizes.Max(x => x.GetY())
                )
            .Scale(1 / Conversion.PointToMillimeter);

            iconSize = maxTextSize.GetY();
            // The four margins are: left of the icon, between icon and line, between line and
            // text, and right of the text. Example: icon 4 and text 30 wide give 8 + 4 + 6 + 30 =
            // 48.
            Width = Margin * 4 + iconSize + LineLength + maxTextSize.GetX();
            // Rows plus 0.4-row gaps between them, plus top and bottom margins. Example: 3 rows of
            // height 4 give 4 + 12 + 2 * 4 * 0.4 = 19.2.
            Height = 2 * Margin
                     + (visibleGraphs.Count + extraLine) * maxTextSize.GetY()
                     + (visibleGraphs.Count + extraLine - 1) * maxTextSize.GetY() * (LineSpace - 1);

            var margin = 0d;
            if (IsInsideGraphBoundary)
            {
                margin = chartBuilder.OuterContentMargin;
            }

            // This local p1 hides the field p1 until the box is drawn. It starts with the box
            // centered in the axis area.
            var p1 = new PdfPoint(
                axesStart + (fullXLength - Width) / 2,
                axesStart + (fullYLength - Height) / 2);
            // Shifting by half moves the box's left edge onto the axis start (Left) or its right
            // edge onto the axis end (Right). halfUp does the same vertically, less the inside
            // margin.
            var half = new PdfPoint(fullXLength / 2 - Width / 2, 0);
            var halfUp = new PdfPoint(0, fullYLength / 2 - Height / 2 - margin);
            // The checks are independent, so a location such as TopLeft gets both a vertical and a
            // horizontal shift. The results of Add and Subtract are not assigned here, so the
            // shift relies on them changing p1 itself.
            if (LegendLocation.ToString().Contains("Top"))
            {
                p1.Add(halfUp);
            }

            if (LegendLocation.ToString().Contains("Bottom"))
            {
                p1.Subtract(halfUp);
            }

            if (LegendLocation.ToString().Contains("Left"))
            {
                p1.Subtract(half).Add(new PdfPoint(chartBuilder.OuterContentMargin, 0));
                half = new PdfPoint(Width + margin, 0);
                if (!IsInsideGraphBoundary)
                {
                    // Outside placement moves the box a further full width plus two margins to the
                    // left, which puts it beside the axes instead of over them.
                    p1.Subtract(new PdfPoint(2 * chartBuilder.OuterContentMargin + Width, 0));
                }
            }

            if (LegendLocation.ToString().Contains("Right"))
            {
                p1.Add(half).Subtract(new PdfPoint(chartBuilder.OuterContentMargin, 0));
                if (!IsInsideGraphBoundary)
                {
                    p1.Add(new PdfPoint(2 * chartBuilder.OuterContentMargin + Width, 0));
                }
            }


            // The white, fully opaque box is drawn before the rows so they paint over it, with a
            // light gray border 0.5 wide.
            this.canvas
                .AddShape()
                .MoveTo(p1.GetX(), p1.GetY())
                .LineTo(p1.GetX(), p1.GetY() + Height)
                .LineTo(p1.GetX() + Width, p1.GetY() + Height)
                .LineTo(p1.GetX() + Width, p1.GetY())
                .Close()
                .Set()
                .Fill(FluentPDF.Enum.Color.White)
                .Opacity(1)
                .Stroke(BorderColor)
                .LineWidth(0.5)
                .Build();


            // First row: Margin in from the left, and its middle half a text height below the top
            // margin.
            this.p1 = new PdfPoint(p1.GetX() + Margin, p1.GetY() + Height - Margin - maxTextSize.GetY() / 2);
            foreach (var graphBuilder in visibleGraphs)
            {
                var legendData = graphBuilder.LegendData;

                p2 = this.p1.DeepCopy().Add(new PdfPoint(iconSize + Margin, 0));
                p3 = p2.DeepCopy().Add(new PdfPoint(LineLength, 0));
                // Both icons sit at the same spot on different layers. The eye shows while the
                // graph's layer is on, and the eye-slash shows on its off layer. The size
                // multiplies back by PointToMillimeter, undoing the earlier scaling of
                // maxTextSize.
                this.canvas.AddContent()
                    .RelativeToCanvas(this.p1.GetX(), this.p1.GetY())
                    .AddToLayer(graphBuilder.LayerId.ToString())
                    .VerticalAlignment(VerticalAlignment.Middle)
                    .Add(this.pdfBuilder.Add.Images().FontAwesomeRegular().EyeRegular().Color(FluentPDF.Enum.Color.Black)
                        .Size(iconSize * Conversion.PointToMillimeter).Build())
                    .Build();
                this.canvas.AddContent()
                    .RelativeToCanvas(this.p1.GetX(), this.p1.GetY())
                    .AddToLayer(graphBuilder.OffLayerId.ToString())
                    .VerticalAlignment(VerticalAlignment.Middle)
                    .Add(this.pdfBuilder.Add.Images().FontAwesomeRegular().EyeSlashRegular().Color(FluentPDF.Enum.Color.Black)
                        .Size(iconSize *
                              Conversion.PointToMillimeter).Build())
                    .Build();


                // The line sample runs from p2 to p3 along the row middle, at half the graph's
                // line width, in the graph's color, style and opacity.
                this.canvas
                    .AddShape()
                    .MoveTo(p2.GetX(), this.p1.GetY())
                    .LineTo(p3.GetX(), p3.GetY())
                    .Close()
                    .Set()
                    .Stroke(legendData.Color)
                    .LineStyle(legendData.LineStyle)
                    .Opacity(legendData.Opacity)
                    .LineWidth(legendData.LineWidth / 2)
                    .Build();

                // The label starts Margin past the line end and sits half a text height below the
                // row middle.
                this.canvas.AddText()
                    .RelativeToCanvas(p3.GetX() + Margin, p3.GetY() - maxTextSize.GetY() / 2)
                    .Append(legendData.Label.GetText())
                    .Color(textColor)
                    .FontSize(fontSize)
                    .Build();

                // Click area spanning the row height, from the row's left edge to 4 short of the
                // box width. Its action toggles both the graph's layers and then calls Q with the
                // graph areas.
                var rec = this.canvas
                    .AddShape()
                    .MoveTo(this.p1.GetX(), this.p1.GetY() - maxTextSize.GetY() / 2)
                    .LineTo(this.p1.GetX() + Width - 4, this.p1.GetY() - maxTextSize.GetY() / 2)
                    .LineTo(this.p1.GetX() + Width - 4, p3.GetY() + maxTextSize.GetY() / 2)
                    .LineTo(this.p1.GetX(), p3.GetY() + maxTextSize.GetY() / 2)
                    .Close();
                JavaScriptCommand(
                    rec.Action.JavaScript(),
                    graphAreas,
                    new List<string>
                        { graphBuilder.OffLayerId.ToString(), graphBuilder.LayerId.ToString() });
                // Zero opacity keeps the area invisible. It is one of two identical areas, one on
                // each layer, so the row stays clickable whichever layer is showing.
                rec
                    .Set()
                    .Opacity(0)
                    .AddToLayer(graphBuilder.LayerId.ToString())
                    .Build();
                var recOff = this.canvas
                    .AddShape()
                    .MoveTo(this.p1.GetX(), this.p1.GetY() - maxTextSize.GetY() / 2)
                    .LineTo(this.p1.GetX() + Width - 4, this.p1.GetY() - maxTextSize.GetY() / 2)
                    .LineTo(this.p1.GetX() + Width - 4, p3.GetY() + maxTextSize.GetY() / 2)
                    .LineTo(this.p1.GetX(), p3.GetY() + maxTextSize.GetY() / 2)
                    .Close();
                JavaScriptCommand(
                    recOff.Action.JavaScript(),
                    graphAreas,
                    new List<string>
                        { graphBuilder.OffLayerId.ToString(), graphBuilder.LayerId.ToString() });
                recOff
                    .Set()
                    .Opacity(0)
                    .AddToLayer(graphBuilder.OffLayerId.ToString())
                    .Build();


                // Moves the cursor down one row pitch.
                this.p1 = this.p1.Add(new PdfPoint(0, -maxTextSize.GetY() * LineSpace));
            }


            // add max - min:
            if (visibleGraphs.Any(x => x.GraphType == GraphTypeEnum.MaxMinGraph))
            {
                // Each call passes the other two buttons' layers. CreateMaxMinButton then adds the
                // button's own pair, so a click turns on this button's layer and the others' off
                // layers. Only one of the three stays checked.
                CreateMaxMinButton(graphAreas, "Max", 
                    chartBuilder.MaxGraphOnLayerId, chartBuilder.MaxGraphOffLayerId,
                        new List<string>() {chartBuilder.MinGraphOnLayerId, chartBuilder.AbsMaxGraphOnLayerId},
                        new List<string>() { chartBuilder.MinGraphOffLayerId, chartBuilder.AbsMaxGraphOffLayerId });
                CreateMaxMinButton(graphAreas, "Min",
                    chartBuilder.MinGraphOnLayerId, chartBuilder.MinGraphOffLayerId,
                    new List<string>() { chartBuilder.MaxGraphOnLayerId, chartBuilder.AbsMaxGraphOnLayerId },
                    new List<string>() { chartBuilder.MaxGraphOffLayerId, chartBuilder.AbsMaxGraphOffLayerId });
                CreateMaxMinButton(graphAreas, "Absolute max",
                    chartBuilder.AbsMaxGraphOnLayerId, chartBuilder.AbsMaxGraphOffLayerId,
                    new List<string>() { chartBuilder.MaxGraphOnLayerId, chartBuilder.MinGraphOnLayerId },
                    new List<string>() { chartBuilder.MaxGraphOffLayerId, chartBuilder.MinGraphOffLayerId });

            }
        }

        /// <summary>
        /// Draws one check-box row one pitch below the cursor. Clicking it turns on onLayerIds and
        /// turns off offLayerIds.
        /// </summary>
        private void CreateMaxMinButton(List<GraphArea> graphAreas, string buttonText, string onLayerId, string offLayerId, IList<string> offLayerIds, IList<string> onLayerIds)
        {
            p1 = p1.Add(new PdfPoint(0, -maxTextSize.GetY() * LineSpace));
            p2 = p1.DeepCopy().Add(new PdfPoint(iconSize + Margin, 0));
            p3 = p2.DeepCopy().Add(new PdfPoint(LineLength, 0));

            // These lists belong to the caller and are modified here. For the Max call they end up
            // as off {MinOn, AbsMaxOn, MaxOff} and on {MinOff, AbsMaxOff, MaxOn}.
            offLayerIds.Add(offLayerId);
            onLayerIds.Add(onLayerId);
            // A checked square shows on the on layer and an empty square on the off layer.
            canvas.AddContent()
                .RelativeToCanvas(p1.GetX(), p1.GetY())
                .AddToLayer(onLayerId)
                .VerticalAlignment(VerticalAlignment.Middle)
                .Add(this.pdfBuilder.Add.Images().FontAwesomeRegular().CheckSquareRegular().Color(FluentPDF.Enum.Color.Black)
                    .Size(iconSize * Conversion.PointToMillimeter).Build())
                .Build();
            canvas.AddContent()
                .RelativeToCanvas(p1.GetX(), p1.GetY())
                .AddToLayer(offLayerId)
                .VerticalAlignment(VerticalAlignment.Middle)
                .Add(this.pdfBuilder.Add.Images().FontAwesomeRegular().SquareRegular().Color(FluentPDF.Enum.Color.Black)
                    .Size(iconSize *
                          Conversion.PointToMillimeter).Build())
                .Build();

            canvas.AddText()
                .RelativeToCanvas(p3.GetX() + Margin, p3.GetY() - maxTextSize.GetY() / 2)
                .Append(buttonText)
                .Color(textColor)
                .FontSize(fontSize)
                .Build();

            var recOff = canvas
                .AddShape()
                .MoveTo(p1.GetX(), p1.GetY() - maxTextSize.GetY() / 2)
                .LineTo(p1.GetX() + Width - 4, p1.GetY() - maxTextSize.GetY() / 2)
                .LineTo(p1.GetX() + Width - 4, p3.GetY() + maxTextSize.GetY() / 2)
                .LineTo(p1.GetX(), p3.GetY() + maxTextSize.GetY() / 2)
                .Close();
            // The lists cross over here: the method's onLayerIds become the script's layers to
            // switch on.
            JavaScriptCommand(
                recOff.Action.JavaScript(),
                graphAreas,
                onLayerIds,
                offLayerIds);
            // Drawn only on the off layer with zero opacity, so it can be clicked only while
            // the button is unchecked.
            recOff
                .Set()
                .Opacity(0)
                .AddToLayer(offLayerId)
                .Build();
        }

        /// <summary>
        /// Writes a script of this shape: Off(offLayers); On(onLayer);
        /// Q(l,[[max,min,outside,index],...],[guids]). There is one bracketed entry per graph area,
        /// so two areas give Q(l,[[..],[..]],[g1,g2]).
        /// </summary>
        private static void JavaScriptCommand(IJavaScriptBuilder<IPathBuilder> action, List<GraphArea> graphAreas,
            IEnumerable<string> onLayer, IEnumerable<string> offLayers)
        {
            // Puts a comma between area entries but none before the first one. With no areas the
            // script ends Q(l,[],[]).
            var firstRun = true;
            action.Off(offLayers);
            action.Append(";");
            action.On(onLayer);
            action.Append(";Q(l,[");
            foreach (var graphArea in graphAreas)
            {
                if (firstRun)
                {
                    firstRun = false;
                }
                else
                {
                    action.Append(",");
                }

                action.Append("[");
                // Each entry lists the area's AnyOnYMax, AnyOnYMin and OutSide values, then the
                // layer index of the area's guid on this page.
                action.AppendArray(graphArea.AnyOnYMax.Select(x => x.ToString())).Append(",");
                action.AppendArray(graphArea.AnyOnYMin.Select(x => x.ToString())).Append(",");
                action.AppendArray(graphArea.OutSide.Select(x => x.ToString())).Append(",");
                action.AppendLayerIndexOnThisPage(graphArea.GraphAreaGuid.ToString());
                action.Append("]");
            }

            // The area guids follow in the same order as the entries.
            action.Append("],").AppendArray(graphAreas.Select(x => x.GraphAreaGuid.ToString()));
            action.Append(")");
        }

        /// <summary>
        /// Same script as the overload above, except that it starts by toggling toggleLayers.
        /// Passing a graph's on and off layers together swaps which one is visible.
        /// </summary>
        private static void JavaScriptCommand(IJavaScriptBuilder<IPathBuilder> action, List<GraphArea> graphAreas,
            IEnumerable<string> toggleLayers)
        {
            var firstRun = true;
            action.Toggle(toggleLayers);
            action.Append(";Q(l,[");
            foreach (var graphArea in graphAreas)
            {
                if (firstRun)
                {
                    firstRun = false;
                }
                else
                {
                    action.Append(",");
                }

                action.Append("[");
                action.AppendArray(graphArea.AnyOnYMax.Select(x => x.ToString())).Append(",");
                action.AppendArray(graphArea.AnyOnYMin.Select(x => x.ToString())).Append(",");
                action.AppendArray(graphArea.OutSide.Select(x => x.ToString())).Append(",");
                action.AppendLayerIndexOnThisPage(graphArea.GraphAreaGuid.ToString());
                action.Append("]");
            }

            action.Append("],").AppendArray(graphAreas.Select(x => x.GraphAreaGuid.ToString()));
            action.Append(")");
        }
    }
}
