using Common.Geometry.Builder.Common;

namespace Common.Geometry.Builder.Circle
{
    /// <summary>
    /// All the steps of the fluent builder of a circle, implemented by one builder class.
    /// </summary>
    public interface ICircleBuilder : ICenterBuilder<IRadiusBuilder<Circle2D>>, IRadiusBuilder<Circle2D>
    {
    }
}
