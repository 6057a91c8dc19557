/*
 * Declares a set of six stiffnesses, three for movement and three for rotation along local X, Y
 * and Z. The set can be cloned, compared and rotated, moved between local and global axes by a
 * quaternion, combined with another set to get the minimum, and inverted.
 */
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;
using System;

namespace Domain.Models.Dimension.Stiffness
{
    public interface IStiffnesses : ICloneable<IStiffnesses>, IEquatable<IStiffnesses>, IObjectRotation<IStiffnesses>
    {
        IStiffness MovingLocalX { get; set; }
        IStiffness MovingLocalY { get; set; }
        IStiffness MovingLocalZ { get; set; }

        IStiffness RotationLocalX { get; set; }
        IStiffness RotationLocalY { get; set; }
        IStiffness RotationLocalZ { get; set; }

        bool IsFree();
        bool IsOnlyShear();

        IStiffnesses TransformToGlobal(Quaternion quaternion);
        IStiffnesses TransformToLocal(Quaternion quaternion);

        IStiffnesses GetMinimumStiffnesses(IStiffnesses other);

        IStiffnesses Inverse();
    }
}
