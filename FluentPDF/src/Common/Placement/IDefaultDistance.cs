/*
 * Parameterless fluent step for default distances; it returns TBuilder so the chain continues.
 */
namespace FluentPDF.Common.Placement
{
    public interface IDefaultDistance<out TBuilder> : IFluentInterface
    {
        TBuilder UseDefaultDistances();
    }
}
