/*
 * Describes one contour edge. Its EdgeType sets the kind, and it holds 2D points, a radius, start
 * and end angles, flags for joined start and end points, an edge connection type Guid and a
 * MovingLocal flag.
 */
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using System;
using System.Collections.Generic;

namespace Domain.DataTransferObject.GeometryParts
{
    public class EdgeDto
    {
        public Guid FEMGuid { get; set; }
        public EdgeType EdgeType { get; set; }
        public List<Point2D> Points { get; set; }
        public double Radius { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
        public bool IsStartPointJoined { get; set; }
        public bool IsEndPointJoined { get; set; }
        public Guid EdgeConnectionType { get; set; }
        public bool MovingLocal { get; set; }
    }
}
