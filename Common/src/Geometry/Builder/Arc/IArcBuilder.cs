using Common.Geometry.Builder.Common;

namespace Common.Geometry.Builder.Arc
{
    /// <summary>
    /// All the steps of the fluent builder of a circular arc, implemented by one builder class.
    /// </summary>
    public interface IArcBuilder : ICenterBuilder<IRadiusBuilder<IArcRotationBuilder>>, IRadiusBuilder<IArcRotationBuilder>, IArcRotationBuilder, IEndAngleBuilder
    {
    }
}
