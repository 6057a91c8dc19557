/*
 * Carries a force and a moment at one 3D point for one load combination. It links a point
 * connection, one shell and any number of bars by their Guids.
 */
using Common.Geometry;
using Domain.DataTransferObject.FEMResult;
using System;
using System.Collections.Generic;

namespace Domain.DataTransferObject.BarShellResult
{
    public class BarShellResultDto
    {
        public Guid Guid { get; set; }
        public Guid PointConnectionGuid { get; set; }
        public Guid LoadCombinationGuid { get; set; }
        public ForceDto Force { get; set; }
        public ForceDto Moment { get; set; }
        public Guid ShellGuid { get; set; }
        public IEnumerable<Guid> BarGuids { get; set; }
        public Point3D Point { get; set; }
    }
}
