/*
 * A single force or moment of size Value at one 3D placement, acting along Direction. It belongs
 * to a load case and is assigned to an element by Guid.
 */
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using System;

namespace Domain.DataTransferObject.Loads.PointLoad
{
    public class PointLoadDto
    {
        public Guid Guid { get; set; }
        public Guid LoadCaseGuid { get; set; }
        public Guid AssignedToElementGuid { get; set; }
        public LoadType LoadType { get; set; }
        public double Value { get; set; }
        public Point3D Placement { get; set; }
        public Point3D Direction { get; set; }
    }
}
