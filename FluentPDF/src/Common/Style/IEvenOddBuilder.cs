/*
 * Parameterless fluent step named EvenOdd; it returns TBuilder so calls can chain.
 */
namespace FluentPDF.Common.Style
{
    public interface IEvenOddBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder EvenOdd();
    }
}
