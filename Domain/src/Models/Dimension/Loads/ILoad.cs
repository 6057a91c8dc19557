/*
 * Generic base for loads, where T must be the load interface itself. Because of that constraint,
 * equality, rotation and table building all work on the concrete load type rather than on the
 * base. Each load refers to its load case and its element by Guid and has a type and a direction.
 * It also takes on the 3D moment, location, plane and bounding-box contracts of its bases.
 */
using System;
using System.Collections.Generic;
using Domain.DataTransferObject.Enums;
using Common.Geometry;
using Common.Interfaces.Forces;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Interfaces.Geometry;
using Common.Interfaces.Math;
using Common.Interfaces;
using Common.Geometry.Common;

namespace Domain.Models.Dimension.Loads
{
    public interface ILoad<T> : IModel,
        ITextTableBuilder<T>, IMoment3D, IObjectRotation<T>, IEquatable<T>,
        I3DLocationChecks, IPlaneChecks, IBox3DExtension
        where T : ILoad<T>
    {
        #region Properties
        Guid LoadCaseGuid { get; set; }
        Guid AssignedToElementGuid { get; set; }
        LoadType LoadType { get; set; }
        Point3D Direction { get; set; }
        #endregion
        #region Checks
        bool IsInAnyLoadCase(IEnumerable<Guid> loadCaseGuids);
        #endregion

        #region Methods
        Point3D GetResultantVector();

        #endregion
    }
}
