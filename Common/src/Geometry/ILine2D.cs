using Common.Geometry.Common;

namespace Common.Geometry
{
    /// <summary>
    /// A straight plane shape (line, segment or ray) that can be placed in space as TGlobal.
    /// </summary>
    public interface ILine2D<T, out TGlobal> : IGeometry2D<T>, IGlobalTransformation<TGlobal>
    {
    }
}
