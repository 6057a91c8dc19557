/*
 * Declares one member that returns a sequence of Point2D for a given LineSegment2D;
 * IGeometryObject inherits it.
 */
using System.Collections.Generic;
using Common.Geometry;

namespace Domain.Models.Dimension.GeometryParts
{
    public interface ILineSegmentExtensions
    {
        IEnumerable<Point2D> GetLineSegmentIntersections(LineSegment2D lineSegment2D);
    }
}
