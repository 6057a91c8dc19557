using System.Collections.Generic;
using System.Linq;
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.Common;
using Common.Interfaces.Geometry;

namespace Domain.Models.Dimension.GeometryParts
{
    /// <summary>
    /// T is the concrete geometry type, so every transformation returns a new geometry of that
    /// type.
    /// </summary>
    public interface IGeometryObject<out T> : IBox2DExtension, ICenter<Point2D>, ILineSegmentExtensions,
        ICloneable<T>, ICommonClosedGeometry2D
    {
        #region Affine Transformations

        /// <summary>
        /// Method to rotate a geometry by a given angle, in radians, anti-clockwise, around its center of gravity.
        /// </summary>
        /// <param name="angle">The angle to rotate the geometry by in radians</param>
        /// <returns>The rotated version of the geometry</returns>
        T Rotate(double angle);
        /// <summary>
        /// Method to move a geometry by a given offsetPoint
        /// </summary>
        /// <param name="offsetPoint">The points in X and Y to add onto the geometry</param>
        /// <returns>The added version of the geometry</returns>
        T Add(Point2D offsetPoint);
        /// <summary>
        /// Method to move a geometry by a given offsetPoint
        /// </summary>
        /// <param name="offset">The points in X and Y to subtract from the geometry</param>
        /// <returns>The subtracted version of the geometry</returns>
        T Subtract(Point2D offset);

        /// <summary>
        /// Method to get the unique X values (vertical lines) of a geometry
        /// </summary>
        /// <returns>An Enumerable of unique X values</returns>
        HashSet<double> GetUniqueXPoints();

        /// <summary>
        /// Method to get the unique Y values (horizontal lines) of a geometry
        /// </summary>
        /// <returns>An Enumerable of unique Y values</returns>
        HashSet<double> GetUniqueYPoints();

        /// <summary>
        /// Method to scale a geometry given a single factor in both x and y directions (e.g. factor 2 would be doubling)
        /// </summary>
        /// <param name="scalingFactor">The desired scaling in x and y</param>
        /// <returns>The scaled version of the geometry</returns>
        T Scale(double scalingFactor);

        /// <summary>
        /// Method to scale a geometry given a required size in point2d
        /// </summary>
        /// <param name="size">The desired size of the geometry in point2d</param>
        /// <returns>The scaled version of the geometry</returns>
        T ScaleToSize(Point2D size);
        #endregion
        #region IsOnEdge
        /// <summary>
        /// Method to determine if a given point lies on any edge of the geometry (holes included)
        /// </summary>
        /// <param name="point">Given point to determine if it lies on any edge of the geometry</param>
        /// <returns>True: if the given point lies on any edge of the geometry
        /// False: if the given point does not lie on any edge of the geometry</returns>
        bool IsPointOnEdge(Point2D point);
        /// <summary>
        /// Tolerance is an absolute distance; a point within it of an edge counts as on that edge.
        /// </summary>
        bool IsPointOnEdge(Point2D point, double tolerance);

        /// <summary>
        /// Method to determine if a given point lies on any of the edges of the geometry,
        /// but the point lies on either the starting or end point of that edge
        /// </summary>
        /// <param name="point">Given point to determine if it lies on the starting or end point of any edges</param>
        /// <returns>True: if the given point lies on either the starting or end point of any edges
        /// False: if the given point does not lie on the starting or end point of any edges</returns>
        bool IsPointOnEdgeStartOrEndPoint(Point2D point);

        /// <summary>
        /// Method to determine if a given point is on any edge and has an edge connection
        /// </summary>
        /// <param name="point">Given point to determine if it has an edge connection</param>
        /// <returns>True: if the point is on an edge itself and none of its starting and ending points
        /// False: if the point is not on any edge and lies on either its start or end points</returns>
        bool IsPointOnEdgeWithEdgeConnection(Point2D point);

        /// <summary>
        /// Method to determine if a given point is on any edge with an edge connection or has no edge connections
        /// (does not need edge connections)
        /// </summary>
        /// <param name="point">Given point to determine if it has at least one point connection,
        /// or it does not have any point connections, in which case does not need point connections</param>
        /// <returns>True: if the point is on an edge and none of its starting and ending points,
        /// False: if the point is not on any edge and lies on either its start or end points</returns>
        bool IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(Point2D point);

        /// <summary>
        /// True when the point sits on a point that is not joined to another line of the geometry.
        /// </summary>
        bool IsPointOnNotJoinedPoint(Point2D point);
        #endregion
        #region LineSegment
        /// <summary>
        /// Method to determine if a lineSegment (point1 to point2) intersects any line (edge or edge connection)
        /// of the geometry.
        /// </summary>
        /// <param name="lineSegment">The line segment to determine if it intersects with the geometry
        /// </param>
        /// <returns>True: if the lineSegment intersects with the geometry,
        /// False: if the lineSegment does not intersect with the geometry</returns>
        bool IsLineSegmentIntersecting(LineSegment2D lineSegment,int decimalTolerance);
        #endregion
        #region Checks

        /// <summary>
        /// Method to determine if a geometry has any edge connections
        /// </summary>
        /// <returns>True: if the geometry has any edge connections
        /// False: if the geometry has no edge connections</returns>
        bool HasEdgeConnection();
        #endregion
        #region Sides
        /// <summary>
        /// Largest X and Y extents of the geometry, paired with GetMinimumSizesXY to give its
        /// bounding box.
        /// </summary>
        Point2D GetMaximumSizesXY();
        Point2D GetMinimumSizesXY();
        #endregion
        #region Mirrors
        /// <summary>
        /// Mirrors about the X axis and returns a new geometry; MirrorY below mirrors about the Y
        /// axis.
        /// </summary>
        T MirrorX();
        T MirrorY();
        #endregion
    }
}
