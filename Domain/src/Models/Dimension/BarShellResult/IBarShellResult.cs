/*
 * One result at a bar-to-shell connection point: force and moment vectors keyed to a load
 * combination, a point connection, a shell and its bars.
 */
using Common.FileManagement;
using Common.Geometry;
using Domain.Models.Dimension.FEMResult;
using System;
using System.Collections.Generic;

namespace Domain.Models.Dimension.BarShellResult;

public interface IBarShellResult : IModel, ICloneable<IBarShellResult>
{
    Guid LoadCombinationGuid { get; set; }
    Guid PointConnectionGuid { get; set; } 
    /// <summary>
    /// IForce here resolves to the imported FEMResult type with X, Y and Z components, not to
    /// Domain.Interfaces.IForce.
    /// </summary>
    IForce Force { get; set; }
    IForce Moment { get; set; }
    Guid ShellGuid { get; set; }
    IEnumerable<Guid> BarGuids { get; set; }
    Point3D Point { get; set; }
    bool AnyLoad();
    IBarShellResult SwitchSign();
}
