/*
 * Computes the population standard deviation: the square root of the mean squared difference from
 * the average, dividing by the count rather than count minus one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.ExtensionMethods
{
    using Math = System.Math;
    public static class DoubleListExtensionMethods
    {
        public static double StandardDeviation(this IEnumerable<double> values)
        {
            var doubleList = values.ToList();
            // Average throws InvalidOperationException on an empty sequence, so the division is
            // never reached with a zero count.
            var avg = doubleList.Average();

            var listCount = doubleList.Count;

            var sumOfSquaresOfDifferences = 0d;

            foreach (var input in doubleList)
            {
                sumOfSquaresOfDifferences += Math.Pow(input - avg, 2);
            }

            return Math.Sqrt(sumOfSquaresOfDifferences / listCount);
        }
    }
}
