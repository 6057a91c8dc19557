/*
 * Numeric searches on a function f of one variable. DerivedSecantMethod runs secant steps on the
 * numeric slope of f to find a point where the slope is near zero. OriginalSecantMethod runs
 * secant steps on f to find where f reaches a target value. GetPeaksFromFunction splits a range
 * into equal segments, starts DerivedSecantMethod from each one, and keeps the highest and lowest
 * found values that lie strictly inside the range and beyond the endpoint values. Both searches
 * return NaN when maxSteps pass without success, and throw when the two start points are equal.
 */
using System;
using FluentPDF.Common;
using FluentPDF.Mathematical;

namespace FluentPDF.Chart
{
    public class SecantMethod
    {
        public static double DerivedSecantMethod(double x0, double x1, Func<double, double> f,
            double tolerance = 0.000001, int maxSteps = 100)
        {
            if (x1 - x0 == 0)
            {
                throw new DivideByZeroException(
                    "the two points provided for the secant method, are so similar, that I cannot determine a slope, or the slope is vertical");
            }

            // Central differences: slope ≈ (f(x + h) − f(x − h)) / 2h, with h = tolerance.
            var yx0 = (f((x0 + tolerance)) - f((x0 - tolerance))) / (tolerance * 2);
            var yx1 = (f((x1 + tolerance)) - f((x1 - tolerance))) / (tolerance * 2);
            // Secant step toward a zero slope. Example for f = x² (slope 2x), x0 = 1, x1 = 2: the
            // slopes are 2 and 4, so x2 = 2 − 1 / 2 * 4 = 0. The loop then finds slope 0 there and
            // returns 0.
            var x2 = (x1) - ((x1 - x0) / (yx1 - yx0) * (yx1));
            for (int i = 0; i < maxSteps; i++)
            {
                x0 = x1;
                yx0 = yx1;

                x1 = x2;
                yx1 = FunctionCalculator.FirstDerivative(f, x1, tolerance);
                // The tolerance does double duty: it is the difference step and also the slope
                // threshold for stopping.
                if (Math.Abs(yx1) <= tolerance)
                {
                    return x1;
                }

                x2 = (x1) - ((x1 - x0) / (yx1 - yx0) * (yx1));
            }

            return double.NaN;
        }

        public static double OriginalSecantMethod(double x0, double x1, Func<double, double> f,
            double tolerance = 0.00000001, int maxSteps = 100, double yIntersectionValue = 0)
        {
            if (x1 - x0 == 0)
            {
                throw new DivideByZeroException(
                    "the two points provided for the secant method, are so similar, that I cannot determine a slope, or the slope is vertical");
            }

            var yx0 = f(x0);
            var yx1 = f(x1);
            // Either start point already within tolerance of the target is returned with no
            // iteration.
            if (Math.Abs(yx0 - yIntersectionValue) <= tolerance)
            {
                return x0;
            }

            if (Math.Abs(yx1 - yIntersectionValue) <= tolerance)
            {
                return x1;
            }

            // Secant step to the target. Example: f = 2x, target 4, x0 = 0, x1 = 1: f gives 0 and
            // 2, so x2 = 1 + 1 / 2 * (4 − 2) = 2.
            var x2 = (x1) + ((x1 - x0) / (yx1 - yx0) * (yIntersectionValue - yx1));
            for (int i = 0; i < maxSteps; i++)
            {
                x0 = x1;
                yx0 = yx1;
                x1 = x2;
                yx1 = f(x2);
                if (Math.Abs(yx0 - yIntersectionValue) <= tolerance)
                {
                    return x1;
                }

                x2 = (x1) + ((x1 - x0) / (yx1 - yx0) * (yIntersectionValue - yx1));
            }

            return double.NaN;
        }

        /// <summary>
        /// Estimate of max and min in a function.
        /// </summary>
        /// <param name="startX"></param>
        /// <param name="endX"></param>
        /// <param name="f"></param>
        /// <param name="divisions"></param>
        /// <returns>An array=[max,min] of the estimated peaks. An entry is null when no peak beyond the end values was found</returns>
        public static PdfPoint[] GetPeaksFromFunction(double startX, double endX, Func<double, double> f,
            int divisions = 10)
        {
            // Endpoints may come in either order.
            var lowerX = Math.Min(startX, endX);
            var upperX = Math.Max(startX, endX);
            // The loop runs divisions + 1 times. For [0, 10] with 10 divisions the segment starts
            // are 0, 1, …, 10, and the last segment lies past upperX.
            var divideInto = (upperX - lowerX) / divisions;

            var yStart = f(lowerX);
            var yend = f(upperX);
            // A NaN endpoint takes the other endpoint's value. If both are NaN, maxY and minY are
            // NaN, every comparison below is false, and both results stay null.
            if (double.IsNaN(yStart))
            {
                yStart = yend;
            }

            if (double.IsNaN(yend))
            {
                yend = yStart;
            }

            // A found point counts only if it is above the higher endpoint value or below the
            // lower one.
            var minY = Math.Min(yStart, yend);
            var maxY = Math.Max(yStart, yend);

            PdfPoint max = null;
            PdfPoint min = null;

            for (int i = 0; i <= divisions; i++)
            {
                var x0 = lowerX + divideInto * i;
                var x1 = x0 + divideInto;
                var estimatePeak = DerivedSecantMethod(x0, x1, f);

                // Strict bounds reject start points that land exactly on the ends. A NaN result
                // also fails both comparisons.
                if (estimatePeak > lowerX && estimatePeak < upperX)
                {
                    var estimatePeakY = f(estimatePeak);
                    // Because of else-if, a single found point updates either the max or the min,
                    // never both.
                    if (estimatePeakY > maxY)
                    {
                        maxY = estimatePeakY;
                        max = new PdfPoint(estimatePeak, estimatePeakY);
                    }
                    else if (estimatePeakY < minY)
                    {
                        minY = estimatePeakY;
                        min = new PdfPoint(estimatePeak, estimatePeakY);
                    }
                }
            }

            return new PdfPoint[] { max, min };
        }
    }
}
