/*
 * Computes the axis-aligned bounding box of an arc. It collects candidate extreme points relative
 * to the center, takes their minimum and maximum coordinates, and then moves both corners by the
 * center.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Interfaces.Geometry;

namespace Common.Geometry.BoundingBox
{
    using Math = System.Math;
    internal sealed class Arc2DBox : IBox2DExtension
    {
        private readonly Arc2D arc2D;

        public Arc2DBox(Arc2D arc2D)
        {
            this.arc2D = arc2D;
        }
        public BoundingBox2D GetBoundingBox2D()
        {
            List<Point2D> arcCorners = GetArcCorners();

            Point2D lowerLeft = new Point2D(arcCorners.Min(x => x.X), arcCorners.Min(x => x.Y));
            lowerLeft = lowerLeft.Add(arc2D.Center);

            Point2D upperRight = new Point2D(arcCorners.Max(x => x.X), arcCorners.Max(x => x.Y));
            upperRight = upperRight.Add(arc2D.Center);


            return new BoundingBox2D(lowerLeft, upperRight);
        }

        /// <summary>
        /// Besides the two end points, the list holds the angle i·π/2 for each index i from start
        /// to end. Both indices come from the smaller and larger angle divided by Constants.HalfPI.
        /// For example, index 1 adds the point (0, radius), which lifts the top of the box to one
        /// radius above the center.
        /// </summary>
        private List<Point2D> GetArcCorners()
        {
            int start = (int)(Math.Floor(Math.Min(arc2D.StartAngle,arc2D.EndAngle) / Constants.HalfPI)) + 1;
            int end = (int)(Math.Floor(Math.Max(arc2D.StartAngle, arc2D.EndAngle) / Constants.HalfPI));


            List<Point2D> points = new List<Point2D>{ArcPoint(arc2D.StartAngle), ArcPoint(arc2D.EndAngle) };

            for (int i = start; i <= end; i++)
            {
                double angle = i * Math.PI / 2;
                points.Add(ArcPoint(angle));
            }

            return points;
        }

        private Point2D ArcPoint(double angle)
        {
            return new Point2D(Math.Cos(angle), Math.Sin(angle)).Scale(arc2D.Radius);
        }
    }
}
