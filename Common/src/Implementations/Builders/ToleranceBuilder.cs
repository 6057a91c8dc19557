using Common.Interfaces;

namespace Common.Implementations.Builders
{
    /// <summary>
    /// Last step of a fluent query: turns the chosen tolerance into an absolute one and runs the
    /// calculation with it. The default tolerance is 1e-6.
    /// </summary>
    public sealed class ToleranceBuilder<TReturn> : IToleranceBuilder<TReturn>
    {
        private readonly ICalculate<TReturn> calculator;

        public ToleranceBuilder(ICalculate<TReturn> calculator)
        {
            this.calculator = calculator;
        }

        public TReturn ToleranceDefault()
        {
            return Tolerance(6);
        }

        public TReturn Tolerance(int decimalTolerance)
        {
            return Tolerance(System.Math.Pow(10, -decimalTolerance));
        }

        public TReturn Tolerance(double tolerance)
        {
            return calculator.Calculate(tolerance);
        }
    }
}
