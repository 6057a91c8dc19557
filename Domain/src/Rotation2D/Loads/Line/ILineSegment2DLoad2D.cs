/*
 * A 2D line-segment load that exposes its location, its load segment and an identifying Guid, with
 * inherited line and direction helpers.
 */
using Common.Geometry;
using Common.Interfaces.Geometry;
using System;

namespace Domain.Rotation2D.Loads.Line
{
    public interface ILineSegment2DLoad2D : ILineSegment2DExtension, ILine2DExtensions, IDirection<Point2D>
    {
        Location2D Location { get; }

        LoadSegment2D LoadSegment { get; }

        Guid Guid { get; }
    }
}
