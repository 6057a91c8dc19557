/*
 * Extends a tolerance builder with two switches that change the result type to
 * TReturnIncludeParallel: include parallel intersections, or return only those. ICalculate adds a
 * direct Calculate(tolerance).
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection {
    public interface ILineSegmentToleranceBuilder<out TReturn, out TReturnIncludeParallel>
        : ICalculate<TReturn>, IToleranceBuilder<TReturn> {

        #region | Interfaces |

        IToleranceBuilder<TReturnIncludeParallel> IncludeParallelIntersections();
        IToleranceBuilder<TReturnIncludeParallel> OnlyParallelIntersections();

        #endregion

    }
}
