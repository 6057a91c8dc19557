using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry;

namespace Domain.Models.Dimension.GeometryParts
{
    public interface IGeometry : IGeometryObject<IGeometry>, IBox2DExtension
    {
        #region Properties
        /// <summary>
        /// The outer contour bounds the section; Holes are subtracted from it for area and inside
        /// checks.
        /// </summary>
        IContour OuterGeometry { get; set; }
        /// <summary>
        /// Holes may be empty, in which case the geometry is just the outer contour.
        /// </summary>
        IEnumerable<IContour> Holes { get; set; }
        #endregion
        #region Checks
        
        /// <summary>
        /// Method to determine if a point is inside the OuterGeometry and not inside any hole
        /// (including being on any edge of OuterGeometry and Holes).
        /// </summary>
        /// <param name="point">The point to check if it is inside the geometry</param>
        /// <returns>True if the point is inside the geometry,
        /// inside the outer geometry and not on any hole (including on the edges of the outer geometry and holes,
        /// False if the point is outside the outer geometry or on any hole</returns>
        bool IsPointInside(Point2D point);
        /// <summary>
        /// decimalTolerance is a count of decimal places used for rounding, while the double
        /// overload below takes an absolute distance tolerance.
        /// </summary>
        bool IsPointInside(Point2D point, int decimalTolerance);
        bool IsPointInside(Point2D point, double tolerance);

        /// <summary>
        /// Method to determine if a line segment is inside the OuterGeometry and not inside any hole
        /// (including being on the edges of either).
        /// </summary>
        /// <param name="lineSegment">The line segment that is being determined to be inside</param>
        /// <returns>True: if the line segment is Inside (is inside the outer geometry and not inside any hole)
        /// (including along an edge of either)
        /// False: if the line segment is outside the outer geometry or if the line segment is inside any hole</returns>
        bool IsLineSegmentInside(LineSegment2D lineSegment);
        bool IsLineSegmentInside(LineSegment2D lineSegment, int decimalTolerance);

        /// <summary>
        /// True when the index falls on the outer contour rather than on a hole or an inner
        /// connection line.
        /// </summary>
        bool IsEdgeConnectionLineIndexOuterEdge(int edgeConnectionLineIndex);
        /// <summary>
        /// Unlike IsPointInside, a point lying on the outer edge counts as not inside here.
        /// </summary>
        bool PointIsInsideNotOnOuterGeometryEdge(Point2D point);
        bool IsConnectedToFEMGeometry(Point2D point);
        /// <summary>
        /// Counts how many lines of this geometry carry the given edge connection Guid; zero means
        /// it is not used.
        /// </summary>
        int NumberOfGivenEdgeConnectionInGeometry(System.Guid selectedEdgeConnection);
        #endregion

        #region Misc
        int NumberOfEdgeConnections();
        #endregion
        #region Geometry Parts
        /// <summary>
        /// Gets the enclosed area of the Geometry. (e.g. the section 2d area).
        /// The outerGeometry area is added, and then the holes are subtracted.
        /// </summary>
        double Area();
        /// <summary>
        /// Derived from the statical moment divided by the area, so a zero area gives no meaningful
        /// centre.
        /// </summary>
        Point2D CenterOfGravity();
        /// <summary>
        /// Holds the first moments of area about the axes, with holes subtracted as for Area.
        /// </summary>
        Point2D GetStaticalMoment();
        Point2D GetRightBottomCorner();
        Point2D GetLeftTopCorner();

        #endregion

        #region IsInside
        /// <summary>
        /// Method to get the line segment parts of the given line segment that are inside the geometry.
        /// A line segment might start outside and end up inside a geometry,
        /// that's why this method returns the parts which are inside.
        /// </summary>
        /// <param name="lineSegment2DSegment">The given line segment to search for parts inside the geometry</param>
        /// <returns>An Enumerable of LineSegment2D parts which are inside the geometry</returns>
        IEnumerable<LineSegment2D> GetLineSegmentInsideGeometry(LineSegment2D lineSegment2DSegment);
        #endregion
        
        #region GetEdge
        /// <summary>
        /// Method to get an edge with a given edgeConnectionLineIndex int.
        /// Given the int index, gets the Guid of the line, and then gets the line with the guid.
        /// </summary>
        /// <param name="edgeConnectionLineIndex">The given int index value which represents
        /// an edge or edge connection</param>
        /// <returns>The edge (which covers edges and edge connections) with the given index</returns>
        IEdge GetEdge(int edgeConnectionLineIndex);
        /// <summary>
        /// Method to get an edge (and holes) using a given guid of a section definition.
        /// </summary>
        /// <param name="FEMGuid">The given Guid of a section definition,
        /// which is assigned to edges and holes, as each hole will have its own Guid.</param>
        /// <returns>The edge with the given guid</returns>
        IEdge GetEdge(System.Guid FEMGuid);
        /// <summary>
        /// Returns the contour (outer or hole) that owns the line at the given edge connection
        /// index.
        /// </summary>
        IContour GetContour(int edgeConnectionLineIndex);
        /// <summary>
        /// Method to get all contours of the geometry.
        /// Outer Geometry will be index 0.
        /// </summary>
        /// <returns>An IContour Enumerable of all contours in the geometry</returns>
        IEnumerable<IContour> GetAllContours();
        IContour GetEdgeContour(System.Guid FEMGuid);
        /// <summary>
        /// The index is the same one GetEdge(int) and GetContour(int) accept, so the three stay
        /// consistent.
        /// </summary>
        int GetLineIndex(IEdge givenEdge);
        int GetLineIndex(LineSegment2D lineSegment2D);
        IContour GetContourWithIndex(int lineIndex);
        IContour GetContour(IEdge givenEdge);
        /// <summary>
        /// A point at a shared corner can lie on several edges, so more than one edge may be
        /// returned.
        /// </summary>
        IEnumerable<IEdge> GetEdgesWhichPointIsOn(Point2D point);
        #endregion
        /// <summary>
        /// Method to get the intersecting line segment of a given line segment which is not parallel to the geometry edges
        /// </summary>
        /// <param name="lineSegment2D">The given line segment to find the intersection with the geometry</param>
        /// <returns>The LineSegment2D which represents the intersection on the geometry edges</returns>
        LineSegment2D GetIntersectingLineSegmentNotParallel(LineSegment2D lineSegment2D);
        /// <summary>
        /// Method to get the intersecting line segments from a point of a given line segment to the outer geometry
        /// </summary>
        /// <param name="lineSegment2DSegment">The given line segment to find the intersections with the outer geometry</param>
        /// <returns>An Enumerable of LineSegment2D which represents intersections on the OuterGeometry</returns>
        IEnumerable<LineSegment2D> GetOuterGeometryIntersectingLineSegments(LineSegment2D lineSegment2DSegment);
        /// <summary>
        /// Handles segments running along geometry edges, which the not-parallel intersection
        /// method does not cover.
        /// </summary>
        IEnumerable<LineSegment2D> GetParallelIntersectingLineSegments(LineSegment2D lineSegment2DSegment);
        /// <summary>
        /// Method to create line segment from given intersection points
        /// </summary>
        LineSegment2D CreateLineSegmentFromIntersection(IReadOnlyCollection<Point2D> intersections,
            LineSegment2D lineSegment2D);
        /// <summary>
        /// Contours of openings that cut into the outer geometry, as distinct from closed holes.
        /// </summary>
        IEnumerable<IContour> GetOuterGeometryOpeningContours();
        /// <summary>
        /// Covers the edges of the outer geometry and of every hole.
        /// </summary>
        IEnumerable<IEdge> GetAllEdges();
    }
}
