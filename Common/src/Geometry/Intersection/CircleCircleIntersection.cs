/*
 * Computes the points where two circles cross, using a closed form built from the radii, the
 * centre distance and the vector between the centres. A box test that fails both ways (IsInsideBox
 * and IsBoxIntersecting) returns an empty result early. Candidates with NaN coordinates are
 * dropped, and the points go into a set compared at the tolerance, so a tangent pair gives one
 * point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.Geometry.EqualityComparer;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.Intersection
{
    using Math = System.Math;
    internal sealed class CircleCircleIntersection : ICalculate<IList<Point2D>>
    {
        private readonly Circle2D circle1;
        private readonly Circle2D circle2;

        internal CircleCircleIntersection(Circle2D circle1, Circle2D circle2)
        {
            this.circle1 = circle1;
            this.circle2 = circle2;
        }

        public IToleranceBuilder<IList<Point2D>> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<IList<Point2D>>(this);
        }

        public IList<Point2D> Calculate(double tolerance)
        {
            return GetIntersections(tolerance).ToList();
        }

        private IEnumerable<Point2D> GetIntersections(double tolerance)
        {
            // The set uses Point2DComparer at this tolerance, so two candidates it treats as equal
            // are stored once.
            HashSet<Point2D> intersections = new HashSet<Point2D>(new Point2DComparer(tolerance));

            if (circle1.IsInsideBox(circle2, tolerance) == false &&
                circle1.IsBoxIntersecting(circle2, tolerance) == false)
            {
                return intersections;
            }

            double r0 = circle1.Radius;
            double r1 = circle2.Radius;

            double r02 = Math.Pow(r0, 2);
            double r12 = Math.Pow(r1, 2);
            // d2 is the squared centre distance. When the centres coincide it is zero, and the
            // divisions below then produce infinite or NaN values.
            double d2 = Math.Pow(DistanceBetweenCenters(), 2);

            double t0 = r02 - r12;
            double t2 = r02 + r12;

            Point2D midPoint = MidpointBetweenCenters();

            // This is the fraction of the centre vector by which the chord's foot lies past the
            // midpoint. Example: r0=2, r1=1, d=2 gives t0=3, d2=4 and 3/8=0.375. That is a shift
            // of 0.75 from the midpoint, or 1.75 from circle1's centre.
            double partOfVector = t0 / (2 * d2);
            Point2D offsetAlongCenterLine = VectorBetweenCenters().Scale(partOfVector);

            // The radicand is 2·t2/d2 − t0²/d2² − 1. In the same example it is 2·5/4 − 9/16 − 1 =
            // 0.9375, and its square root is about 0.968. If the circles are too far apart, or one
            // lies inside the other, the radicand is negative and Math.Sqrt returns NaN.
            Point2D halfChord =
                VectorBetweenCenters().SwapXY().Scale(0.5).Scale(Math.Sqrt(2 * t2 / d2 - Math.Pow(t0, 2) / Math.Pow(d2, 2) - 1));

            // Each point starts from its own copy of the midpoint; the two differ only in the sign
            // of the half-chord term.
            Point2D intersection1 = midPoint.DeepCopy().Add(offsetAlongCenterLine).Add(halfChord);
            Point2D intersection2 = midPoint.DeepCopy().Add(offsetAlongCenterLine).Subtract(halfChord);

            // intersection1 is skipped when it equals intersection2 within the tolerance. For
            // tangent circles only intersection2, the single touching point, is then added.
            if (double.IsNaN(intersection1.X) == false && double.IsNaN(intersection1.Y) == false &&
                intersection1.Equals(intersection2, tolerance) == false)
            {
                intersections.Add(intersection1);
            }

            // A NaN here comes from a negative radicand or a zero centre distance, and no point is
            // added.
            if (double.IsNaN(intersection2.X) == false && double.IsNaN(intersection2.Y) == false)
            {
                intersections.Add(intersection2);
            }

            return intersections;
        }

        private double DistanceBetweenCenters()
        {
            return VectorBetweenCenters().GetLength();
        }

        private Point2D MidpointBetweenCenters()
        {
            // This is the sum of the two centres scaled by 0.5, taken on a copy of circle1's
            // centre.
            return circle1.Center.DeepCopy().Add(circle2.Center).Scale(0.5);
        }

        private Point2D VectorBetweenCenters()
        {
            // The formulas above treat this vector as running from circle1's centre towards
            // circle2's centre.
            return new Point2D(circle1.Center, circle2.Center);
        }
    }
}
