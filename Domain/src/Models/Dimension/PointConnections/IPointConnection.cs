/*
 * A point connection placed at a list of 3D points with a quaternion orientation. It refers to its
 * connection type and to the connected elements by Guid, so stiffness and limit data sit in
 * IPointConnectionType rather than on each connection.
 */
using System;
using System.Collections.Generic;
using Domain.DataTransferObject.Enums;
using DataStructureDimension.Enums;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.FileManagement;

namespace Domain.Models.Dimension.PointConnections
{
    public interface IPointConnection : IModel, IBox3DExtension, ICloneable<IPointConnection>, IEquatable<IPointConnection>
    {
        #region Properties
        
        string Name { get; set; }
        List<Point3D> Points { get; set; }

        Quaternion Quaternion { get; set; }

        Guid PointConnectionType { get; set; }

        List<Guid> ElementReferences { get; set; }

        #endregion
    }
}
