/*
 * Equality with an explicit tolerance, given either as a count of decimals or as a numeric
 * tolerance.
 */
using System;

namespace Fluent.StruXML.Geometry
{
    /// <summary>
    /// https://stackoverflow.com/questions/29426872/how-to-compare-double-as-string-with-precision
    /// </summary>
    public interface IFloatingEquatable<T> : IEquatable<T>
    {
        bool Equals(T other, int decimalTolerance);
        bool Equals(T other, double tolerance);
    }
}
