/*
 * One visible stretch: the index of the contour part seen there and the two positions bounding the
 * stretch.
 */
using System.Collections.Generic;

namespace Common.Geometry.LineRayCalculations
{
    public class VisiblePart1DFromDirection
    {
        public int IndexLineRayIntersectionCountPart { get; internal set; }

        public List<double> VisiblePart1D { get; } = new List<double>();
    }
}
