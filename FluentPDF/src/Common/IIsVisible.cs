/*
 * Sets visibility by a flag and returns T for chaining.
 */
namespace FluentPDF.Common
{
    public  interface IIsVisible<out T> : IFluentInterface
    {
        T IsVisible(bool visible);
    }
}
