/*
 * Adds a settable sequence of 2D points to an element mark; both IBarMark and ISlabMark inherit
 * it.
 */
using Common.Geometry;
using Common.Interfaces.Geometry;
using System.Collections.Generic;

namespace Domain.Models.Dimension.Mark
{
    public interface IPhysicalAlignment : IElementMark
    {
        #region Properties
        IEnumerable<Point2D> PhysicalAlignment { get; set; }
        #endregion
    }
}
