/*
 * A point load with a scalar Value at a 3D Placement, built on the generic load base with itself
 * as T. Its methods map the load into a 2D plane given by a quaternion and set the force from a 3D
 * vector, returning an IPointLoad.
 */
using System;
using Common.Geometry;
using Common.Interfaces;
using Common.Interfaces.Forces;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Geometry.Common;
using Common.FileManagement;

namespace Domain.Models.Dimension.Loads.PointLoad
{
    public interface IPointLoad : ILoad<IPointLoad>, ICloneable<IPointLoad>
    {
        #region Properties
        double Value { get; set; }
        Point3D Placement { get; set; }
        #endregion
        #region Methods

        /// <summary>
        /// When loadDecimals is omitted, it defaults to 3.
        /// </summary>
        Point2D GetRotatedLoad2D(Quaternion quaternion, int loadDecimals = 3);
        double Get2DRotationAngle(Quaternion plane);
        double GetRotatedMomentLoad(Quaternion quaternion);
        IPointLoad SetForce(Point3D force);
        #endregion
    }
}
