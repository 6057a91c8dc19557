using Common.Geometry.Builder.Common;

namespace Common.Geometry.Builder.Line
{
    /// <summary>
    /// All the steps of the fluent builder of a 2D line, implemented by one builder class.
    /// </summary>
    public interface ILineBuilder : ILineInitializeBuilder, ILineDirectionBuilder
    {
    }
}
