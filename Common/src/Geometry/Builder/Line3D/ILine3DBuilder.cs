using Common.Geometry.Builder.Common;

namespace Common.Geometry.Builder.Line3D
{
    /// <summary>
    /// All the steps of the fluent builder of a 3D line, implemented by one builder class.
    /// </summary>
    public interface ILine3DBuilder : IStart3DPointBuilder<ILine3DDirectionBuilder>, ILine3DDirectionBuilder
    {
    }
}
