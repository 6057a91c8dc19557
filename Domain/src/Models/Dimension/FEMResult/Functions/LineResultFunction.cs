/*
 * Provides formulas for a value that varies linearly between two positions. They give the area and
 * first moment over a window, and the end values, eccentricity and peak pressures of a linear or
 * triangular distribution with the same resultant and moment. FEMResult sums Resultant and
 * ResultantMoment over its segments, divides by the window length, and passes those means to the
 * other methods.
 */
using System;

namespace Domain.Models.Dimension.FEMResult.Functions
{
    public class LineResultFunction
    {
        public static double Resultant(double x1, double x2, double force1, double force2, double y1, double y2)
        {
            // Clamps the window into the segment, assuming x1 <= x2; a window wholly outside
            // collapses onto one end and has zero length. Example: segment 0 to 4 with values 0 to
            // 8 and window 1 to 3 gives end values 2 and 6 and an area of (2 + 6) * 2 / 2 = 8.
            var newX1 = Math.Min(Math.Max(x1, y1), x2);
            var newX2 = Math.Min(Math.Max(x1, y2), x2);
            var forceNewX1 = InterpolationValue(x1, x2, force1, force2, newX1);
            var forceNewX2 = InterpolationValue(x1, x2, force1, force2, newX2);

            var length = newX2 - newX1;
            return (forceNewX2 + forceNewX1) * length / 2;
        }

        public static double InterpolationX(double x1, double x2, double value1, double value2, double value)
        {
            // Nearly equal values have no single answer, so x1 is returned.
            if (Math.Abs(value2 - value1) < 0.00001) return x1;
            return x1 + (x2 - x1) * (value - value1) / (value2 - value1);
        }

        public static double ResultantMoment(double x1, double x2, double force1, double force2, double y1, double y2)
        {
            var newX1 = Math.Min(Math.Max(x1, y1), x2);
            var newX2 = Math.Min(Math.Max(x1, y2), x2);
            var forceNewX1 = InterpolationValue(x1, x2, force1, force2, newX1);
            var forceNewX2 = InterpolationValue(x1, x2, force1, force2, newX2);
            var length = newX2 - newX1;

            // Splits the clipped trapezoid into a rectangle acting at its centre and a triangle
            // acting at two thirds of its width, both measured from y1. With the example above
            // this gives 4 + 16/3 = 28/3.
            return forceNewX1 * length * (newX1 - y1 + length / 2) + (forceNewX2 - forceNewX1) * length * (newX1 - y1 + 2 * length / 3) / 2;
        }

        public static double Trapeze1(double resultant, double resultantMoment, double y1, double y2)
        {
            return 2 * resultant - Trapeze2(resultant, resultantMoment, y1, y2);
        }

        public static double Trapeze2(double resultant, double resultantMoment, double y1, double y2)
        {
            var length = y2 - y1;
            // With mean intensity R and mean moment M about the left end, the right end of a
            // linear distribution is 6M/L - 2R. Trapeze1 then gives the left end so that the two
            // ends average to R.
            return (6 * resultantMoment / length) - (2 * resultant);
        }

        public static double Eccentricity(double resultant, double resultantMoment, double y1, double y2)
        {
            var length = y2 - y1;

            //Divide by 0 Problem
            if (resultant == 0)
            {
                //0/0 is not defined then eccentricity is 0
                if (resultantMoment == 0) return 0;

                return resultantMoment > 0 ? Double.PositiveInfinity : Double.NegativeInfinity;
            }

            // Distance of the resultant from the window's midpoint, positive toward y2.
            return resultantMoment / resultant - length / 2;
        }

        public static double Plastic(double resultant, double resultantMoment, double y1, double y2)
        {
            var eccentricity = Eccentricity(resultant, resultantMoment, y1, y2);
            var length = y2 - y1;

            var sigma = length - 2 * Math.Abs(eccentricity);
            if(EccentricityNotOK(eccentricity, length) || resultantMoment/resultant<0) return Double.PositiveInfinity;
            // Spreads the total force uniformly over a width of length - 2|e| centred on the
            // resultant; for R = 4, L = 2 and e = 0.5 the width is 1 and the result is 8.
            return resultant * length / sigma;
        }

        public static bool EccentricityNotOK(double eccentricity, double length)
        {
            // Lets the eccentricity pass half the length by up to 0.0001 before rejecting it.
            return Math.Abs(eccentricity)-0.0001 > length / 2;
        }

        public static double Elastic1(double resultant, double resultantMoment, double y1, double y2)
        {
            var eccentricity = Eccentricity(resultant, resultantMoment, y1, y2);
            var length = y2 - y1;
            //Not Allowed
            if (EccentricityNotOK(eccentricity, length) || resultantMoment / resultant < 0) return Double.PositiveInfinity;

            //Eccentricity is big and Trapeze left is 0
            if (eccentricity >= length / 6) return 0;

            //Eccentricity is negative and Trapeze1 is biggest value
            if (eccentricity <= -length / 6)
            {
                // A triangle whose base is three times the distance from the left end to the
                // resultant. For R = 4, L = 2 and e = -0.5 that base is 1.5 and the peak is 2 * 4
                // * 2 / 1.5, about 10.67.
                var sigma = 3 * (length - (length / 2 - eccentricity));
                return 2 * resultant * length / sigma;
            }

            //Eccentricity is between -length/6 and length/6
            return Trapeze1(resultant, resultantMoment, y1, y2);
        }

        public static double Elastic2(double resultant, double resultantMoment, double y1, double y2)
        {
            var eccentricity = Eccentricity(resultant, resultantMoment, y1, y2);
            var length = y2 - y1;
            //Not Allowed
            if (EccentricityNotOK(eccentricity, length) || resultantMoment / resultant < 0) return Double.PositiveInfinity;

            //Eccentricity is big and Trapeze right is biggest value
            if (eccentricity >= length / 6)
            {
                // Mirror of the Elastic1 triangle: the base is three times the distance from the
                // resultant to the right end.
                var sigma = 3 * (length - (length / 2 + eccentricity));
                return 2 * resultant * length / sigma;
            }

            // Eccentricity is negative and Trapeze2 is 0
            if (eccentricity <= -length / 6) return 0;

            //Eccentricity is between -length/6 and length/6
            return Trapeze2(resultant, resultantMoment, y1, y2);
        }

        private static double InterpolationValue(double x1, double x2, double value1, double value2, double x)
        {
            // A zero-length segment has no slope, so its first value is used.
            if (Math.Abs(x2 - x1) < 0.00001) return value1;
            return value1 + (value2 - value1) * (x - x1) / (x2 - x1);
        }
    }
}
