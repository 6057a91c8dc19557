using System;
using JetBrains.Annotations;
using Common.Geometry;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace Domain.Rotation2D.Loads.Line
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class Location2D : ILocation<Location2D, Point2D>, IEquatable<Location2D>,
                           ILineSegment2DExtension
    {
        private Point2D startPoint;
        private Point2D endPoint;

        public Location2D([NotNull] Point2D startPoint, [NotNull] Point2D endPoint)
        {
            this.startPoint = startPoint;
            this.endPoint = endPoint;
        }

        /// <summary>
        /// x1 and x2 are distances from the edge start, measured along the unit edge direction.
        /// </summary>
        public Location2D([NotNull] IEdge edge, [NotNull] ILineDistribution lineDistribution)
        {
            var lineVector = new Point2D(edge.GetStartPoint2D(), edge.GetEndPoint2D()).ConvertToUnitVector();

            startPoint = edge.GetStartPoint2D().Add(lineVector.DeepCopy().Scale(lineDistribution.x1));
            endPoint = edge.GetStartPoint2D().Add(lineVector.DeepCopy().Scale(lineDistribution.x2));
        }
        
        public Point2D GetStartPoint()
        {
            return startPoint;
        }

        public Point2D GetEndPoint()
        {
            return endPoint;
        }

        public void SetStartPoint(Point2D point)
        {
            startPoint = point;
        }

        public void SetEndPoint(Point2D point)
        {
            endPoint = point;
        }

        public Point2D GetDirection()
        {
            return new Point2D(startPoint, endPoint).ConvertToUnitVector();
        }

        public Common.Geometry.Line2D
                        GetLine()
        {
            return Common.Geometry.Line2D.NewLine().StartPoint(startPoint).EndPoint(endPoint);
        }

        public LineSegment2D
                        GetLineSegment()
        {
            return LineSegment2D.NewLineSegment().Point1(startPoint).Point2(endPoint);
        }

        public Location2D Add(Point2D point)
        {
            // Changes the existing point objects in place, which also affects any segment sharing
            // them.
            startPoint.Add(point);
            endPoint.Add(point);
            return this;
        }

        public Location2D Subtract(Point2D point)
        {
            startPoint.Subtract(point);
            endPoint.Subtract(point);
            return this;
        }

        /// <summary>
        /// Returns the offset direction of the edge of this cover mark to be used for alignment
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public Point2D OffsetDirection(IElementDefinition<ICoverMark> element)
        {
            if (element.Element == null)
            {
                return new Point2D(0,0);
            }

            // A test point just left of the edge midpoint is checked against the mark geometry in
            // element-local coordinates, and the offset points to the side of the edge where the mark lies.
            if (element.Mark.Geometry.IsPointInside(FindCounterClockwiseParallelShiftedLineSegmentCenterPointWithSmallOffset().Subtract(element.Element.GetPlacement2D())))
            {
                return GetOffset(false);
            }

            return GetOffset(true);
        }

        /// <summary>
        /// Returns the center point of the line segment, shifted by a small offset perpendicular to its direction.
        /// </summary>
        /// <returns></returns>
        private Point2D FindCounterClockwiseParallelShiftedLineSegmentCenterPointWithSmallOffset()
        {
            var edgeVector = new Point2D(GetStartPoint(), GetEndPoint());
            // An offset of 0.01 is small enough to stay near the edge while leaving it, so the
            // inside test does not land on the boundary.
            var edgeVectorNormal = edgeVector.DeepCopy().ConvertToUnitVector().GetPerpendicularClockwise().Scale(0.01);
            var edgeCenter = GetStartPoint().DeepCopy().Add(edgeVector.Scale(0.5));
            return edgeCenter.Subtract(edgeVectorNormal);
        }

        private Point2D GetOffset(bool clockWise)
        {
            if (!clockWise)
            {
                return GetDirection().GetPerpendicularCounterClockwise();
            }
            return GetDirection().GetPerpendicularClockwise();
        }

        public bool IsXPointConstant()
        {
            return Math.Abs(startPoint.X - endPoint.X) < Math.Pow(10, -2);
        }

        public bool IsYPointConstant()
        {
            return Math.Abs(startPoint.Y - endPoint.Y) < Math.Pow(10, -2);
        }

        /// <summary>
        /// Returns a boolean indicating if the points are wrongly ordered. If the point order is wrong
        /// the points of the location are not exchanted. Use the fixPointOrder() method for exchanging the points.
        /// </summary>
        /// <returns></returns>
        public bool IsPointOrderWrong()
        {
            // Uses a tolerance of 0.001 so that nearly vertical edges are not swapped because of
            // rounding noise.
            if (endPoint.X < startPoint.X - Math.Pow(10, -3))
            {
                return true;
            }

            // For vertical edges the start point must have the lower Y.
            if (Math.Abs(startPoint.X - endPoint.X) < Math.Pow(10, -3) &&
                (endPoint.Y < startPoint.Y - Math.Pow(10, -3)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Corrects the point order in such a way that the startpoint of the load always lies to the
        /// left of the endpoint of the load. If startpoint.X=endpoint.X the startpoint should
        /// stay on top of the endpoint and vv.
        /// </summary>
        public void FixPointOrder()
        {
            //User accidentally chose the wrong order of the points (startpoint lies to the right of the endpoint).
            //This should be corrected
            if (!IsPointOrderWrong())
            {
                return;
            }

            // The swap uses new point objects, so objects still holding the old points do not
            // follow the swap.
            var temp = startPoint.DeepCopy();
            startPoint = endPoint.DeepCopy();
            endPoint = temp;
        }

        public bool Equals(Location2D other)
        {
            // Points compare with 2 decimals here no matter what the decimal settings say.
            return Equals(other, 2);
        }

        public bool Equals(Location2D other, int decimals)
        {
            if (other == null)
            {
                return false;
            }

            if (!startPoint.Equals(other.startPoint, decimals))
            {
                return false;
            }

            if (!endPoint.Equals(other.endPoint, decimals))
            {
                return false;
            }

            return true;
        }

        public Location2D DeepCopy()
        {
            return new Location2D(startPoint.DeepCopy(),endPoint.DeepCopy());
        }

        public Location2D ShallowCopy()
        {
            return (Location2D) MemberwiseClone();
        }

        public BoundingBox2D GetBoundingBox2D()
        {
            return new BoundingBox2D(startPoint, endPoint);
        }

        public Point2D GetCenter()
        {
            // The point is built from the end point so the arithmetic does not change the end
            // point itself; this works only if that constructor makes a copy.
            return new Point2D(endPoint).Subtract(startPoint).Scale(0.5).Add(startPoint);
        }
    }
}
