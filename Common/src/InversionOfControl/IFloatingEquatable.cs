/*
 * Adds equality with a tolerance beside IEquatable's exact Equals: either by number of decimal
 * places or by an absolute tolerance.
 */
using System;

namespace Common.InversionOfControl {

    /// <summary>
    /// IEquatable extension
    /// </summary>
    public interface IFloatingEquatable<T> : IEquatable<T> {

        #region | Interface |

        bool Equals(T other, int decimalTolerance);
        bool Equals(T other, double tolerance);

        #endregion

    }

}
