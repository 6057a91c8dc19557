using System;
using System.Globalization;

namespace FluentPDF.Settings.Decimals
{
    /// <summary>
    /// Defaults to two decimals and a comma separator.
    /// </summary>
    internal class DecimalSettings: IDecimalSettings
    {
        private int decimals = 2;
        private string decimalSeparator = ",";

        public IDecimalSettings SetDecimalRounding(int numberOfDecimals)
        {
            decimals = numberOfDecimals;
            return this;
        }

        public IDecimalSettings SetDecimalSeparator(string inputDecimalSeparator)
        {
            decimalSeparator = inputDecimalSeparator;
            return this;
        }

        public int GetDecimalRounding()
        {
            return decimals;
        }

        public string GetDecimalSeparator()
        {
            return decimalSeparator;
        }

        /// <summary>
        /// Rounds with Math.Round, which rounds halves to even, and formats with the stored
        /// separator, so 2.345 with 2 decimals gives 2,34 by default.
        /// </summary>
        public string ConvertValue(double value)
        {
            return Math.Round(value, decimals).ToString(CultureInfo.InvariantCulture).Replace(".", decimalSeparator);
        }
    }
}
