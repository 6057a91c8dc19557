/*
 * Returns formatted strings for a named value and for a circle centre at x, y. The optional
 * arguments default to no decimals, no unit, null infinity, and 10 and 3 for the two exponential
 * parameters.
 */
namespace Common.InversionOfControl {
    public interface ILatexMathFunctions {

        #region | Interface |

        string CreateVariable(string variableName, double value, int numberOfDecimals = 0,string unit="", int maximumValueFromExponential = 10,
                              int exponentialPower=3, double? infinity = null);

        string CenterCircle(string variableName, double x, double y, int numberOfDecimals=0);

        #endregion

    }
}
