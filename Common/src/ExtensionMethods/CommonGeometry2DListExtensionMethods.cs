/*
 * Builds an ILineRayGeometry from a sequence, either adding ILineRayIntersectionCount values as
 * they are or converting each ICommonGeometry2D with ConvertToGeometry2D first. A null sequence
 * gives an empty geometry instead of throwing.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Geometry.LineRayCalculations;

namespace Common.ExtensionMethods
{
    public static class CommonGeometry2DListExtensionMethods
    {
        public static ILineRayGeometry CommonGeometry2D(this IEnumerable<ILineRayIntersectionCount> values)
        {
            var lineRayGeometry = new LineRayGeometry();

            // The null check comes before Select, so a null input returns an empty geometry rather
            // than throwing ArgumentNullException.
            if (values == null)
            {
                return new LineRayGeometry();
            }

            lineRayGeometry.Add(values.Select(x => x));

            return lineRayGeometry;
        }

        public static ILineRayGeometry CommonGeometry2D(this IEnumerable<ICommonGeometry2D> values)
        {
            var lineRayGeometry = new LineRayGeometry();

            if (values == null)
            {
                return new LineRayGeometry();
            }

            lineRayGeometry.Add(values.Select(x => x.ConvertToGeometry2D()));

            return lineRayGeometry;
        }
    }
}
