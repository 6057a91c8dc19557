/*
 * Carries a point support's reaction for one load combination. Force and moment are each stored as
 * a Point3D holding three components.
 */
using Common.Geometry;
using System;

namespace Domain.DataTransferObject.DimensionResult
{
    public class PointSupportResultDto
    {
        public Guid Guid { get; set; }
        public Guid LoadCombinationGuid { get; set; }
        public Guid SupportGuid { get; set; }
        public Point3D Force { get; set; }
        public Point3D Moment { get; set; }
    }
}
