/*
 * Result at one point support for one load combination. Force and moment are plain Point3D vectors
 * here, unlike the IForce members in IBarShellResult.
 */
using Common.FileManagement;
using Common.Geometry;
using System;

namespace Domain.Models.Dimension.DimensionResult;

public interface IPointSupportResult : IModel, ICloneable<IPointSupportResult>
{
    Guid LoadCombinationGuid { get; set; }
    Guid SupportGuid { get; set; }
    Point3D Force { get; set; }
    Point3D Moment { get; set; }
    bool AnyLoad();
    IPointSupportResult SwitchSign();
}
