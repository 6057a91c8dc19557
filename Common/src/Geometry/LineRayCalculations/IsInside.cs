using System.Collections.Generic;
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.LineRayCalculations
{
    /// <summary>
    /// Whether the ray's start point lies inside the closed contour or on it: a point on a part
    /// counts as inside, otherwise the ray must cross the contour an odd number of times.
    /// </summary>
    internal sealed class IsInside : ICalculate<bool>
    {
        private readonly LineRay lineRay;
        private readonly IList<ILineRayIntersectionCount> contour;

        internal IsInside(LineRay lineRay, IList<ILineRayIntersectionCount> contour)
        {
            this.lineRay = lineRay;
            this.contour = contour;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<bool>(this);
        }

        public bool Calculate(double tolerance)
        {
            if (contour.Any(part => part.IsOn(lineRay.Point).Tolerance(tolerance)))
                return true;

            return new LineRayIntersectionCounter(lineRay, contour).Calculate(tolerance) % 2 == 1;
        }
    }
}
