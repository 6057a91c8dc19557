using Common.Geometry.Builder.Common;

namespace Common.Geometry.Builder.LineRay
{
    /// <summary>
    /// All the steps of the fluent builder of a line ray, implemented by one builder class.
    /// </summary>
    public interface ILineRayBuilder : IPointBuilder, Line.IDirection2DBuilder<Geometry.LineRay>
    {
    }
}
