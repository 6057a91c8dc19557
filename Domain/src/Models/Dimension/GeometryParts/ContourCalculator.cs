/*
 * Computes a contour's area, orientation and area moments by sampling its edges into a closed
 * polygon and summing a closed-form integral for each segment. Lines and polylines use their own
 * points, while arcs and circles are sampled with fixed point counts, so curved results are
 * approximations. Every public method reruns Calculate, which resets all sums first, so one
 * calculator can be asked repeatedly. Coordinates are shifted by the contour's minimum corner
 * while summing and shifted back afterwards with parallel-axis terms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Domain.DataTransferObject.Enums;

namespace Domain.Models.Dimension.GeometryParts
{
    public class ContourCalculator
    {
        /// <summary>
        /// The contour is read on every Calculate, so changes made to it between calls show up in
        /// the next result.
        /// </summary>
        private readonly IContour contour;
        /// <summary>
        /// These hold the results of the most recent Calculate and are overwritten on each call.
        /// </summary>
        private double area;
        private bool clockwise;
        private double sx;
        private double sy;
        private double ix;
        private double iy;
        private double zxy;

        public ContourCalculator(IContour contour)
        {
            this.contour = contour;
        }

        public double Area(bool hole)
        {
            Calculate(hole);
            return area;
        }

        public bool Clockwise()
        {
            // The hole flag does not affect clockwise, which is fixed before the sign is forced.
            Calculate(false);
            return clockwise;
        }

        public Point2D StaticalMoment(bool hole)
        {
            Calculate(hole);
            return new Point2D(sx, sy);
        }

        private void Calculate(bool hole)
        {
            // Shifting by the minimum corner puts every sampled coordinate at zero or above; with
            // a minimum of (2, 3), the point (5, 7) becomes (3, 4).
            Point2D minSize = contour.GetMinimumSizesXY();
            area = 0;
            sx = 0;
            sy = 0;
            ix = 0;
            iy = 0;
            zxy = 0;

            int numberOfIntervals = 60;
            int numberOfCircleIntervals = 120;

            // The list is treated as closed: the last point is paired with the first.
            List<Point2D> coordinates = GetCoordinate(numberOfIntervals, numberOfCircleIntervals);

            for (int i = 0; i < coordinates.Count; i++)
            {
                Point2D tempPoint1 = new Point2D(coordinates[i].X - minSize.X, coordinates[i].Y - minSize.Y);
                Point2D tempPoint2;
                if (i < coordinates.Count - 1)
                {
                    tempPoint2 = new Point2D(coordinates[i + 1].X - minSize.X, coordinates[i + 1].Y - minSize.Y);
                }
                else
                {
                    tempPoint2 = new Point2D(coordinates[0].X - minSize.X, coordinates[0].Y - minSize.Y);
                }


                double dx = tempPoint2.X - tempPoint1.X;
                double dy = tempPoint2.Y - tempPoint1.Y;

                // Trapezoid sum under each segment. For the counter-clockwise unit square (0,0),
                // (1,0), (1,1), (0,1), only the top edge contributes, with dx = -1 and a y sum of
                // 2, giving -1; so a positive total marks clockwise order.
                area = area + 0.5 * dx * (tempPoint2.Y + tempPoint1.Y);

                // Segments with |dx| ≤ 1e-7 are skipped because the formula divides by dx; each
                // term integrates along the line y = y1 + (dy/dx)(x − x1).
                if (Math.Abs(dx) > Math.Pow(10, -7))
                {
                    sx = sx + 0.16666666666666666 * Math.Pow(dy / dx, 2) * (Math.Pow(tempPoint2.X, 3) - Math.Pow(tempPoint1.X, 3)) +
                         0.5 * (tempPoint1.Y - dy / dx * tempPoint1.X) * (tempPoint2.X * tempPoint2.Y - tempPoint1.X * tempPoint1.Y);
                }

                // Mirrors the sx sum with x and y swapped, and skips near-horizontal segments,
                // where dy is close to zero.
                if (Math.Abs(dy) > Math.Pow(10, -7))
                {
                    sy = sy + 0.16666666666666666 * Math.Pow(dx / dy, 2) * (Math.Pow(tempPoint2.Y, 3) - Math.Pow(tempPoint1.Y, 3)) +
                         0.5 * (tempPoint1.X - dx / dy * tempPoint1.Y) * (tempPoint2.Y * tempPoint2.X - tempPoint1.Y * tempPoint1.X);
                }


                if (Math.Abs(dx) > Math.Pow(10, -7))
                {
                    ix = ix + 0.08333333333333333 * Math.Pow(dy / dx, 3) * (Math.Pow(tempPoint2.X, 4) - Math.Pow(tempPoint1.X, 4))
                         + 0.3333333333333333 * Math.Pow(dy / dx, 2) * (tempPoint1.Y - dy / dx * tempPoint1.X) *
                         (Math.Pow(tempPoint2.X, 3) - Math.Pow(tempPoint1.X, 3))
                         + 0.16666666666666666 * Math.Pow(tempPoint1.Y - dy / dx * tempPoint1.X, 2) * (tempPoint2.Y * (tempPoint1.X + 3 * tempPoint2.X) -
                                                                                                     tempPoint1.Y * (3 * tempPoint1.X + tempPoint2.X));
                }

                if (Math.Abs(dy) > Math.Pow(10, -7))
                {
                    iy = iy + 0.08333333333333333 * Math.Pow(dx / dy, 3) * (Math.Pow(tempPoint2.Y, 4) - Math.Pow(tempPoint1.Y, 4))
                         + 0.3333333333333333 * Math.Pow(dx / dy, 2) * (tempPoint1.X - dx / dy * tempPoint1.Y) * (Math.Pow(tempPoint2.Y, 3) - Math.Pow(tempPoint1.Y, 3))
                         + 0.16666666666666666 * Math.Pow(tempPoint1.X - dx / dy * tempPoint1.Y, 2) *
                         (tempPoint2.X * (tempPoint1.Y + 3 * tempPoint2.Y) - tempPoint1.X * (3 * tempPoint1.Y + tempPoint2.Y));
                }

                if (Math.Abs(dx) > Math.Pow(10, -7))
                {
                    zxy = zxy + 0.125 * Math.Pow(dy / dx, 2) * (Math.Pow(tempPoint2.X, 4) - Math.Pow(tempPoint1.X, 4))
                          + 0.3333333333333333 * dy / dx * (tempPoint1.Y - dy / dx * tempPoint1.X) * (Math.Pow(tempPoint2.X, 3) - Math.Pow(tempPoint1.X, 3))
                          + 0.25 * Math.Pow(tempPoint1.Y - dy / dx * tempPoint1.X, 2) * (Math.Pow(tempPoint2.X, 2) - Math.Pow(tempPoint1.X, 2));
                }
            }

            // Orientation comes from the signed area, read before the sign is forced below.
            if (area >= 0)
            {
                clockwise = true;
            }
            else
            {
                clockwise = false;
            }

            // For a hole, every sum is made negative so it subtracts when added to an outer
            // contour's values; otherwise every sum is made positive.
            if (hole == true)
            {
                area = -Math.Abs(area);
                sx = -Math.Abs(sx);
                sy = -Math.Abs(sy);
                ix = -Math.Abs(ix);
                iy = -Math.Abs(iy);
                zxy = -Math.Abs(zxy);
            }
            else
            {
                area = Math.Abs(area);
                sx = Math.Abs(sx);
                sy = Math.Abs(sy);
                ix = Math.Abs(ix);
                iy = Math.Abs(iy);
                zxy = Math.Abs(zxy);
            }

            // Parallel-axis shift back to the original origin: ix gains 2·minY·sx + minY²·area.
            ix = ix + 2 * minSize.Y * sx + Math.Pow(minSize.Y, 2) * area;
            iy = iy + 2 * minSize.X * sy + Math.Pow(minSize.X, 2) * area;
            zxy = zxy + minSize.X * sx + minSize.Y * sy + minSize.X * minSize.Y * area;

            // sx is the moment about the x-axis in the shifted frame, so it gains minY·area: with
            // a minimum y of 3 and an area of 4, an sx of 6 becomes 18.
            sx = sx + minSize.Y * area;
            sy = sy + minSize.X * area;
        }

        private List<Point2D> GetCoordinate(int numberOfIntervals, int numberOfCircleIntervals)
        {
            List<Point2D> points = new List<Point2D>();

            foreach (IEdge edge in contour.Edges)
            {
                switch (edge.EdgeType)
                {
                    case EdgeType.Line:
                    case EdgeType.Polyline:
                        foreach (Point2D point in edge.Points)
                        {
                            // Every point equal to the edge's last point is left out.
                            if (point != edge.Points.Last())
                            {
                                points.Add(point);
                            }
                        }

                        break;

                    case EdgeType.Circle:
                        // 120 points at 3° steps, with Points[0] as the centre; the 0° point is
                        // not repeated at 360°.
                        for (int i = 0; i < numberOfCircleIntervals; i++)
                        {
                            double xCoord = edge.Points[0].X + edge.Radius * Math.Cos((1 * i) / (double)numberOfCircleIntervals * 2 * Math.PI);
                            double yCoord = edge.Points[0].Y + edge.Radius * Math.Sin((1 * i) / (double)numberOfCircleIntervals * 2 * Math.PI);
                            points.Add(new Point2D(xCoord, yCoord));
                        }

                        break;

                    case EdgeType.Arc:
                        // 60 points from StartAngle towards EndAngle; the point at EndAngle itself
                        // is not added.
                        for (int i = 0; i < numberOfIntervals; i++)
                        {
                            double xCoord = edge.Points[0].X + edge.Radius * Math.Cos(edge.StartAngle + (1 * i) / (double)numberOfIntervals * (edge.EndAngle - edge.StartAngle));
                            double yCoord = edge.Points[0].Y + edge.Radius * Math.Sin(edge.StartAngle + (1 * i) / (double)numberOfIntervals * (edge.EndAngle - edge.StartAngle));
                            points.Add(new Point2D(xCoord, yCoord));
                        }
                        // Edge types other than Line, Polyline, Circle and Arc add no points.
                        break;
                }
            }

            return points;
        }
    }
}
