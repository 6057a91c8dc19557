/*
 * An element mark for a bar that lies along an Edge. It adds the 2D segment, line and direction
 * contracts, and a text-table builder typed on IElementDefinition<IBarLocationMark>.
 */
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Section;
using DataStructureDimension.Enums;
using Domain.Services.Element;
using Common.Geometry;
using Common.Interfaces;
using Common.Interfaces.Geometry;

namespace Domain.Models.Dimension.Mark.Bars
{
    public interface IBarLocationMark : IElementMark, ILineSegment2DExtension, ILine2DExtensions,
        IDirection<Point2D>, ITextTableBuilder<IElementDefinition<IBarLocationMark>>
    {
        #region Properties
        IEdge Edge { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Takes the section's outer contour and returns a 3D offset; the slab mark has a version
        /// of this method without parameters.
        /// </summary>
        Point3D GetOffsetToShellCorner(IContour sectionOuterGeometry);
        BoundingBox2D GetBoundingBox2D();
        #endregion
    }
}
