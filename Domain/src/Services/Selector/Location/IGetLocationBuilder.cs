using Common.Geometry;
using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.Storey;

namespace Domain.Services.Selector.Location
{
    /// <summary>
    /// Interface of get location builder.
    /// </summary>
    public interface IGetLocationBuilder : IFluentInterface
    {
        /// <summary>
        /// Get the plane of this location.
        /// </summary>
        global::Common.Geometry.Plane Plane();
        /// <summary>
        /// Get the storey of this location.
        /// </summary>
        IStorey Storey();
        /// <summary>
        /// Local quaternion of this location.
        /// </summary>
        Quaternion Quaternion();
        /// <summary>
        /// Get the grid line of this location.
        /// </summary>
        IGridLine IsOnGridLine();
        /// <summary>
        /// Get the current bounding box 2D.
        /// </summary>
        BoundingBox2D BoundingBox2D();
        /// <summary>
        /// Get the current bounding box 3D.
        /// </summary>
        BoundingBox3D BoundingBox3D();
        /// <summary>
        /// Get the bounding box 2D exclude anchorages.
        /// </summary>
        BoundingBox2D BoundingBox2DExcludingAnchorage();
        /// <summary>
        /// Get the bounding box 3D exclude anchorages.
        /// </summary>
        BoundingBox3D BoundingBox3DExcludingAnchorage();
        /// <summary>
        /// Get current Storey size
        /// </summary>
        Point2D GetPdfStoreySize();
    }
}
