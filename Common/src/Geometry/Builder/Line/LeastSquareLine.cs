using System.Collections.Generic;
using System.Linq;

namespace Common.Geometry.Builder.Line
{
    /// <summary>
    /// Ordinary least squares fit of y on x. Null points are skipped.
    /// </summary>
    public sealed class LeastSquareLine
    {
        /// <summary>
        /// The line is built through (0, b) and (1, b + slope). For example, points (0,1), (1,3),
        /// (2,5) give mean (1,3), slope 2 and b 1. Points that all share one X give the vertical
        /// line through them, and no points at all are refused.
        /// </summary>
        public static Line2D GetLine(IEnumerable<Point2D> points)
        {
            var p = points.Where(x => x != null).ToList();
            if (p.Count == 0)
                throw new System.ArgumentException("At least one point is required.", nameof(points));
            if (p.All(q => q.X == p[0].X))
                return new Line2D(new Point2D(p[0].X, 0), new Point2D(p[0].X, 1));
            Point2D mean = GetMean(p);
            var slope = Slope(p,mean) ;
            var b = mean.Y-slope*mean.X;
            var pointAtZero = new Point2D(0, b);
            var pointAtOne = pointAtZero.DeepCopy().Add(1, slope);

            return new Line2D(pointAtZero, pointAtOne);
        }

        /// <summary>
        /// Sum of dx*dy divided by sum of dx squared, both taken about the mean.
        /// </summary>
        private static double Slope(IEnumerable<Point2D> points, Point2D mean)
        {
            double sumOfProducts = 0;
            double sumOfSquares = 0;
            foreach (var point in points)
            {
                sumOfProducts += (point.X - mean.X) * (point.Y - mean.Y);
                sumOfSquares += System.Math.Pow((point.X - mean.X), 2);
            }

            return sumOfProducts / sumOfSquares;

        }

        private static Point2D GetMean(IReadOnlyCollection<Point2D> values)
        {
            var temp= new Point2D(0, 0);

            foreach (var value in values)
            {
                temp.Add(value);
            }

            // Mean is the sum scaled by 1/count.
            return temp.Scale(1.0 / values.Count);

        }
    }
}
