/*
 * Builds and solves a linear system for a piecewise cubic through an ordered list of points, with
 * one cubic per pair of neighbouring points. The constructor fills a square augmented matrix row
 * by row. The shared rowIndex moves through the value, first-derivative, second-derivative and
 * boundary equations in that order. It then reduces the matrix and reads the last column of each
 * row as one unknown. Every four consecutive unknowns are one segment's x^3, x^2, x and constant
 * coefficients, and each group becomes a SplineFunction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.Mathematical.Spline
{
    /// <summary>
    /// works only when three points or more
    /// </summary>
    internal class CubicSplineInterpolation
    {
        /// <summary>
        /// Four unknowns per segment; for example 3 points give 2 segments, so 8 unknowns and an 8
        /// by 9 matrix.
        /// </summary>
        private readonly int solutionSize;

        // use this form x^3, x^2, x, c each row is one x^3,x^2,x,c
        private double[][] array;

        /// <summary>
        /// Next row to fill; each equation builder starts writing here and leaves it past its last
        /// row, so the builders only line up when called in the constructor's order.
        /// </summary>
        private int rowIndex;
        private readonly List<PdfPoint> splinePoints;
        private readonly IList<double> coefficients;
        private readonly List<SplineFunction> splineFunctions;

        public CubicSplineInterpolation(SplinePoints fixedPoints, SplineCondition splineCondition)
        {
            splinePoints = fixedPoints.Points;
            rowIndex = 0;
            solutionSize = (splinePoints.Count - 1) * 4;
            InitializeArray();
            PointEquations();
            FirstDerivative();
            SecondDerivative();
            BoundaryConditions(splineCondition);
            // The return value is not used; the coefficients are read back from array itself, so
            // the solution has to end up in each row's last column, in unknown order.
            ToReducedRowEchelonForm.Convert(array);
            GetSplineFunctions();
            // Must be set before ExtractSplineFunctions, which reads coefficients.
            coefficients = Coefficient();
            splineFunctions = ExtractSplineFunctions();
        }

        public IEnumerable<SplineFunction> GetSplineFunctions()
        {
            return splineFunctions;
        }

        private List<SplineFunction> ExtractSplineFunctions()
        {
            var splineFunctions = new List<SplineFunction>();

            // Steps by four because unknowns i..i+3 belong to segment i/4 in the order x^3, x^2,
            // x, constant, which is d, c, b, a; e.g. i = 4 is segment 1, from point 1 to point 2.
            for (var i = 0; i < coefficients.Count; i += 4)
            {
                var splineFunction = new SplineFunction
                {
                    d = coefficients[i],
                    c = coefficients[i + 1],
                    b = coefficients[i + 2],
                    a = coefficients[i + 3],
                    XMin = splinePoints[i / 4].GetX(),
                    XMax = splinePoints[i / 4 + 1].GetX()
                };
                splineFunctions.Add(splineFunction);
            }

            return splineFunctions;
        }

        private IList<double> Coefficient()
        {
            // After reduction, the last entry of row k is unknown k, so the list follows the
            // matrix column order.
            return array.Select(t => t.Last()).ToList();
        }

        private void InitializeArray()
        {
            array = new double[solutionSize][];
            for (var i = 0; i < solutionSize; i++)
            {
                // The extra column holds the right-hand side; new arrays start at zero, so every
                // coefficient an equation does not set stays 0.
                var columns = new double[solutionSize + 1];
                for (var j = 0; j <= solutionSize; j++)
                {
                    array[i] = columns;
                }
            }
        }

        private void PointEquations()
        {
            var counter = 0;
            // Two rows per segment: the cubic of segment counter must pass through its left point
            // and its right point, and only that segment's four columns are filled.
            while (counter < splinePoints.Count - 1)
            {
                var point = splinePoints[counter];
                var secondPoint = splinePoints[counter + 1];
                array[rowIndex][counter * 4] = Math.Pow(point.GetX(), 3);
                array[rowIndex][counter * 4 + 1] = Math.Pow(point.GetX(), 2);
                array[rowIndex][counter * 4 + 2] = point.GetX();
                array[rowIndex][counter * 4 + 3] = 1;
                array[rowIndex][solutionSize] = point.GetY();

                rowIndex++;

                array[rowIndex][counter * 4] = Math.Pow(secondPoint.GetX(), 3);
                array[rowIndex][counter * 4 + 1] = Math.Pow(secondPoint.GetX(), 2);
                array[rowIndex][counter * 4 + 2] = secondPoint.GetX();
                array[rowIndex][counter * 4 + 3] = 1;
                array[rowIndex][solutionSize] = secondPoint.GetY();
                counter++;
                rowIndex++;
            }
        }

        private void FirstDerivative()
        {
            var counter = 0;

            // One row per interior point: the slope of segment counter at the shared point minus
            // the slope of the next segment there equals 0, since the right-hand side stays 0.
            // Column counter*4+4 is the next segment's x^3 column.
            while (counter < splinePoints.Count - 2)
            {
                var point = splinePoints[counter + 1];
                // The derivative of d x^3 + c x^2 + b x + a is 3x^2 d + 2x c + b, so the constant
                // column stays 0.
                array[rowIndex][counter * 4] = 3 * Math.Pow(point.GetX(), 2);
                array[rowIndex][counter * 4 + 1] = 2 * point.GetX();
                array[rowIndex][counter * 4 + 2] = 1;

                array[rowIndex][counter * 4 + 4] = -3 * Math.Pow(point.GetX(), 2);
                array[rowIndex][counter * 4 + 5] = -2 * point.GetX();
                array[rowIndex][counter * 4 + 6] = -1;
                counter++;
                rowIndex++;
            }
        }

        private void SecondDerivative()
        {
            var counter = 0;
            // Same layout as FirstDerivative but for the second derivative 6x d + 2c, so the
            // curvature also agrees at each interior point.
            while (counter < splinePoints.Count - 2)
            {
                var point = splinePoints[counter + 1];

                array[rowIndex][counter * 4] = 6 * point.GetX();
                array[rowIndex][counter * 4 + 1] = 2;

                array[rowIndex][counter * 4 + 4] = -6 * point.GetX();
                array[rowIndex][counter * 4 + 5] = -2;
                counter++;
                rowIndex++;
            }
        }

        /// <summary>
        /// Supplies the last two rows, giving 2(n-1) + 2(n-2) + 2 = 4(n-1) = solutionSize rows for
        /// n points; any other enum value throws.
        /// </summary>
        private void BoundaryConditions(SplineCondition splineCondition)
        {
            switch (splineCondition)
            {
                case SplineCondition.Natural:
                    NaturalBoundary();
                    break;
                case SplineCondition.Quadratic:
                    QuadraticSpline();
                    break;
                case SplineCondition.NotAKnot:
                    NotAKnotBoundary();
                    break;
                case SplineCondition.Periodic:
                    PeriodicBoundary();
                    break;
                default:
                    throw new Exception("Not valid type");
            }
        }

        private void QuadraticSpline()
        {
            // Sets the x^3 coefficient of the first segment (column 0) and of the last segment
            // (column solutionSize - 4) to 0, so both end pieces become quadratics.
            array[rowIndex++][0] = 1;

            array[rowIndex++][solutionSize - 4] = 1;
        }

        private void NotAKnotBoundary()
        {
            // The first row makes d of segments 0 and 1 equal and the second row does the same for
            // the last two segments, so the third derivative 6d is continuous at the second point
            // and at the second-to-last point.
            array[rowIndex][0] = 1;
            array[rowIndex++][4] = -1;

            array[rowIndex][solutionSize - 8] = 1;
            array[rowIndex][solutionSize - 4] = -1;
        }

        private void PeriodicBoundary()
        {
            // The slope of segment 0 at the first x must equal the slope of the last segment at
            // the last x; the following row does the same for the second derivative.
            array[rowIndex][0] = 3 * Math.Pow(splinePoints[0].GetX(), 2);
            array[rowIndex][1] = 2 * splinePoints[0].GetX();
            array[rowIndex][2] = 1;
            array[rowIndex][solutionSize - 4] = -3 * Math.Pow(splinePoints.Last().GetX(), 2);
            array[rowIndex][solutionSize - 4 + 1] = -2 * splinePoints.Last().GetX();
            array[rowIndex++][solutionSize - 4 + 2] = -1;

            array[rowIndex][0] = 6 * splinePoints[0].GetX();
            array[rowIndex][1] = 2;
            array[rowIndex][solutionSize - 4] = -6 * splinePoints.Last().GetX();
            array[rowIndex][solutionSize - 4 + 1] = -2;
        }

        private void NaturalBoundary()
        {
            // The second derivative 6x d + 2c is set to 0 for segment 0 at the first x and for the
            // last segment at the last x.
            array[rowIndex][0] = 6 * splinePoints[0].GetX();
            array[rowIndex++][1] = 2;

            array[rowIndex][solutionSize - 4] = 6 * splinePoints.Last().GetX();
            array[rowIndex][solutionSize - 4 + 1] = 2;
        }
    }
}
