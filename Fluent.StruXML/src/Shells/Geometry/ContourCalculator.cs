/*
 * Computes the area, orientation and first and second moments of a closed contour. GetCoordinate
 * first turns the contour's edges into a polygon. Calculate then shifts every vertex by the
 * contour's GetMinimumSizesXY point and sums closed-form integrals over each pair of consecutive
 * vertices, including the pair that closes the polygon. It sets the signs from the hole flag and
 * moves the moments back with parallel-axis terms. Every public call reruns Calculate and
 * overwrites the shared fields, so each result comes only from the latest call.
 */
using System.Collections.Generic;
using System.Linq;
using Fluent.StruXML.Geometry;
using Fluent.StruXML.Geometry.Contour;
using static System.Math;

namespace Fluent.StruXML.Shells.Geometry
{
    public class ContourCalculator
    {
        private readonly Contour contour;
        private double area;
        private bool clockwise;
        private double sx;
        private double sy;
        private double ix;
        private double iy;
        private double zxy;

        public ContourCalculator(Contour contour)
        {
            this.contour = contour;
        }

        /// <summary>
        /// A contour with no edges returns 0 without sampling anything.
        /// </summary>
        public double Area(bool hole)
        {
            if (!contour.Edges.Any())
            {
                return 0;
            }

            Calculate(hole);
            return area;
        }

        public bool Clockwise()
        {
            // Orientation is taken from the raw signed area before the hole flag changes any
            // signs, so the argument passed here has no effect on the result.
            Calculate(false);
            return clockwise;
        }

        public Point2D StaticalMoment(bool hole)
        {
            // A contour with no edges gives a zero moment without sampling.
            if (!contour.Edges.Any())
            {
                return new Point2D(0, 0);
            }

            Calculate(hole);
            return new Point2D(sx, sy);
        }

        private void Calculate(bool hole)
        {
            // Moments are first summed about this reference point and moved back to the origin at
            // the end of the method.
            Point2D point = contour.GetMinimumSizesXY();

            area = 0;
            sx = 0;
            sy = 0;
            ix = 0;
            iy = 0;
            zxy = 0;

            const int numberOfIntervals = 60;
            const int numberOfCircleIntervals = 120;
            List<Point2D> coordinates = GetCoordinate(numberOfIntervals, numberOfCircleIntervals);

            for (int index = 0; index < coordinates.Count; index++)
            {
                // point2 is the current vertex and point1 is the next one. The last vertex pairs
                // with the first, which closes the polygon.
                Point2D point1, point2 = new Point2D(coordinates[index].X - point.X, coordinates[index].Y - point.Y);

                if (index < coordinates.Count - 1)
                {
                    point1 = new Point2D(coordinates[index + 1].X - point.X, coordinates[index + 1].Y - point.Y);
                }
                else
                {
                    point1 = new Point2D(coordinates[0].X - point.X, coordinates[0].Y - point.Y);
                }

                double di = point1.X - point2.X;
                double dj = point1.Y - point2.Y;

                // Signed trapezoid area under the segment. A counterclockwise unit square
                // (0,0),(1,0),(1,1),(0,1) gets its only nonzero term from the top edge: 0.5*(-1)*2
                // = -1.
                area += 0.5 * di * (point1.Y + point2.Y);

                // A segment with almost no x-extent adds nothing to an integral over x. Skipping
                // it also avoids dividing by a near-zero di in the slope dj/di.
                if (Abs(di) > 0.0000001)
                {
                    // With the segment written as y = m*x + b, where m = dj/di and b = point2.Y -
                    // m*point2.X, this term is the closed form of the integral of y²/2 dx. That
                    // integral is the first moment about the x-axis.
                    sx += (1.0 / 6.0) * Pow(dj / di, 2) * (Pow(point1.X, 3) - Pow(point2.X, 3)) + 0.5 * (point2.Y - dj / di * point2.X) * (point1.X * point1.Y - point2.X * point2.Y);
                }

                if (Abs(dj) > 0.0000001)
                {
                    // This is the mirror of sx: the integral of x²/2 dy along the segment, which
                    // gives the first moment about the y-axis.
                    sy += (1.0 / 6.0) * Pow(di / dj, 2) * (Pow(point1.Y, 3) - Pow(point2.Y, 3)) + 0.5 * (point2.X - di / dj * point2.Y) * (point1.Y * point1.X - point2.Y * point2.X);
                }

                if (Abs(di) > 0.0000001)
                {
                    // Closed form of the integral of y³/3 dx along y = m*x + b, which gives the
                    // second moment about the x-axis.
                    ix += 1.0 / 12.0 * Pow(dj / di, 3) * (Pow(point1.X, 4) - Pow(point2.X, 4)) + 1.0 / 3.0 * Pow(dj / di, 2) * (point2.Y - dj / di * point2.X) *
                          (Pow(point1.X, 3) - Pow(point2.X, 3)) + 1.0 / 6.0 * Pow(point2.Y - dj / di * point2.X, 2) * (point1.Y * (point2.X + 3 * point1.X) - point2.Y * (3 * point2.X + point1.X));
                }

                if (Abs(dj) > 0.0000001)
                {
                    iy += 1.0 / 12.0 * Pow(di / dj, 3) * (Pow(point1.Y, 4) - Pow(point2.Y, 4)) + 1.0 / 3.0 * Pow(di / dj, 2) * (point2.X - di / dj * point2.Y) *
                          (Pow(point1.Y, 3) - Pow(point2.Y, 3)) + 1.0 / 6.0 * Pow(point2.X - di / dj * point2.Y, 2) * (point1.X * (point2.Y + 3 * point1.Y) - point2.X * (3 * point2.Y + point1.Y));
                }

                if (Abs(di) > 0.0000001)
                {
                    // Closed form of the integral of x*y²/2 dx along y = m*x + b, which gives the
                    // product moment of the area.
                    zxy += 1 / 8.0 * Pow(dj / di, 2) * (Pow(point1.X, 4) - Pow(point2.X, 4)) + 1 / 3.0 * dj / di * (point2.Y - dj / di * point2.X) *
                           (Pow(point1.X, 3) - Pow(point2.X, 3)) + 1 / 4.0 * Pow(point2.Y - dj / di * point2.X, 2) * (Pow(point1.X, 2) - Pow(point2.X, 2));
                }
            }

            // A positive trapezoid sum means clockwise order, and exactly zero also counts as
            // clockwise. The counterclockwise square above sums to -1 and reports false.
            if (area >= 0)
            {
                clockwise = true;
            }
            else
            {
                clockwise = false;
            }

            // All values are replaced by their magnitudes, which makes the result independent of
            // the direction the contour was drawn in. Holes are then negated so that they subtract
            // when summed with an outer contour.
            if (hole)
            {
                area = -Abs(area);
                sx = -Abs(sx);
                sy = -Abs(sy);
                ix = -Abs(ix);
                iy = -Abs(iy);
                zxy = -Abs(zxy);
            }
            else
            {
                area = Abs(area);
                sx = Abs(sx);
                sy = Abs(sy);
                ix = Abs(ix);
                iy = Abs(iy);
                zxy = Abs(zxy);
            }

            // The transfer terms use sx and sy while these are still about the reference point, so
            // these three lines must run before sx and sy are shifted below.
            ix = ix + 2 * point.Y * sx + Pow(point.Y, 2) * area;
            iy = iy + 2 * point.X * sy + Pow(point.X, 2) * area;
            zxy = zxy + point.X * sx + point.Y * sy + point.X * point.Y * area;
            // Parallel-axis shift of the first moment. For a reference Y of 2 and an area of 3, sx
            // grows by 6.
            sx = sx + point.Y * area;
            sy = sy + point.X * area;
        }

        private List<Point2D> GetCoordinate(int numberOfIntervals, int numberOfCircleIntervals)
        {
            List<Point2D> coordinates = new List<Point2D>();

            foreach (Edge edge in contour.Edges)
            {
                switch (edge.EdgeType)
                {
                    case EdgeType.Line:
                        // For a two-point line this adds only the start point once. The end point
                        // comes in as the start of the next edge.
                        foreach (Point2D unused in edge.Points)
                        {
                            if (unused != edge.Points.Last())
                            {
                                coordinates.Add(edge.Points[0]);
                            }
                        }

                        break;
                    case EdgeType.Circle:
                        // Points[0] is the centre. Angles start at 0 and step by 2π/120. The final
                        // step is left out because it would repeat the first point.
                        for (int i = 0; i < numberOfCircleIntervals; i++)
                        {
                            double x = edge.Points[0].X + edge.Radius * Cos(1.0 * i / numberOfCircleIntervals * (2 * PI));
                            double y = edge.Points[0].Y + edge.Radius * Sin(1.0 * i / numberOfCircleIntervals * (2 * PI));
                            coordinates.Add(new Point2D(x, y));
                        }

                        break;
                    case EdgeType.Arc:
                        // Samples run from StartAngle up to but not including EndAngle, in 60
                        // steps. The endpoint is supplied by the following edge.
                        for (int i = 0; i < numberOfIntervals; i++)
                        {
                            double x = edge.Points[0].X + edge.Radius * Cos(edge.StartAngle + 1.0 * i / numberOfIntervals *
                                       (edge.EndAngle - edge.StartAngle));
                            double y = edge.Points[0].Y + edge.Radius * Sin(edge.StartAngle + 1.0 * i / numberOfIntervals *
                                       (edge.EndAngle - edge.StartAngle));
                            coordinates.Add(new Point2D(x, y));
                        }

                        break;
                }
            }

            return coordinates;
        }
    }
}
