/*
 * Builds and draws one chart axis: a value range snapped to multiples of a marker interval, the
 * axis line, tick marks with numbers, optional grid lines and an optional title. Public fluent
 * methods set the range, interval, colours, mirroring and title, and Build hands control back to
 * the chart. The chart side feeds data extremes through SetMinimumValue and SetMaximumValue, which
 * user-set limits lock out. CalculateScalingFactor needs AxisLength; it widens the interval until
 * labels fit, then fixes markerDivisions and AxisScalingFactor. CreateGrid must run before Create
 * because it stores the opposite axis, whose Location and scaling factor position every line and
 * label, and all geometry is computed as for a horizontal axis and swapped for Y.
 */
using System;
using System.Globalization;
using FluentPDF.Canvas.Content;
using FluentPDF.Canvas.Shape.Path;
using FluentPDF.Common;
using FluentPDF.ExtensionMethods;
using FluentPDF.File;
using FluentPDF.Text.Regular;
using Color = FluentPDF.Enum.Color;
using LineStyle = FluentPDF.Enum.LineStyle;

namespace FluentPDF.Chart.Axis
{
    internal class AxisBuilder : IAxisBuilder, IMirrorAxisBuilder
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly ChartBuilder chartBuilder;
        /// <summary>
        /// Set only by CreateGrid and read by every drawing method, so Create throws a
        /// NullReferenceException until CreateGrid has run.
        /// </summary>
        private AxisBuilder oppositeAxis;
        /// <summary>
        /// X axes are drawn as computed; for Y axes each point's coordinates are swapped.
        /// </summary>
        internal AxisDirection Direction;
        /// <summary>
        /// Snapped ends of the drawn range, which are multiples of markerInterval at or beyond
        /// MinValue and MaxValue; they stay infinite until a value is set.
        /// </summary>
        internal double MinMarkerValue { get; private set; } = double.NegativeInfinity;
        internal double MaxMarkerValue { get; private set; } = double.PositiveInfinity;
        internal double MinValue { get; private set; } = double.NegativeInfinity;
        internal double MaxValue { get; private set; } = double.PositiveInfinity;
        /// <summary>
        /// Set by the public MinimumValue and MaximumValue so that later data-driven Set calls
        /// leave the user limit unchanged.
        /// </summary>
        internal bool MinValueLocked;
        internal bool MaxValueLocked;
        /// <summary>
        /// Value step between ticks; CalculateScalingFactor may enlarge it in a 1-2-5 sequence.
        /// </summary>
        private double markerInterval = 1;
        private Color axisColor = FluentPDF.Enum.Color.Black;
        private bool showGrid;
        private Color gridColor = FluentPDF.Enum.Color.LightGray;
        internal bool MirrorAxis;

        // Axis constants
        private const double AxisLineWidth = 1;
        private const LineStyle AxisLineStyle = LineStyle.Solid;
        private readonly TextStringBuilder<IAxisBuilder> label;

        // Axis marker constants
        internal readonly float FontSize = 8f;
        internal readonly double MarkerLength = 2;
        private const double MarkerWidth = 0.5;

        // Main Axis and Markers variables
        internal readonly double AxisMargin;
        /// <summary>
        /// Length in canvas units; it must be set before CalculateScalingFactor divides it into
        /// marker divisions.
        /// </summary>
        internal double AxisLength;
        /// <summary>
        /// Canvas units per value unit, so a value v lies at v * AxisScalingFactor along the axis.
        /// </summary>
        internal double AxisScalingFactor;
        /// <summary>
        /// Number of intervals between MinMarkerValue and MaxMarkerValue; ticks and grid lines are
        /// drawn for i = 0..markerDivisions, which gives one more than this count.
        /// </summary>
        private double markerDivisions;
        private double markerDistance;
        /// <summary>
        /// Crossing position in the opposite axis's value units; multiplying by the opposite
        /// scaling factor gives the canvas offset.
        /// </summary>
        internal double Location;

        internal AxisBuilder(IPdfBuilder pdfBuilder, ChartBuilder chartBuilder)
        {
            this.pdfBuilder = pdfBuilder;
            this.chartBuilder = chartBuilder;
            // Room for the tick marks plus two lines of label text, with the font size scaled by
            // PointToMillimeter; CreateLabels centres the title over the length that remains.
            AxisMargin = MarkerLength * 1.25 + 2 * FontSize / Conversion.PointToMillimeter;
            label = new TextStringBuilder<IAxisBuilder>(this, pdfBuilder);
        }

        /// <summary>
        /// The limit is applied and snapped first and then locked; if the limit is already locked,
        /// this call also leaves it unchanged.
        /// </summary>
        public IAxisBuilder MinimumValue(double value)
        {
            SetMinimumValue(value);
            MinValueLocked = true;
            return this;
        }

        /// <summary>
        /// Data-driven path. It is ignored once the user has locked the limit; otherwise it
        /// re-snaps the marker range with the current interval.
        /// </summary>
        internal void SetMinimumValue(double value)
        {
            if (MinValueLocked) return;
            MinValue = value;
            SetMarkerValues();
        }

        public IAxisBuilder MaximumValue(double value)
        {
            SetMaximumValue(value);
            MaxValueLocked = true;
            return this;
        }

        internal void SetMaximumValue(double value)
        {
            if (MaxValueLocked) return;
            MaxValue = value;
            SetMarkerValues();
        }

        private void SetMarkerValues()
        {
            // Values within 1% of the interval count as zero. For example, with interval 1 a
            // MinValue of -0.004 floors to 0 rather than -1.
            var tempMin = Math.Abs(MinValue) < markerInterval / 100 ? 0 : MinValue;
            // Floors the value to a multiple of the interval; MinValue -7 with interval 5 gives
            // -10.
            MinMarkerValue = (Math.Floor(tempMin / markerInterval) * markerInterval).RoundToDecisive();
            
            var tempMax = Math.Abs(MaxValue) < markerInterval / 100 ? 0 : MaxValue;
            // Takes the ceiling for the top; MaxValue 13 with interval 5 gives 15.
            MaxMarkerValue = (Math.Ceiling(tempMax.Round() / markerInterval) * markerInterval).RoundToDecisive();
            
            // A flat nonzero range is mirrored around zero; YMin = YMax = 10 with interval 1
            // becomes -10 to 10.
            if (MaxMarkerValue.Equals(MinMarkerValue) && MaxMarkerValue != 0)
            {
                MinMarkerValue = -MaxMarkerValue;
            }

            // An all-zero range becomes -interval to +interval, so the axis spans one step on each
            // side of zero.
            if (MaxMarkerValue.Equals(MinMarkerValue) && MaxMarkerValue == 0)
            {
                MaxMarkerValue = markerInterval;
                MinMarkerValue = -markerInterval;
            }
        }

        /// <summary>
        /// Only stores the step; the next Set call or CalculateScalingFactor re-snaps the marker
        /// range to it.
        /// </summary>
        public IAxisBuilder NumberInterval(double value)
        {
            markerInterval = value;
            return this;
        }

        public IAxisBuilder Color(Color color)
        {
            axisColor = color;
            return this;
        }

        public IAxisBuilder ShowGrid(bool show)
        {
            showGrid = show;
            return this;
        }

        public IAxisBuilder GridColor(Color color)
        {
            gridColor = color;
            return this;
        }

        /// <summary>
        /// Mirroring negates the printed numbers and the values used for peak checks and title
        /// spacing; tick positions stay where they are.
        /// </summary>
        public IAxisBuilder Mirror(bool mirror)
        {
            MirrorAxis = mirror;
            return this;
        }

        /// <summary>
        /// Replaces any earlier title and returns the text builder so the appended text can be
        /// styled.
        /// </summary>
        public ITextStringBuilder<IAxisBuilder> Label(string text)
        {
            label.Clear();
            return label.Append(text);
        }

        /// <summary>
        /// Clears the title and returns the builder so the caller can append its parts.
        /// </summary>
        public IAppendText<ITextStringBuilder<IAxisBuilder>> Label()
        {
            label.Clear();
            return label;
        }

        /// <summary>
        /// Depends on oppositeAxis from CreateGrid and on AxisScalingFactor and markerDivisions
        /// from CalculateScalingFactor.
        /// </summary>
        internal void Create()
        {
            CreateAxisLine();
            CreateMarkersWithLabel();
            CreateLabels();
        }

        internal void CreateGrid(AxisBuilder oppositeAxis)
        {
            this.oppositeAxis = oppositeAxis;
            
            // The opposite axis is stored before this return so that Create works even when no
            // grid is drawn; the grid is skipped when it is hidden or when its colour matches the
            // canvas colour.
            if (!showGrid || gridColor == chartBuilder.CanvasColor) return;
            
            chartBuilder.SetGraphArea();
            var graphArea = pdfBuilder.ContinueCanvas();

            // Draws one grid line per tick across the opposite axis's full marker range; the line
            // at the opposite axis's Location is left out because the axis line lies there.
            for (var i = 0; i <= markerDivisions; i++)
            {
                if (!(MinMarkerValue + markerInterval * i).Equals(oppositeAxis.Location))
                {
                    var start = new PdfPoint(
                        (MinMarkerValue + markerInterval * i) * AxisScalingFactor,
                        oppositeAxis.MaxMarkerValue * oppositeAxis.AxisScalingFactor);
                    var end = new PdfPoint(
                        (MinMarkerValue + markerInterval * i) * AxisScalingFactor,
                        oppositeAxis.MinMarkerValue * oppositeAxis.AxisScalingFactor);

                    // Points are built with the value along x and the crossing along y, and then
                    // swapped for the Y axis.
                    if (Direction == AxisDirection.Y)
                    {
                        start = start.SwitchCoordinates();
                        end = end.SwitchCoordinates();
                    }
            
                    graphArea.AddShape()
                        .MoveTo(start.GetX(), start.GetY())
                        .LineTo(end.GetX(), end.GetY())
                        .Set()
                        .LineStyle(LineStyle.Solid)
                        .LineWidth(MarkerWidth)
                        .Stroke(gridColor)
                        .AddToLayer(chartBuilder.GraphMembershipGuid.ToString());
                }
            }
        }

        private void CreateAxisLine()
        {
            chartBuilder.SetGraphArea();
            var graphArea = pdfBuilder.ContinueCanvas();
            var start = new PdfPoint(
                MinMarkerValue * AxisScalingFactor,
                Location * oppositeAxis.AxisScalingFactor);
            var end = new PdfPoint(
                MaxMarkerValue * AxisScalingFactor,
                Location * oppositeAxis.AxisScalingFactor);

            if (Direction == AxisDirection.Y)
            {
                start = start.SwitchCoordinates();
                end = end.SwitchCoordinates();
            }
            
            graphArea.AddShape()
                .MoveTo(start.GetX(), start.GetY())
                .LineTo(end.GetX(), end.GetY())
                .Set()
                .LineStyle(AxisLineStyle)
                .LineWidth(AxisLineWidth)
                .Stroke(axisColor)
                .AddToLayer(chartBuilder.GraphMembershipGuid.ToString());
        }

        private void CreateMarkersWithLabel()
        {
            chartBuilder.SetGraphArea();
            var graphArea = pdfBuilder.ContinueCanvas();
            // Width of the wider of the opposite axis's end labels; Y labels are shifted by this
            // amount to the right of the axis when the opposite range has no positive values.
            var maxTextSize = MaxTextSizeX(oppositeAxis.MinMarkerValue, oppositeAxis.MaxMarkerValue);
            for (var i = 0; i <= markerDivisions; i++)
            {
                // Mirrored axes print the negated value at the same position.
                var markerValue = MirrorAxis
                    ? -(MinMarkerValue + i * markerInterval).RoundToDecisive()
                    : (MinMarkerValue + i * markerInterval).RoundToDecisive();
                var maxMarkerValue = Convert.ToString(markerValue, CultureInfo.InvariantCulture);
                var maxTextSizeInPlace = Conversion.GetTextSize(maxMarkerValue, FontSize, 1)
                    .Scale(1 / Conversion.PointToMillimeter);
                PdfPoint start = new PdfPoint((MinMarkerValue + markerInterval * i) * AxisScalingFactor,
                    Location * oppositeAxis.AxisScalingFactor + MarkerLength);
                PdfPoint end = new PdfPoint((MinMarkerValue + markerInterval * i) * AxisScalingFactor,
                    Location * oppositeAxis.AxisScalingFactor - MarkerLength);
                PdfPoint endTextPosition = null;

                IPathBuilder line = null;
                IAppendText<ICanvasTextBuilder> text = null;

                if (Direction == AxisDirection.X)
                {
                    // X labels are centred under the tick and placed one text height plus 1.5
                    // marker lengths below the axis.
                    endTextPosition = new PdfPoint(start.GetX() - maxTextSizeInPlace.GetX() / 2,
                        -maxTextSizeInPlace.GetY() - MarkerLength * 1.5 +
                        Location * oppositeAxis.AxisScalingFactor);
                    // When the opposite range has no positive values, X labels go at a fixed
                    // height of 1.5 marker lengths instead.
                    if (oppositeAxis.MaxMarkerValue <= 0)
                    {
                        endTextPosition = new PdfPoint(start.GetX() - maxTextSizeInPlace.GetX() / 2,
                            MarkerLength * 1.5);
                    }
                }

                if (Direction == AxisDirection.Y)
                {
                    var tempMaxValue = (MirrorAxis ? -MaxValue : MaxValue).RoundToDecisive();
                    var tempMinValue = (MirrorAxis ? -MinValue : MinValue).RoundToDecisive();
                    // Converts 1.5 text heights from canvas units into value units; for example, a
                    // text height of 3 with a scaling factor of 2 gives 2.25.
                    var textBoundYAdjust = maxTextSizeInPlace.GetY() * 1.5 / AxisScalingFactor;
                    
                    // The tick and its number are skipped when that band around the tick contains
                    // the nonzero data maximum or minimum and the chart's matching peak option is
                    // on.
                    var peakIsMax = !tempMaxValue.Equals(0) &&
                                    markerValue + textBoundYAdjust / 2 > tempMaxValue &&
                                    markerValue - textBoundYAdjust / 2 < tempMaxValue;
                    var peakIsMin = !tempMinValue.Equals(0) &&
                                    markerValue - textBoundYAdjust / 2 < tempMinValue &&
                                    markerValue + textBoundYAdjust / 2 > tempMinValue;
                    
                    if (peakIsMax && chartBuilder.showMaxPeakGraph || peakIsMin && chartBuilder.showMinPeakGraph) continue;
                    
                    start = start.SwitchCoordinates();
                    end = end.SwitchCoordinates();
                    // Y labels end 1.5 marker lengths left of the axis and are centred vertically
                    // on the tick.
                    endTextPosition = new PdfPoint(-maxTextSizeInPlace.GetX() - MarkerLength * 1.5 +
                                                   Location * oppositeAxis.AxisScalingFactor,
                        start.GetY() - maxTextSizeInPlace.GetY() / 2);
                    if (oppositeAxis.MaxMarkerValue <= 0)
                    {
                        endTextPosition = new PdfPoint(maxTextSize +
                                                       Location * oppositeAxis.AxisScalingFactor,
                            start.GetY() - maxTextSizeInPlace.GetY() / 2);
                    }
                }

                // Leaves out the tick at the point where the opposite axis crosses, within 1e-6,
                // unless this axis lies on an edge of the opposite range. For example, with range
                // -10..15, interval 5 and the opposite Location at 0, tick i = 2 is dropped.
                if (Math.Abs(MinMarkerValue - oppositeAxis.Location + i * markerInterval) > 1.0E-06 ||
                    Location.Equals(oppositeAxis.MinMarkerValue) || Location.Equals(oppositeAxis.MaxMarkerValue))
                {
                    line = graphArea.AddShape()
                        .MoveTo(start.GetX(), start.GetY())
                        .LineTo(end.GetX(), end.GetY());
                    
                    text = graphArea.AddText()
                        .RelativeToCanvas(endTextPosition.GetX(), endTextPosition.GetY());
                }

                // Both stay null for a skipped tick, so these null-conditional calls do nothing.
                line?.Set()
                    .LineStyle(LineStyle.Solid)
                    .LineWidth(MarkerWidth)
                    .Stroke(axisColor)
                    .AddToLayer(chartBuilder.GraphMembershipGuid.ToString());

                text?.Append(maxMarkerValue)
                    .FontSize(FontSize)
                    .Color(axisColor)
                    .AddToLayer(chartBuilder.GraphMembershipGuid.ToString());
            }
        }

        /// <summary>
        /// Uses the same scaling by 1/PointToMillimeter as every text size here.
        /// </summary>
        private double MaxTextSizeX(double minMarkerValue, double maxMarkerValue)
        {
            var minMarkerValueString = Convert.ToString(minMarkerValue, CultureInfo.InvariantCulture);
            var maxMarkerValueString = Convert.ToString(maxMarkerValue, CultureInfo.InvariantCulture);
            var minTextSizeInPlace = Conversion.GetTextSize(minMarkerValueString, FontSize, 1)
                .Scale(1 / Conversion.PointToMillimeter);
            var maxTextSizeInPlace = Conversion.GetTextSize(maxMarkerValueString, FontSize, 1)
                .Scale(1 / Conversion.PointToMillimeter);

            return Math.Max(minTextSizeInPlace.GetX(), maxTextSizeInPlace.GetX());
        }

        private void CreateLabels()
        {
            if (label.GetText() == "") return;
            
            // The title is placed relative to the whole chart area, not the graph area.
            chartBuilder.SetChartArea();

            pdfBuilder.ContinueCanvas().AddShape()
                .MoveTo(0, 0)
                .LineTo(chartBuilder.ChartWidth, chartBuilder.ChartHeight)
                .Set()
                .Opacity(0)
                .Build();

            double yOffset = 0;
            if (Direction == AxisDirection.X)
            {
                var textSizeInPlace = Conversion.GetTextSize(label.GetText(), FontSize, 1)
                    .Scale(1 / Conversion.PointToMillimeter);

                // The title is pushed below the tick numbers only when the axis sits at or below
                // the opposite axis's lowest marker; otherwise it sits one text height above the
                // chart origin.
                if (oppositeAxis.MinMarkerValue >= Location)
                {
                    yOffset = -FontSize / Conversion.PointToMillimeter - MarkerLength * 1.5 +
                              Location * oppositeAxis.AxisScalingFactor;
                }
                
                // Centres the title over the width left after the margin: x = (ChartWidth -
                // AxisMargin)/2 - width/2 + AxisMargin.
                pdfBuilder.ContinueCanvas().AddText()
                    .RelativeToCanvas((chartBuilder.ChartWidth - AxisMargin) / 2 - textSizeInPlace.GetX() / 2 +
                                      AxisMargin,
                        textSizeInPlace.GetY() + yOffset)
                    .Append(label.GetText())
                    .FontSize(FontSize)
                    .Color(axisColor)
                    .AddToLayer(chartBuilder.GraphMembershipGuid.ToString());
            }
            else
            {
                var textSizeInPlace = Conversion.GetTextSize(label.GetText(), FontSize, 1)
                    .Scale(1 / Conversion.PointToMillimeter);
                // Widest tick number on this axis, with the text of -markerInterval also counted,
                // so the title stays clear of the numbers.
                var maxTextSize = Math.Max(
                    MaxTextSizeX(MirrorAxis ? -MinMarkerValue : MinMarkerValue, 
                        MirrorAxis ? -MaxMarkerValue : MaxMarkerValue),
                    Conversion.GetTextSize(Convert.ToString(-markerInterval, CultureInfo.InvariantCulture), 
                        FontSize, 1).Scale(1 / Conversion.PointToMillimeter).GetX());

                if (oppositeAxis.MinMarkerValue >= Location)
                {
                    yOffset = -maxTextSize - MarkerLength * 1.5 + 
                              Location * oppositeAxis.AxisScalingFactor;
                }
                
                // The title is turned a quarter turn, centred over the height past AxisMargin, and
                // given a fixed extra offset of 3 along x.
                pdfBuilder.ContinueCanvas().AddText()
                    .RelativeToCanvas(textSizeInPlace.GetY() + yOffset + 3,
                        (chartBuilder.ChartHeight - AxisMargin) / 2 - textSizeInPlace.GetX() / 2 + 
                        AxisMargin)
                    .Append(label.GetText())
                    .Rotate(Math.PI / 2)
                    .FontSize(FontSize)
                    .Color(axisColor)
                    .AddToLayer(chartBuilder.GraphMembershipGuid.ToString());
            }
        }

        internal void CalculateScalingFactor()
        {
            // Y ticks need one text height each, while X ticks need room for the wider of the
            // second tick's number and the top number.
            double samplingLength = FontSize / Conversion.PointToMillimeter;

            if (Direction == AxisDirection.X)
            {
                var minMarkerTextBuilder = new TextStringBuilder<IAxisBuilder>(this, pdfBuilder);
                minMarkerTextBuilder.Append(MinMarkerValue + markerInterval);
                var maxTextSizeMin =
                    Conversion.GetTextSize(minMarkerTextBuilder.GetText(), FontSize, 1).Scale(1 / Conversion.PointToMillimeter);
                var maxMarkerTextBuilder = new TextStringBuilder<IAxisBuilder>(this, pdfBuilder);
                maxMarkerTextBuilder.Append(MaxMarkerValue);
                var maxTextSizeMax =
                    Conversion.GetTextSize(maxMarkerTextBuilder.GetText(), FontSize, 1).Scale(1 / Conversion.PointToMillimeter);

                samplingLength = Math.Max(maxTextSizeMin.GetX(), maxTextSizeMax.GetX());
            }

            // Number of label-sized steps that fit along the axis.
            var maxNumberOfDivisions = Math.Floor(AxisLength / samplingLength);
            
            // Signed count of intervals between zero and the low end; -7 with interval 1 gives
            // |floor(-7)| * -1 = -7.
            double firstDivisionFactor = MinMarkerValue == 0 ? 0 : 
                (int)Math.Abs(Math.Floor(MinMarkerValue / markerInterval)) *
                   (MinMarkerValue / Math.Abs(MinMarkerValue));
            
            // The same count for the high end using the ceiling; 13 gives 13, so markerDivisions
            // is 20.
            double lastDivisionFactor =  MaxMarkerValue == 0 ? 0 : 
                (int)Math.Abs(Math.Ceiling(MaxMarkerValue / markerInterval)) *
                   (MaxMarkerValue / Math.Abs(MaxMarkerValue));
            
            markerDivisions = lastDivisionFactor - firstDivisionFactor;

            var cycle = 2;
            // Multiplies the interval by 2, 2.5 and 2 in turn (1, 2, 5, 10, 20 …) until it fits.
            // For -7..13 with room for 8, interval 2 gives -4..7 (11 divisions), and interval 5
            // gives -2..3 (5 divisions), which fits.
            while (markerDivisions > maxNumberOfDivisions)
            {
                switch (cycle)
                {
                    case 2:
                        markerInterval *= 2;
                        cycle = 5;
                        break;
                    case 5:
                        markerInterval = markerInterval / 2 * 5;
                        cycle = 10;
                        break;
                    default:
                        markerInterval = markerInterval / 5 * 10;
                        cycle = 2;
                        break;
                }
                
                firstDivisionFactor = MinMarkerValue == 0 ? 0 : 
                    (int)Math.Abs(Math.Floor(MinMarkerValue / markerInterval)) *
                       (MinMarkerValue / Math.Abs(MinMarkerValue));
                
                lastDivisionFactor =  MaxMarkerValue == 0 ? 0 : 
                    (int)Math.Abs(Math.Ceiling(MaxMarkerValue / markerInterval)) *
                       (MaxMarkerValue / Math.Abs(MaxMarkerValue));
                
                markerDivisions = lastDivisionFactor - firstDivisionFactor;
            }
            
            // Re-snaps the marker range to the new interval, including locked ends.
            SetMarkerValues();

            // In that example the range becomes -10..15, giving five steps of AxisLength/5 and a
            // scaling factor of AxisLength/25 per value unit.
            markerDistance = AxisLength / markerDivisions;
            AxisScalingFactor = markerDistance / markerInterval;
        }

        /// <summary>
        /// Returns the owning chart builder to continue the fluent chain.
        /// </summary>
        public IUserChartBuilder Build()
        {
            return chartBuilder;
        }

        internal enum AxisDirection
        {
            X = 1,
            Y = 2
        }
    }
}
