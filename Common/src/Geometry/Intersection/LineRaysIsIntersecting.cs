/*
 * Reports whether two rays cross: true when the first ray's GetIntersection with the second
 * returns a non-null point at the given tolerance.
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    internal sealed class LineRaysIsIntersecting :  ICalculate<bool>
    {
        private readonly LineRay lineRay1;
        private readonly LineRay lineRay2;

        internal LineRaysIsIntersecting(LineRay lineRay1, LineRay lineRay2)
        {
            this.lineRay1 = lineRay1;
            this.lineRay2 = lineRay2;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            return lineRay1.GetIntersection(lineRay2).Tolerance(tolerance) != null;
        }
    }
}
