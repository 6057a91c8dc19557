namespace Common.Interfaces.Math {

    /// <summary>
    /// Builder interface for decimal and floating point tolerance sets
    /// </summary>
    /// <typeparam name="TBuilder"></typeparam>
    public interface IToleranceBuilder<out TBuilder> {

        #region | Decimal |

        /// <summary>
        /// Set tolerance.
        /// d = 0 means abs(x - y) is greater-than/smaller-than  then unequal, else equal
        /// d = 1 means abs(x - y) is greater-than/smaller-than (10 power -1) then unequal, else equal
        /// d = 2 means abs(x - y) is greater-than/smaller-than (10 power -2) then unequal, else equal
        /// d = 3 means abs(x - y) is greater-than/smaller-than (10 power -3) then unequal, else equal
        /// etc...
        /// </summary>
        /// <returns></returns>
        TBuilder SetDecimalTolerance(int decimalTolerance);

        #endregion

        #region | Floating Point |

        /// <summary>
        /// Set tolerance.
        /// x != y if abs(x - y) > tolerance
        /// </summary>
        /// <returns></returns>
        TBuilder SetTolerance(double tolerance);

        #endregion

    }

}
