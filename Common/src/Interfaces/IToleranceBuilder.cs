/*
 * Ends a query with a tolerance: the default, a number of decimal places, or an absolute value.
 * Each choice returns the output type.
 */
namespace Common.Interfaces {
    public interface IToleranceBuilder<out TLIneOutput> {

        #region | Interfaces |

        TLIneOutput ToleranceDefault();
        TLIneOutput Tolerance(int decimalTolerance);
        TLIneOutput Tolerance(double tolerance);

        #endregion

    }
}
