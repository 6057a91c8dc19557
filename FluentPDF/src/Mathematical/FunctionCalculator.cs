using System;

namespace FluentPDF.Mathematical
{
    /// <summary>
    /// Numerical first derivatives by centred difference.
    /// </summary>
    public static class FunctionCalculator
    {
        /// <summary>
        /// Centered difference quotient.
        /// <remarks>http://en.wikipedia.org/wiki/Numerical_differentiation
        /// </remarks>
        /// </summary>
        /// <param name="f">The function</param>
        /// <param name="x">The point</param>
        /// <returns>The derivative at x</returns>
        public static double FirstDerivative(Func<double, double> f, double x)
        {
            // A very small step, so rounding error can outweigh truncation error for large x or
            // steep f; the overload lets the caller choose delta, which must be non-zero.
            double delta = 0.0000001;
            return (f(x + delta) - f(x - delta)) / (2 * delta);
        }

        public static double FirstDerivative(Func<double, double> f, double x, double delta)
        {
            return (f(x + delta) - f(x - delta)) / (2 * delta);
        }
    }
}
