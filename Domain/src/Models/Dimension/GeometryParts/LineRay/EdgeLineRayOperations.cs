/*
 * Tests a point against a set of edges along a chosen ray direction. It rotates the DeepCopy
 * results of the edges and the point so the ray runs along +x, then applies per-edge ray tests or
 * segment intersections. Direction may be set only once and must come before the queries; without
 * it the rotation angle stays 0 and the ray runs along +x. Tolerance is 0 until one of the setters
 * is called.
 */
using Common.Geometry;
using Common.Geometry.Builder.Line;
using System;
using System.Collections.Generic;
using Common.FileManagement;

namespace Domain.Models.Dimension.GeometryParts.LineRay
{
    public class EdgeLineRayOperations :

        IDirection2DBuilder<IEdgeLineRayOperations>,
        IEdgeLineRayOperations

    {
        private readonly Point2D point;
        private readonly List<IEdge> edges = new List<IEdge>();
        private Point2D direction;
        private double rotationAngle;

        protected double Tolerance;

        public EdgeLineRayOperations(Point2D point, IEnumerable<IEdge> edges)
        {
            this.point = point.DeepCopy();
            foreach (var edge in edges)
            {
                this.edges.Add(edge.DeepCopy());
            }
        }

        /// <summary>
        /// This overload delegates to the point overload, which rotates the edges.
        /// </summary>
        public IEdgeLineRayOperations Direction(double x, double y)
        {
            return Direction(new Point2D(x, y));
        }

        public IEdgeLineRayOperations Direction(Point2D inputDirection)
        {
            if (direction != null)
            {
                throw new Exception("Direction can only be set once.");
            }

            direction = inputDirection;

            // rotate edges to get direction to ray with (1,0)
            var unitDirection = inputDirection.ConvertToUnitVector();
            // The dot products with (0,1) and (1,0) pick out the unit vector's y and x components,
            // so phi is minus the direction's angle. For example, (0,2) gives phi = -π/2.
            var phi = -Math.Atan2(new Point2D(0, 1).DotProduct(unitDirection), new Point2D(1, 0).DotProduct(unitDirection));
            rotationAngle = phi;

            // rotate to x-axis
            foreach (var edge in edges)
            {
                edge.Rotate(phi);
            }
            point.Rotate(phi);
            return this;
        }

        public IEdgeLineRayOperations SetDecimalTolerance(int decimalTolerance)
        {
            // A count of decimals becomes a tolerance, for example 4 gives 0.0001.
            Tolerance = Math.Pow(10, -decimalTolerance);
            return this;
        }

        public IEdgeLineRayOperations SetTolerance(double tolerance)
        {
            Tolerance = tolerance;
            return this;
        }

        /// <summary>
        /// Returns true at the first edge whose test gives 1. Edges that give 2, because the point
        /// lies on them, never make the result true.
        /// </summary>
        public bool IsIntersecting()
        {
            foreach (var edge in edges)
            {
                if (edge.LineRayIsIntersectingEdge(point, Tolerance) == 1)
                {
                    return true;
                }
            }

            return false;
        }

        public IEnumerable<Point2D> GetIntersections()
        {
            var intersections = new List<Point2D>();
            foreach (var edge in edges)
            {
                // skip edges where the point lies on the edge
                if (edge.IsPointOnEdge(point))
                {
                    continue;
                }

                // The far end is a DeepCopy of the point moved 10^12 along +x, so crossings beyond
                // that distance are not returned.
                intersections.AddRange(edge.GetIntersection(LineSegment2D.NewLineSegment()
                    .Point1(point)
                    .Point2(point.DeepCopy().Add(Math.Pow(10, 12), 0))));

            }

            // Rotating by -rotationAngle maps the found points back into the frame of the edges as
            // they were passed in.
            foreach (var intersection in intersections)
            {
                intersection.Rotate(-rotationAngle);
            }

            return intersections;
        }
    }
}
