/*
 * A three-component force vector with rotation by quaternion, sign switching, zero tests and
 * addition. Add and Subtract return an IForce, so calls can be chained. IFloatingEquatable adds
 * tolerance-based equality next to IEquatable. It is separate from Domain.Interfaces.IForce.
 */
using System;
using Common.FileManagement;
using Common.Geometry;
using Common.InversionOfControl;
using Common.Interfaces.Geometry.Dimensions3D;

namespace Domain.Models.Dimension.FEMResult;

public interface IForce : ICloneable<IForce>, IFloatingEquatable<IForce>, IEquatable<IForce>, IAddSubtractPoint<IForce, Point3D>
{
    double X { get; set; }
    double Y { get; set; }
    double Z { get; set; }
    Point3D GetVector3D();
    IForce Rotate(Quaternion quaternion);
    IForce SwitchSign();
    bool IsZero();
    /// <summary>
    /// This overload takes a number of decimals as the tolerance.
    /// </summary>
    bool IsZero(int decimalTolerance);
    IForce Add(IForce force);
    IForce Subtract(IForce force);
}
