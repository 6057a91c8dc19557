/*
 * Computes TReturn directly for a tolerance, or returns a builder that picks one.
 */
using Common.Interfaces;

namespace Common.Implementations.Builders {

    public interface ICalculate<out TReturn> {

        IToleranceBuilder<TReturn> InitializeToleranceBuilder();
        TReturn Calculate(double tolerance);

    }

}
