/*
 * A connection type with a name, stiffnesses and plastic limits, which can be compared with and
 * merged against other types.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Stiffness;
using Common.FileManagement;
using Common.Geometry;

namespace Domain.Models.Dimension.PointConnections
{
    public interface IPointConnectionType : IModel, ICloneable<IPointConnectionType>, IEquatable<IPointConnectionType>
    {
        #region Properties

        string Name { get; set; } 
        IStiffnesses Stiffnesses { get; set; }
        IPlasticLimits PlasticLimits { get; set; }
        #endregion
        #region Methods
        bool EqualProperties(IPointConnectionType other);
        /// <summary>
        /// Searches the other types for one with equal properties and returns its Guid; the result
        /// when none match is not stated here.
        /// </summary>
        Guid GetEqualEdgeConnectionWithGuid(IEnumerable<IPointConnectionType> otherEdgeConnections);
        IPlasticLimits MergeStiffnessPlasticLimit();
        #endregion
    }
}
