/*
 * Builds a 3D line in two fluent steps: StartPoint stores the start point, then EndPoint or
 * Direction stores a direction and calls Build, which makes the line from the start point and
 * start plus direction. The two fields are the only shared state, so StartPoint has to be called
 * before either finishing call, since both read the stored start point. EndPoint normalizes its
 * direction while Direction keeps the given length, so the second point's distance from the start
 * depends on which finishing call is used.
 */
using System;
using Common.Geometry.Builder.Common;
using Common.InversionOfControl.Base;

namespace Common.Geometry.Builder.Line3D
{
    using Math = System.Math;
    /// <summary>
    /// Fluent builder for a 3D line. Endpoint equality is checked to 14 digits.
    /// </summary>
    internal sealed class Line3DBuilder : ILine3DBuilder
    {
        private Point3D startPoint;
        private Point3D lineDirection;


        /// <summary>
        /// The coordinate overloads forward to the point overloads, so the same null and equality
        /// checks apply to them.
        /// </summary>
        public ILine3DDirectionBuilder StartPoint(double x, double y, double z)
        {
            return StartPoint(new Point3D(x, y, z));
        }

        public ILine3DDirectionBuilder StartPoint(Point3D point)
        {
            this.startPoint = point;
            if (point == null)
            {
                IoC.Logger.Fatal("Start point of line cannot be null.");
                throw new Exception("Start point of line cannot be null.");
            }

            return this;
        }

        public Geometry.Line3D EndPoint(double x, double y, double z)
        {
            return EndPoint(new Point3D(x, y, z));
        }

        public Geometry.Line3D EndPoint(Point3D endPoint)
        {
            if (endPoint == null)
            {
                IoC.Logger.Fatal("End point of line cannot be null.");
                throw new Exception("End point of line cannot be null.");
            }

            if (startPoint.Equals(endPoint, 14))
            {
                IoC.Logger.Warn("Start point cannot be equal to end point for a line");
                throw new Exception("Start point cannot be equal to end point for a line");
            }

            // Normalizing puts the second point one unit from the start whatever the end point's
            // distance; for example, start (0,0,0) and end (0,0,5) give direction (0,0,1) and a
            // line through (0,0,1).
            this.lineDirection = new Point3D(this.startPoint, endPoint).ConvertToUnitVector();

            return Build();
        }

        public Geometry.Line3D Direction(double x, double y, double z)
        {
            return Direction(new Point3D(x, y, z));
        }

        /// <summary>
        /// The direction is copied but not normalized. A length under 1e-14 is rejected.
        /// </summary>
        public Geometry.Line3D Direction(Point3D direction)
        {
            if (direction.GetLength() < Math.Pow(10, -14))
            {
                IoC.Logger.Warn("Direction vector cannot be only 0.");
                throw new Exception("Direction vector cannot be only 0.");
            }

            // Unlike EndPoint, the length is kept, so direction (0,0,5) puts the second point five
            // units from the start.
            this.lineDirection = new Point3D(direction);
            return Build();
        }

        private Geometry.Line3D Build()
        {
            // Copying before the add keeps the start point unchanged; the second point lies one
            // direction step away.
            return new Geometry.Line3D(this.startPoint, this.startPoint.DeepCopy().Add(this.lineDirection));
        }
    }
}
