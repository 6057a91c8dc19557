/*
 * An element mark that carries a full IGeometry, that is an outer contour plus holes. It also
 * offers a query that returns the maximum X and Y sizes of one contour as a Point2D.
 */
using Common;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;

namespace Domain.Models.Dimension.Mark.Covers
{
    public interface ICoverMark : IElementMark
    {
        #region Properties

        IGeometry Geometry { get; set; }

        #endregion
        #region Methods

        Point2D GetContourMaximumSizesXY(IContour contour);
        #endregion
    }
}
