/*
 * Describes a point connection type by name, detach mode, stiffnesses and plastic limits; it
 * matches EdgeConnectionDto without the friction coefficient.
 */
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Stiffness;
using System;

namespace Domain.DataTransferObject.EdgeConnection
{
    public class PointConnectionTypeDto
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public DetachEnum Detach { get; set; }
        public StiffnessesDto Stiffnesses { get; set; }
        public PlasticLimitsDto PlasticLimits { get; set; }
    }
}
