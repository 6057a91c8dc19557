/*
 * Measures how far two curves lie apart by their single worst deviation. Each method walks paired
 * y values and keeps a running maximum, starting from 0, of the squared or absolute difference.
 * The spline overloads take x positions from the spline's XValues(100) and evaluate both the
 * spline and the reference function at each one. The squared overload then passes the two lists to
 * the list overload, while Absolute compares inline.
 */
using System;
using System.Collections.Generic;
using FluentPDF.Mathematical.Spline;

namespace FluentPDF.Mathematical
{
    internal static class CompareCurves
    {
        
        /// <summary>
        /// Both inputs must be non-null and of equal count, or a plain Exception is thrown; empty
        /// lists give 0. Example: [1,2,3] against [1,4,2] gives squares 0, 4 and 1, so the result
        /// is 4, not their sum.
        /// </summary>
        public static double LeastSquare(IList<double> listOne, IList<double> listTwo)
        {
            if (listOne == null)
            {
                throw new Exception("First list is null");
            }

            if (listTwo == null)
            {
                throw new Exception("Second list is null");
            }

            if (listOne.Count != listTwo.Count)
            {
                throw new Exception("Not same length");
            }
            double returnValue = 0;
            for (int i = 0; i < listOne.Count; i++)
            {
                double differential = listOne[i] - listTwo[i];
                returnValue = Math.Max(returnValue, Math.Pow(differential, 2));
            }
            return returnValue;
        }

        internal static double LeastSquare(SplineFunction spline, Func<double, double> function)
        {
            if (spline==null)
            {
                throw new Exception("Spline null");
            }

            if (function == null)
            {
                throw new Exception("Function null");
            }
            // Both lists are filled in the same loop, so index i in each refers to the same x
            // value, which the pairwise comparison relies on.
            List<double> yResults = new List<double>();
            List<double> yTrue = new List<double>();
            foreach (var xValue in spline.XValues(100))
            {
                yResults.Add(spline.GetYAt(xValue));
                yTrue.Add(function(xValue));
            }
            return LeastSquare(yResults, yTrue);
        }

        internal static double Absolute(SplineFunction spline, Func<double, double> function)
        {
            if (spline == null)
            {
                throw new Exception("Spline null");
            }

            if (function == null)
            {
                throw new Exception("Function null");
            }
            double returnValue = 0;
            foreach (var xValue in spline.XValues(100))
            {
                returnValue = Math.Max(
                    returnValue,
                    Math.Abs(
                        spline.GetYAt(xValue)
                        - function(xValue)));
            }

            return returnValue;
        }

    }
}
