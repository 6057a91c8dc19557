/*
 * Collects title settings through fluent calls that return the same builder, then draws the chart
 * title when Create runs. Location and FontStyle return this object under narrower interfaces, and
 * Build hands control back to the chart builder. Create places a text box relative to the axis
 * lengths and margin, pulling it inward when inside the graph boundary and pushing it past the
 * axes when outside. It then paints a semi-opaque white box with the text over it. Nothing is
 * drawn unless IsVisible(true) was called.
 */
using System;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text.Unicode;

namespace FluentPDF.Chart.Layout
{
    internal class TitleBuilder : UnicodeTextBuilder<ITitleBuilder>, ITitleBuilder, IBoundaryPlacement<ITitleBuilder>, IFontStyleBuilder<ITitleBuilder>
    {
        private readonly IPdfBuilder pdfBuilder;
        private bool showTitle;
        private float fontSize = 8;
        private LocationRectangle titleLocation;
        private bool insideGraphBoundary;
        private readonly ChartBuilder chartBuilder;
        private Color titleColor;

        public TitleBuilder(IPdfBuilder pdfBuilder, ChartBuilder chartBuilder)
        {
            PdfBuilder = pdfBuilder;
            this.pdfBuilder = pdfBuilder;
            this.chartBuilder = chartBuilder;
        }

        public IBoundaryPlacement<ITitleBuilder> Location() => this;
        public IFontStyleBuilder<ITitleBuilder> FontStyle() => this;

        public ITitleBuilder IsVisible(bool show)
        {
            showTitle = show;
            return this;
        }

        public ITitleBuilder InsideGraphBoundary(LocationRectangle location)
        {
            insideGraphBoundary = true;
            titleLocation = location;
            return this;
        }
        public ITitleBuilder OutsideGraphBoundary(LocationRectangle location)
        {
            insideGraphBoundary = false;
            titleLocation = location;
            return this;
        }

        public IUserChartBuilder Build() => chartBuilder;

        public ITitleBuilder Color(Color color)
        {
            titleColor = color;
            return this;
        }

        public ITitleBuilder FontSize(double fontSize)
        {
            this.fontSize = (float) fontSize;
            return this;
        }

        public void Create()
        {
            if (!showTitle)
            {
                return;
            }

            // Runs before the axis margin and lengths below are read.
            chartBuilder.SetChartArea();

            var margin = chartBuilder.AxisSelectorBuilder.XAxis.AxisMargin;
            var width = chartBuilder.AxisSelectorBuilder.XAxis.AxisLength;
            var height = chartBuilder.AxisSelectorBuilder.YAxis.AxisLength;
            var xMargin = 0.0;
            var text = chartBuilder.ChartTitle;
            var titleSize = Conversion.GetTextSize(text, fontSize, 1).Scale(1 / Conversion.PointToMillimeter);
            // With xMargin fixed at 0, the box is exactly the measured text size.
            var titleWidth = 2 * xMargin + titleSize.GetX();
            var titleHeight = 2 * xMargin + titleSize.GetY();

            // Inside the boundary, the title is pulled 3 units further in from the edge it is
            // aligned to.
            var offset = 0;
            if (insideGraphBoundary)
            {
                offset = 3; //Create separation line and it will wrap too close with the axis
            }

            // The box starts centred. Example: margin 10, width 100, titleWidth 20 puts x at 50.
            // Left then subtracts 30 and 10 to reach 10, and Right adds the same to reach 90, so
            // the box ends at 110, which is margin + width. With offset 3 the results are 13 and
            // 87. Top and Bottom work the same way, putting y at margin + height - titleHeight -
            // offset or at margin + offset.
            var titlePosition = new PdfPoint(margin + (width - titleWidth) / 2, margin + (height - titleHeight) / 2);
            var xTitleMargin = new PdfPoint(width / 2 - titleWidth / 2 - margin - offset, 0);
            var yTitleMargin = new PdfPoint(0, height / 2 - titleHeight / 2 - offset);
            // Locations are matched by substring of their name, so a name containing both Top and
            // Left applies both shifts. A name containing neither word for an axis leaves the box
            // centred on that axis.
            if (titleLocation.ToString().Contains("Left"))
            {
                titlePosition.Subtract(xTitleMargin).Subtract(new PdfPoint(margin, 0));
            }

            if (titleLocation.ToString().Contains("Right"))
            {
                titlePosition.Add(xTitleMargin).Add(new PdfPoint(margin, 0));
            }

            if (titleLocation.ToString().Contains("Top"))
            {
                titlePosition.Add(yTitleMargin);
            }

            if (titleLocation.ToString().Contains("Bottom"))
            {
                titlePosition.Subtract(yTitleMargin);
            }

            // Outside on the left, the box moves one more margin leftward, from 10 to 0 in the
            // example above.
            xTitleMargin = new PdfPoint(margin, 0);
            //Title in outside at left with axis but not inside title can't overlap with axis (depends of the chartBuilder.axisBuilder.AxisMargin)
            if (!insideGraphBoundary && titleLocation.ToString().Contains("Left"))
            {
                titlePosition.Subtract(xTitleMargin);
            }

            // Outside at the top or bottom, the box moves by its own height plus 2, so it sits
            // fully beyond the axis edge instead of over it. For the top, it also rises by
            // XAxis.FontSize when YAxis.Location equals YAxis.MaxMarkerValue.
            yTitleMargin = new PdfPoint(0, titleHeight + 2);
            //Title in outside at Top with axis but not inside title can't overlap with axis (depends of the chartBuilder.axisBuilder.AxisMargin and height)
            if (!insideGraphBoundary && titleLocation.ToString().Contains("Top"))
            {
                titlePosition.Add(yTitleMargin);
                if (chartBuilder.AxisSelectorBuilder.YAxis.Location == chartBuilder.AxisSelectorBuilder.YAxis.MaxMarkerValue)
                {
                    titlePosition.Add(new PdfPoint(0, chartBuilder.AxisSelectorBuilder.XAxis.FontSize));
                }
            }

            if (!insideGraphBoundary && titleLocation.ToString().Contains("Bottom"))
            {
                titlePosition.Subtract(yTitleMargin);
            }

            // The box is painted before the text at the same origin, so the text lies over a white
            // fill at opacity 0.8 that dims whatever is behind the title.
            pdfBuilder.ContinueCanvas().AddShape()
                .MoveTo(titlePosition.GetX(), titlePosition.GetY())
                .LineTo(titlePosition.GetX(), titlePosition.GetY() + titleHeight)
                .LineTo(titlePosition.GetX() + titleWidth, titlePosition.GetY() + titleHeight)
                .LineTo(titlePosition.GetX() + titleWidth, titlePosition.GetY())
                .Close()
                .Set()
                .Opacity(0.8)
                .Fill(Enum.Color.White)
                .Build()
                .AddText()
                .RelativeToCanvas(titlePosition.GetX(), titlePosition.GetY())
                .Append(text).Color(titleColor)
                .FontSize(fontSize)
                .Build();
        }
    }
}
