/*
 * Maps force values to drawn symbol sizes for point forces and line loads. Limits are stored
 * multiplied by Conversion.PointToMillimeter and divided back in the getters, so the getters
 * return what the setters received. ForceSize interpolates linearly between a minimum and a
 * maximum size. It reads the decimal rounding from the builder's settings to decide when a value
 * counts as zero.
 */
using System;
using FluentPDF.Common;
using FluentPDF.File;

namespace FluentPDF.Settings.Sizes
{
    internal class Sizes : ISizes
    {
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// The defaults are 12 and 4 for point forces and 10 and 4 for line loads, before
        /// conversion; the two default-size setters restore these same numbers.
        /// </summary>
        private double maximumPointForceSize = 12 * Conversion.PointToMillimeter;
        private double minimumPointForceSize = 4 * Conversion.PointToMillimeter;
        private double maximumLineLoadSize = 10 * Conversion.PointToMillimeter;
        private double minimumLineLoadSize = 4 * Conversion.PointToMillimeter;

        public Sizes(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public ISizes SetMaximumPointForceSize(double value)
        {
            maximumPointForceSize = value * Conversion.PointToMillimeter;
            return this;
        }

        public ISizes SetMinimumPointForceSize(double value)
        {
            minimumPointForceSize = value * Conversion.PointToMillimeter;
            return this;
        }

        public ISizes SetMaximumLineLoadSize(double value)
        {
            maximumLineLoadSize = value * Conversion.PointToMillimeter;
            return this;
        }

        public ISizes SetMinimumLineLoadSize(double value)
        {
            minimumLineLoadSize = value * Conversion.PointToMillimeter;
            return this;
        }

        public ISizes SetLineLoadDefaultSize()
        {
            maximumLineLoadSize = 10 * Conversion.PointToMillimeter;
            minimumLineLoadSize = 4 * Conversion.PointToMillimeter;
            return this;
        }

        public ISizes SetPointLoadDefaultSize()
        {
            maximumPointForceSize = 12 * Conversion.PointToMillimeter;
            minimumPointForceSize = 4 * Conversion.PointToMillimeter;
            return this;
        }
        
        public double GetMaximumPointForceSize()
        {
            return maximumPointForceSize / Conversion.PointToMillimeter;
        }

        public double GetMinimumPointForceSize()
        {
            return minimumPointForceSize / Conversion.PointToMillimeter;
        }

        public double GetMaximumLineLoadSize()
        {
            return maximumLineLoadSize / Conversion.PointToMillimeter;
        }

        public double GetMinimumLineLoadSize()
        {
            return minimumLineLoadSize / Conversion.PointToMillimeter;
        }

        public double GetMaximumLoadSize()
        {
            // Compares the values in setter units, since both getters divide the conversion back
            // out.
            return Math.Max(GetMaximumLineLoadSize(), GetMaximumPointForceSize());
        }

        public double ConvertPointForce(double value, double maximumValue)
        {
            // The absolute value is passed, so point force sizes are never negative, while
            // ConvertLineForce keeps the sign.
            return ForceSize(Math.Abs(value), maximumValue, minimumPointForceSize, maximumPointForceSize) ;
        }

        public double ConvertLineForce(double value, double maximumValue)
        {
            return
                ForceSize(
                    value,
                    maximumValue,
                    minimumLineLoadSize,
                    maximumLineLoadSize);
        }

        private double ForceSize(double value, double maximumValue, double minSize, double maxSize)
        {
            // Values smaller than one unit of the last kept decimal count as zero: with 2 decimals
            // the threshold is 10^-2 = 0.01.
            if (Math.Abs(value) < Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()))
            {
                return 0;
            }
            int sign = 1;
            if (value < 0)
            {
                sign = -1;
            }

            // The size grows linearly with |value| / maximumValue and is not clamped, so a value
            // above maximumValue gives more than maxSize. Example: value -5, maximumValue 10,
            // sizes 4c and 12c (c = PointToMillimeter) give 4c + 8c × 0.5 = 8c, returned as -8c.
            // The result stays in converted units.
            return (minSize + (maxSize - minSize) * Math.Abs(value) / maximumValue) *sign;
        }

        private bool SameSign(double num1, double num2)
        {
            if (num1 > 0 && num2 < 0)
            {
                return false;
            }
            if (num1 < 0 && num2 > 0)
            {
                return false;
            }
            return true;
        }
    }
}
