/*
 * Describes one point connection by name, points, orientation and Guid references to its type and
 * elements; both lists stay null until assigned.
 */
using Common.Geometry;
using System;
using System.Collections.Generic;

namespace Domain.DataTransferObject.PointConnections
{
    public class PointConnectionDto
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public List<Point3D> Points { get; set; }
        public Quaternion Quaternion { get; set; }
        public Guid PointConnectionType { get; set; }
        public List<Guid> ElementReferences { get; set; }

    }
}
