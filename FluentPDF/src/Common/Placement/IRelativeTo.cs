/*
 * Picks a reference corner, left-bottom or left-top; either call returns TBuilder.
 */
namespace FluentPDF.Common.Placement
{
    public interface IRelativeTo<out TBuilder> : IFluentInterface
    {
        TBuilder LeftBottom();
        TBuilder LeftTop();
    }
}
