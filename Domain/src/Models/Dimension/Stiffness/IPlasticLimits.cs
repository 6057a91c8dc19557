/*
 * Six plastic limits, one for each local translation axis and each local rotation axis. They can
 * be transformed between local and global axes through a quaternion, combined with another set
 * into a minimum, and inverted. There are also queries for shear, compression and tension limits.
 */
using System;
using Domain.DataTransferObject.Stiffness;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.FileManagement;

namespace Domain.Models.Dimension.Stiffness
{
    public interface IPlasticLimits : ICloneable<IPlasticLimits>, IEquatable<IPlasticLimits>,
       IDto<PlasticLimitsDto>, IObjectRotation<IPlasticLimits>
    {
        #region Properties
  
        IPlasticLimit MovingLocalX { get; set; }

        IPlasticLimit MovingLocalY { get; set; }

        IPlasticLimit MovingLocalZ { get; set; }

        IPlasticLimit RotationLocalX { get; set; }

        IPlasticLimit RotationLocalY { get; set; }

        IPlasticLimit RotationLocalZ { get; set; }
        #endregion
        #region Methods
        bool HasShearLimit();
        double ShearLimit();
        bool HasCompressionLimit();
        double CompressionNormalForceLimit();
        bool HasTensionLimit();
        /// <summary>
        /// Tension has separate Y and Z values, while compression has a single value.
        /// </summary>
        double TensionYNormalForceLimit();
        double TensionZNormalForceLimit();
        /// <summary>
        /// Unlike the other producing methods, this one returns the concrete PlasticLimits class
        /// rather than the interface.
        /// </summary>
        PlasticLimits GetLimit(IStiffnesses stiffnesses);

        IPlasticLimits TransformToGlobal(Quaternion quaternion);
        IPlasticLimits TransformToLocal(Quaternion quaternion);
        IPlasticLimits GetMinimumPlasticLimits(IPlasticLimits other);
        IPlasticLimits Inverse();
        /// <summary>
        /// An independent copy typed as T, which must be the limits' own type or a base of it.
        /// </summary>
        T DeepCopy<T>() where T : IPlasticLimits;
        #endregion
    }
}
