/*
 * Fluent step that sets a single thickness value.
 */
namespace Fluent.StruXML.Common
{
    public interface IThicknessBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder SetThickness(double thickness);
    }
}
