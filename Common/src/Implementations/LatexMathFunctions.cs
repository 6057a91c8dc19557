/*
 * Formats numbers as LaTeX strings. CreateVariable emits an optional "name=" prefix, then
 * infinity, scientific notation or a fixed-decimal number, with an optional upright unit after two
 * thin spaces. CenterCircle writes a point as a bracketed pair.
 */
using Common.InversionOfControl;

namespace Common.Implementations
{
    public sealed class LatexMathFunctions : ILatexMathFunctions
    {
        public string CreateVariable(
            string variableName,
            double value,
            int numberOfDecimals = 0,
            string unit = "",
            int maximumValueFromExponential = 10,
            int exponentialPower = 3,
            double? infinity = null)
        {
            // numberOfDecimals 2 gives "{0:0.00}"; zero or negative gives "{0:0}", which rounds to
            // an integer. string.Format uses the current culture, so the decimal separator can be
            // a comma.
            string variableTextFormat = "{0:0";
            if (0 < numberOfDecimals)
            {
                variableTextFormat += ".";
                for (int index = 0; index < numberOfDecimals; index++)
                {
                    variableTextFormat += "0";
                }
            }

            variableTextFormat += "}";
            if (!string.IsNullOrEmpty(variableName))
            {
                variableName += "=";
            }

            // A null infinity disables this branch; with infinity 1000, a value of 1000 or more
            // prints as \infty.
            if (infinity != null && infinity <= value)
            {
                return string.IsNullOrEmpty(unit) ? 
                    $"{variableName}\\infty":
                    $@"{variableName}\infty\thinspace\thinspace\mathrm{{{unit}}}";
            }

            // With the defaults the threshold is 10^10. For 12345678901, moveCom is 10, and the
            // mantissa 1.2345678901 rounds to 1.235, giving "1.235\cdot10^{10}". Only positive
            // values can reach this branch, because value itself is compared rather than its
            // magnitude.
            if (System.Math.Pow(10, maximumValueFromExponential) <= value)
            {
                double moveCom = System.Math.Floor(System.Math.Log10(System.Math.Abs(value)));

                return string.IsNullOrEmpty(unit) ?
                    $"{variableName}{System.Math.Round(value / System.Math.Pow(10, moveCom), exponentialPower)}\\cdot10^{{{moveCom}}}":
                    $@"{variableName}{System.Math.Round(value / System.Math.Pow(10, moveCom), exponentialPower)}\cdot10^{{{moveCom}}}\thinspace\thinspace\mathrm{{{unit}}}";
            }

            // For value 3.14159, 2 decimals and unit "mm" this gives
            // "x=3.14\thinspace\thinspace\mathrm{mm}".
            return string.IsNullOrEmpty(unit) ? variableName + string.Format(variableTextFormat, value) : variableName + string.Format(variableTextFormat, value) + @"\thinspace\thinspace\mathrm{" + $"{unit}}}";
        }

        /// <summary>
        /// Uses the same format-string construction as CreateVariable; with 1 decimal, ("C", 1.5,
        /// 2) gives "C=\left(1.5,2.0\right)".
        /// </summary>
        public string CenterCircle(string variableName, double x, double y, int numberOfDecimals = 0)
        {
            string variableTextFormat = "{0:0";
            if(0 < numberOfDecimals)
            {
                variableTextFormat += ".";
                for (int index = 0; index < numberOfDecimals; index++)
                {
                    variableTextFormat += "0";
                }
            }
            variableTextFormat += "}";
            return variableName + @"=\left(" + string.Format(variableTextFormat, x) + "," + string.Format(variableTextFormat, y) + @"\right)";
        }
    }
}
