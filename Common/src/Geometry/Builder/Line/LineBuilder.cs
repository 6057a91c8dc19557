/*
 * Builds a Line2D from a start point and either an end point or a direction. The line is stored as
 * the start point and the start point plus the direction. BestFittedLineToPoints stands apart from
 * that chain and hands the points to LeastSquareLine.
 */
using System;
using System.Collections.Generic;
using Common.Geometry.Builder.Common;
using Common.InversionOfControl.Base;

namespace Common.Geometry.Builder.Line
{
    using Math = System.Math;
    internal sealed class LineBuilder : ILineBuilder
    {
        private Point2D startPoint;
        private Point2D lineDirection;

        public ILineDirectionBuilder StartPoint(double x, double y)
        {
            return StartPoint(new Point2D(x, y));
        }

        public ILineDirectionBuilder StartPoint(Point2D point)
        {
            this.startPoint = point;
            if (point == null)
            {
                IoC.Logger.Fatal("Start point of line cannot be null.");
                throw new Exception("Start point of line cannot be null.");
            }

            return this;
        }

        public Line2D BestFittedLineToPoints(IEnumerable<Point2D> points)
        {
            return LeastSquareLine.GetLine(points);
        }

        public Line2D EndPoint(double x, double y)
        {
            return EndPoint(new Point2D(x, y));
        }

        public Line2D EndPoint(Point2D endPoint)
        {
            if (endPoint == null)
            {
                IoC.Logger.Fatal("End point of line cannot be null.");
                throw new Exception("End point of line cannot be null.");
            }

            // An end point that Equals with argument 12 reports as equal to the start is rejected,
            // because it leaves no direction.
            if (startPoint.Equals(endPoint, 12))
            {
                IoC.Logger.Warn("Start point cannot be equal to end point for a line");
                throw new Exception("Start point cannot be equal to end point for a line");
            }

            // On this path the vector built from the two points is passed through
            // ConvertToUnitVector, which the Direction path does not do.
            this.lineDirection = new Point2D(this.startPoint ,endPoint).ConvertToUnitVector();
            return Build();
        }

        public Line2D Direction(double x, double y)
        {
            return Direction(new Point2D(x, y));
        }

        public Line2D Direction(Point2D direction)
        {
            // Vectors shorter than 1e-14 are rejected. Longer ones are kept exactly as given and
            // become the offset of the line's second point.
            if (direction.GetLength() < Math.Pow(10, -14))
            {
                IoC.Logger.Warn("Direction vector cannot be only 0.");
                throw new Exception("Direction vector cannot be only 0.");
            }

            this.lineDirection = direction;
            return Build();
        }

        private Line2D Build()
        {
            // Add is called on a deep copy, so the start point object itself is not the receiver
            // of Add.
            return new Line2D(startPoint,this.startPoint.DeepCopy().Add(this.lineDirection));
        }
    }
}
