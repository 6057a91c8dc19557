using System.Collections.Generic;
using System.Linq;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.LineRayCalculations
{
    /// <summary>
    /// Whether the ray's start point lies strictly inside the closed contour: a point on a part
    /// is not inside, otherwise it is inside as IsInside finds.
    /// </summary>
    internal sealed class IsInsideNotOn : ICalculate<bool>
    {
        private readonly LineRay lineRay;
        private readonly IList<ILineRayIntersectionCount> contour;

        internal IsInsideNotOn(LineRay lineRay, IList<ILineRayIntersectionCount> contour)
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
            return !contour.Any(part => part.IsOn(lineRay.Point).Tolerance(tolerance))
                && new IsInside(lineRay, contour).Calculate(tolerance);
        }
    }
}
