/*
 * Holds one cubic piece a + b x + c x^2 + d x^3, meant for x between XMin and XMax. It evaluates
 * the piece, its slope, evenly spaced x samples and points. x is used unshifted, in the same form
 * CubicSplineInterpolation solves for. It also measures slope error against a given function and
 * hands itself to a converter for Bezier control points.
 */
using System;
using System.Collections.Generic;
using FluentPDF.Common;
using FluentPDF.Mathematical.Converter;

namespace FluentPDF.Mathematical.Spline
{
    internal class SplineFunction
    {
        public double a { get; set; }
        public double b { get; set; }
        public double c { get; set; }
        public double d { get; set; }
        public double XMin { get; set; }
        public double XMax { get; set; }

        public double GetYAt(double x)
        {
            return a + b * x + c * Math.Pow(x, 2) + d * Math.Pow(x, 3);
        }

        public double FirstDerivativeMin()
        {
            return FirstDerivative(XMin);
        }

        /// <summary>
        /// Calculates absolute percent difference of the derivatives at the endpoints of the spline function.
        /// </summary>
        public double AbsolutePercentDifferenceDerivativeAtEndPoints(Func<double, double> function)
        {
            // Starts at 0, so the result is never negative; each end contributes |exact - spline|
            // / |exact| * 100 and the larger one is returned. For example, an exact slope of 2 and
            // a spline slope of 1.9 give 5. An exact slope of 0 makes the division produce
            // Infinity or NaN.
            var derivativeMax = 0.0;
            var derivativeExactMin = FunctionCalculator.FirstDerivative(function, XMin);
            var derivativeExactMax = FunctionCalculator.FirstDerivative(function, XMax);

            derivativeMax = Math.Max(Math.Abs((derivativeExactMin - FirstDerivativeMin()) / derivativeExactMin * 100),
                derivativeMax);
            derivativeMax = Math.Max(Math.Abs((derivativeExactMax - FirstDerivativeMax()) / derivativeExactMax * 100),
                derivativeMax);
            return derivativeMax;
        }

        public double FirstDerivativeMax()
        {
            return FirstDerivative(XMax);
        }

        public double FirstDerivative(double x)
        {
            // Term-by-term derivative of GetYAt.
            return b + 2 * c * x + 3 * d * Math.Pow(x, 2);
        }

        public IEnumerable<PdfPoint> ConvertToBezierControlPoints()
        {
            var converter = new SplineFunctionToBezierCurveConverter(this);
            return converter.GetControlPoints();
        }

        public List<double> XValues(int numberOfSplits)
        {
            var results = new List<double>();

            // Yields numberOfSplits evenly spaced values from XMin, stopping one step short of
            // XMax; for example, XMin 0, XMax 2 and 4 splits give 0, 0.5, 1 and 1.5. Zero or
            // negative splits give an empty list.
            var interval = GetXLength() / numberOfSplits;
            for (var i = 0; i < numberOfSplits; i++)
            {
                results.Add(XMin + interval * i);
            }

            return results;
        }

        public PdfPoint GetPoint(double x)
        {
            return new PdfPoint(x, GetYAt(x));
        }

        public double GetXLength()
        {
            return XMax - XMin;
        }
    }
}
