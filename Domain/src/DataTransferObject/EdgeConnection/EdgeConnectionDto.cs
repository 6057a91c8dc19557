/*
 * Describes an edge connection type: name, friction coefficient, detach mode, stiffnesses and
 * plastic limits. PointConnectionTypeDto has the same fields except friction.
 */
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Stiffness;
using System;

namespace Domain.DataTransferObject.EdgeConnection
{
    public class EdgeConnectionDto
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public double FrictionCoefficient { get; set; }
        public DetachEnum Detach { get; set; }
        public StiffnessesDto Stiffnesses { get; set; }
        public PlasticLimitsDto PlasticLimits { get; set; }
    }
}
