/*
 * Rounding helpers for doubles, either to a number of decimal places or to a count of leading
 * digits.
 */
using System;

namespace FluentPDF.ExtensionMethods
{
    public static class ExtensionMethods
    {
        #region methodsè

        public static double Round(this double value, int decimalNumbers = 6)
        {
            return Math.Round(value, decimalNumbers);
        }

        /// <summary>
        /// The integer part's digit count comes from the rounded absolute value, so 123.4567 with 6
        /// keeps 6 - 3 = 3 decimals, giving 123.457; values below 1 keep all 6 decimals.
        /// </summary>
        public static double RoundToDecisive(this double value, int decisiveNumbers = 6)
        {
            var val = Round(Math.Abs(value), 0);

            var magnitude = 0;
            if (Math.Abs(value) >= 1)
            {
                magnitude = val.ToString().Length;
            }

            return Math.Round(value, Math.Max(0,decisiveNumbers - magnitude));
        }
        #endregion
    }
}
