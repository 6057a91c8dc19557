/*
 * A panel mark that combines the slab and cover marks and adds a 2D span direction and a
 * collection of internal panels, each of which is a full IGeometry.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Common.Geometry;
using Common.Interfaces.Geometry;

namespace Domain.Models.Dimension.Mark.Panels
{
    public interface IPanelMark : ISlabMark, ICoverMark
    {
        #region Properties

        Point2D SpanDirection { get; set; }
        IEnumerable<IGeometry> InternalPanels { get; set; }
        #endregion
    }
}
