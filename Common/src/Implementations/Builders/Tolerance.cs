using Common.Interfaces.Math;

namespace Common.Implementations.Builders
{
    /// <summary>
    /// Base of the fluent checks that keep their own tolerance: SetTolerance and
    /// SetDecimalTolerance store it in <see cref="ToleranceValue"/> and hand back the builder that
    /// the derived class registered with <see cref="SetBuilder"/>.
    /// </summary>
    public abstract class Tolerance<TBuilder> : IToleranceBuilder<TBuilder>
    {
        private TBuilder builder;

        protected double ToleranceValue { get; set; }

        protected void SetBuilder(TBuilder inputBuilder)
        {
            builder = inputBuilder;
        }

        public TBuilder SetDecimalTolerance(int decimalTolerance)
        {
            return SetTolerance(System.Math.Pow(10, -decimalTolerance));
        }

        public TBuilder SetTolerance(double tolerance)
        {
            ToleranceValue = tolerance;
            return builder;
        }
    }
}
