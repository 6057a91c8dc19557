/*
 * Exposes an IAction whose chain is typed to return TBuilder.
 */
using FluentPDF.Action;

namespace FluentPDF.Common
{
    public interface IActionBuilder<out TBuilder> : IFluentInterface
    {
      
        IAction<TBuilder> Action { get; }
    }
}
