/*
 * Sets a minimum value and returns T for chaining.
 */
namespace FluentPDF.Common
{
    public interface IMinimumValueBuilder<out T> : IFluentInterface
    {
        T MinimumValue(double value);
    }
}
