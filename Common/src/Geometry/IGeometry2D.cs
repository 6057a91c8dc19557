using Common.FileManagement;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;

namespace Common.Geometry
{
    /// <summary>
    /// What every plane shape offers: moving, copying and its bounding box.
    /// </summary>
    public interface IGeometry2D<T> : IAddSubtractPoint<T, Point2D>, ICloneable<T>, IBox2DExtension
    {
    }
}
