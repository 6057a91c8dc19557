/*
 * Holds a vertical band of the chart between a minimum and a maximum Y value, and can absorb other
 * bands that lie close to it. Setting YMin or YMax resets the band's bounds and span. IsInside
 * widens the recorded ranges of minimums and maximums each time it accepts another band, using
 * Difference for the relative gap between two spans. The builder later fills the Guid lists with
 * layer ids, classified against the band's final ranges.
 */
using System;
using System.Collections.Generic;
using FluentPDF.ExtensionMethods;

namespace FluentPDF.Chart.Graph
{
    internal class GraphArea
    {
        internal readonly Guid GraphAreaGuid = Guid.NewGuid();
        internal List<Guid> AllOff = new List<Guid>();
        internal List<Guid> AnyOnYMin = new List<Guid>();
        internal List<Guid> AnyOnYMax = new List<Guid>();
        internal List<Guid> OutSide = new List<Guid>();
        internal List<Guid> InsideGraphArea = new List<Guid>();


        private double _yMin;
        private double _yMax;
        internal double SmallestYMinValue;
        internal double LargestYMinValue; 
        internal double LargestYMaxValue;
        internal double SmallestYMaxValue;
        internal double OriginalSpanArea;
        internal double SpanArea;

        internal double YMin
        {
            get => _yMin;

            // Each assignment collapses both YMin range ends to the new value and recomputes the
            // span from the current _yMax, undoing any widening done by IsInside. In an
            // initializer that sets YMin first, the span is only right once YMax is also set.
            set
            {
                _yMin = value;
                OriginalSpanArea = Math.Round(_yMax - _yMin, 6);
                LargestYMinValue = value.Round(6);
                SmallestYMinValue = value.Round(6);
                SpanArea = OriginalSpanArea;
            } 
        }

        internal double YMax
        {
            get => _yMax;

            set
            {
                _yMax = value;
                OriginalSpanArea = Math.Round(_yMax - _yMin, 6);
                LargestYMaxValue = value.Round(6);
                SmallestYMaxValue = value.Round(6);
                SpanArea = OriginalSpanArea;
            }
        }


        /// <summary>
        /// Accepts otherArea when the spans differ by at most tolerance (relatively) and its YMin
        /// and YMax each fall within tolerancePoints of this band's recorded ranges. For example,
        /// with this band at 0..10 and tolerance 0.1, tolerancePoints is 1; another band at
        /// 0.5..10.2 has a relative difference of 0.03, so it passes, and SpanArea becomes 10.2 - 0
        /// = 10.2.
        /// </summary>
        public bool IsInside(GraphArea otherArea, double tolerance)
        {
            var tolerancePoints = Math.Abs(SpanArea * tolerance).Round(6);

            if (Difference(SpanArea, otherArea.SpanArea) <= tolerance.Round(3) &&
                LargestYMinValue - tolerancePoints < otherArea.YMin &&
                SmallestYMinValue + tolerancePoints > otherArea.YMin &&
                LargestYMaxValue - tolerancePoints < otherArea.YMax &&
                SmallestYMaxValue + tolerancePoints > otherArea.YMax)
            {
                if (otherArea.YMax > LargestYMaxValue)
                {
                    LargestYMaxValue = otherArea.YMax;
                }

                if (otherArea.YMax < SmallestYMaxValue)
                {
                    SmallestYMaxValue = otherArea.YMax;
                }

                if (otherArea.YMin < SmallestYMinValue)
                {
                    SmallestYMinValue = otherArea.YMin;
                }

                if (otherArea.YMin > LargestYMinValue)
                {
                    LargestYMinValue = otherArea.YMin;
                }

                SpanArea = Math.Round(LargestYMaxValue - SmallestYMinValue, 6);

                return true;
            }
            return false;
        }

        private double Difference(double number1, double number2)
        {
            var max = Math.Max(number1, number2);
            var min = Math.Min(number1, number2);

            // Divides by the larger value, so 10 and 9.7 give 0.03; two zero spans give 0/0, which
            // is NaN and is reported as 0.
            var difference = (max - min) / Math.Abs(max);
            return double.IsNaN(difference) ? 0 : difference;
        }
    }
}
