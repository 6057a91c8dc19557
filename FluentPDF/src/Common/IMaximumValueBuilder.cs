/*
 * Sets a maximum value and returns T for chaining.
 */
namespace FluentPDF.Common
{
    public interface IMaximumValueBuilder<out T> : IFluentInterface
    {
        T MaximumValue(double value);
    }
}
