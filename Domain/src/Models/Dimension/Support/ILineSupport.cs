/*
 * Declares a support along a 3D segment from Start to End, with a name, a rotation and an edge
 * type Guid, and takes its geometry helpers from the inherited extension interfaces. Besides its
 * X, Y and Z axis directions, a direction per force type and a 2D projection of its points under a
 * quaternion, it turns either a dimension result or a force distribution with a load type into 3D
 * line loads.
 */
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Loads.LineLoad;
using System;
using System.Collections.Generic;

namespace Domain.Models.Dimension.Support
{
    public interface ILineSupport : IModel, ILineSegment3DExtension, ILine3DExtensions, IDirection3D, IBox3DExtension, ICloneable<ILineSupport>, IObjectRotation<ILineSupport>
    {
        string Name { get; set; }

        Point3D Start { get; set; }

        Point3D End { get; set; }

        /// <summary>
        /// The rotation of the support with respect to the global coordinate system
        /// </summary>
        Quaternion Rotation { get; set; }

        Guid EdgeType { get; set; }

        Point3D ForceDirection(ForceType forceType);
        List<Point2D> TransformPointsTo2D(Quaternion quaternion);
        Point3D GetXDirection();
        Point3D GetYDirection();
        Point3D GetZDirection();
        IEnumerable<ILineLoad3D> GetResultAsLineLoads(IDimensionResult lineSupportResult);
        IEnumerable<ILineLoad3D> GetResultAsLineLoads(IForceDistribution forces, LoadType loadType);
    }
}
