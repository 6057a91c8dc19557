/*
 * A slab mark that joins physical alignment, cover geometry and thickness, and adds a material
 * Guid and a parameterless offset query that returns a Point3D.
 */
using System;
using Domain.Services.Element;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Domain.Models.Dimension.Mark.Covers;

namespace Domain.Models.Dimension.Mark.Slabs
{
    public interface ISlabMark : IPhysicalAlignment, ICoverMark, IThicknessMark
    {
        #region Properties
        Guid Material { get; set; }
        #endregion
        #region Methods
        Point3D GetOffsetToShellCorner();
        #endregion
    }
}
