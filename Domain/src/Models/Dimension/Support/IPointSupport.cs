using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using System;

namespace Domain.Models.Dimension.Support
{
    /// <summary>
    /// A support at a single position, with a rotation that sets its local axes.
    /// </summary>
    public interface IPointSupport : IModel, IBox3DExtension, ICloneable<IPointSupport>, IObjectRotation<IPointSupport>
    {
        string Name { get; set; }

        Point3D Position { get; set; }

        /// <summary>
        /// The rotation of the support with respect to the global coordinate system
        /// </summary>
        Quaternion Rotation { get; set; }
        Guid EdgeType { get; set; }

        /// <summary>
        /// These directions are the support's local axes after Rotation is applied.
        /// </summary>
        Point3D GetXDirection();
        Point3D GetYDirection();
        Point3D GetZDirection();
    }
}
