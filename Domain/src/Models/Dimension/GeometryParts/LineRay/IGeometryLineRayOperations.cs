/*
 * Base for line-ray queries: a yes/no check and a sequence of Point2D, both without arguments, so
 * their inputs must already be held by the implementing object.
 */
using System.Collections.Generic;
using Common.Geometry;

namespace Domain.Models.Dimension.GeometryParts.LineRay
{
    public interface IGeometryLineRayOperations
    {
        bool IsIntersecting();
        IEnumerable<Point2D> GetIntersections();
    }
}
