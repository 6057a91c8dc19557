/*
 * Gathers static entry points for the fluent geometry builders. Each one returns a new builder
 * typed to its first step, so calls must follow that builder's order. Because every call creates a
 * fresh instance, the state of one chain is kept apart from any other.
 */
using Common.Geometry.Builder.Common;
using Common.Geometry.LineRayCalculations;

namespace Common.Geometry.Builder
{
    public sealed class GeometryBuilder
    {
        public static ICenterBuilder<IRadiusBuilder<IArcRotationBuilder>> Arc()
        {
            return new Arc.ArcBuilder();
        }

        public static ICenterBuilder<IRadiusBuilder<Circle2D>> Circle()
        {
            return new Circle.CircleBuilder();
        }

        public static IStart2DPointBuilder<Line.ILineDirectionBuilder> Line()
        {
            return new Line.LineBuilder();
        }

        public static IStart3DPointBuilder<Line3D.ILine3DDirectionBuilder> Line3D()
        {
            return new Line3D.Line3DBuilder();
        }

        public static LineRay.IPointBuilder LineRay()
        {
            return new LineRay.LineRayBuilder();
        }

        public static LineSegment.IPoint1Builder LineSegment2D()
        {
            return new LineSegment.LineSegmentBuilder();
        }

        public static LineSegment3D.IPoint13DBuilder LineSegment3D()
        {
            return new LineSegment3D.LineSegment3DBuilder();
        }

        public static Plane.IPointOnPlaneBuilder Plane()
        {
            return new Plane.PlaneBuilder();
        }

        /// <summary>
        /// Unlike the other members, this returns a LineRayGeometry object rather than a builder.
        /// </summary>
        public static ILineRayGeometry Geometry()
        {
            return new LineRayGeometry();
        }
    }
}
