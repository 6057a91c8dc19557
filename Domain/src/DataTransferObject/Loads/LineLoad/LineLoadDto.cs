/*
 * A load on one element for one load case, running from StartValue at Start to EndValue at End. It
 * acts along Direction as a force or a moment, according to LoadType.
 */
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using System;

namespace Domain.DataTransferObject.Loads.LineLoad
{
    public class LineLoadDto
    {
        public Guid Guid { get; set; }
        public Guid LoadCaseGuid { get; set; }
        public Guid AssignedToElementGuid { get; set; }
        public LoadType LoadType { get; set; }
        public double StartValue { get; set; }
        public double EndValue { get; set; }
        public Point3D Start { get; set; }
        public Point3D End { get; set; }
        public Point3D Direction { get; set; }
    }
}
