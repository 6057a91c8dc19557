using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.Mathematical.Spline;

namespace FluentPDF.Mathematical.Converter
{
    internal class FunctionConverter
    {
        private Func<double, double> functionToConvert;
        private double xMinFunction;
        private double xMaxFunction;
        private double tolerance;

        private double minimumSplineSize;
        private double maximumSplineSize;

        public IEnumerable<SplineFunction> ToSplines(Func<double, double> function, double xMin, double xMax)
        {
            functionToConvert = function;
            var xInterval = (xMax - xMin) / 10000000;
            for (var i = xMin; i < xMax; i += xInterval)
            {
                var y = function(i);
                if (!double.IsNaN(y) && !double.IsInfinity(y))
                {
                    xMinFunction = i;
                    break;
                }
            }

            xMaxFunction = xMax;
            var splineFunctions = new List<SplineFunction>();

            tolerance = MaximumDelta();

            minimumSplineSize = Math.Abs((xMaxFunction - xMinFunction) / 100);

            var firstSpline = FirstSpline();
            while (true)
            {
                maximumSplineSize = firstSpline.GetXLength() * 1.50;
                splineFunctions.Add(firstSpline);

                if (xMax < firstSpline.XMax)
                    break;

                var xMinNext = xMax + Math.Abs(xMax - xMin) * 0.05;
                var xMiddle = (xMinNext + firstSpline.XMax) / 2;
                var firstPoints = new List<PdfPoint>
                {
                    firstSpline.GetPoint(firstSpline.XMin),
                    firstSpline.GetPoint(firstSpline.XMax),
                    new PdfPoint(xMiddle, functionToConvert(xMiddle)),
                    new PdfPoint(xMinNext, functionToConvert(xMinNext))
                };
                firstSpline = CenterSpline(firstPoints);
            }

            var lastSpline = splineFunctions.Last();
            lastSpline.XMax = xMax;
            if (lastSpline.XMax < lastSpline.XMin)
                splineFunctions.RemoveAt(splineFunctions.Count - 1);
            return splineFunctions;
        }

        private double MaximumDelta()
        {
            var step = (xMaxFunction - xMinFunction) / 100;
            var min = double.MaxValue;
            var max = double.MinValue;

            for (var i = 0; i < 100; i++)
            {
                var x = xMinFunction + step * i;
                min = Math.Min(min, functionToConvert(x));
                max = Math.Max(max, functionToConvert(x));
            }

            return (max - min) * Math.Pow(10, -3);
        }

        private SplineFunction FirstSpline()
        {
            var first = true;
            var tryAgain = true;
            SplineFunction spline = null;
            var points = GetPointsBetween(xMinFunction, xMaxFunction);

            while (tryAgain)
            {
                if (!first)
                    points = GetPointsBetween(spline.XMin, spline.XMax);
                var cubicSplineInterpolation =
                    new CubicSplineInterpolation(new SplinePoints(points), SplineCondition.NotAKnot);
                spline = cubicSplineInterpolation.GetSplineFunctions().First();

                var angle = CompareCurves.LeastSquare(spline, functionToConvert);
                tryAgain = tolerance < angle && minimumSplineSize < spline.GetXLength();
                first = false;
            }

            return spline;
        }

        private SplineFunction CenterSpline(IList<PdfPoint> points)
        {
            var first = true;
            var tryAgain = true;
            SplineFunction spline = null;

            while (tryAgain)
            {
                if (!first)
                {
                    var xValue = new PdfLineSegment(points[1], points[2]).GetCenter().GetX();
                    points[3] = points[2];
                    points[2] = new PdfPoint(xValue, functionToConvert(xValue));
                }

                var cubicSplineInterpolation =
                    new CubicSplineInterpolation(new SplinePoints(points), SplineCondition.NotAKnot);
                spline = cubicSplineInterpolation.GetSplineFunctions().ToList()[1];
                var midPointAngle = CompareCurves.Absolute(spline, functionToConvert);
                tryAgain = (tolerance < midPointAngle ||
                            0.001 < spline.AbsolutePercentDifferenceDerivativeAtEndPoints(functionToConvert)) &&
                           (minimumSplineSize < spline.GetXLength() || maximumSplineSize < spline.GetXLength());

                first = false;
            }

            return spline;
        }

        public List<PdfPoint> GetPointsBetween(double xMin, double xMax)
        {
            var xFirstThird = 1.0 / 3.0 * (2 * xMin + xMax);
            var xSecondThird = 1.0 / 3.0 * (xMin + 2 * xMax);
            var pdfPoints = new List<PdfPoint>
            {
                new PdfPoint(xMin, functionToConvert(xMin)),
                new PdfPoint(xFirstThird, functionToConvert(xFirstThird)),
                new PdfPoint(xSecondThird, functionToConvert(xSecondThird)),
                new PdfPoint(xMax, functionToConvert(xMax))
            };

            return pdfPoints;
        }
    }
}
